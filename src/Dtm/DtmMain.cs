using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;

using SELBERO.PF.UDCGS.Dtm.DataItems;
using SELBERO.PF.UDCGS.Dtm.DeviceDescription;
using SELBERO.PROTOCOL.IOLINK.Dtm;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;

using SELBERO.DTM.DataItems;
using SELBERO.DTM.Utilities;
using SELBERO.DTM.General;

using CWGenericBase;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using IDtm = Jigfdt.Fdt100.IDtm2;
using IDtmInformation = Jigfdt.Fdt100.IDtmInformation2;
using IDtmSingleInstanceDataAccess = Jigfdt.Fdt100.IDtmSingleInstanceDataAccess;
using IDtmSingleDeviceDataAccess = Jigfdt.Fdt100.IDtmSingleDeviceDataAccess;

namespace SELBERO.PF.UDCGS.Dtm
{
    /// <summary>
    /// DtmMain contains the Implementation of the UDC30GSDTM COM-DTM for FDT 1.2
    /// </summary>
    [ComVisible(true)]
    [Guid("801284F5-ADEE-4CFE-B86A-EFD108DCFFC4")]
    [ProgId("RalleVio.DtmMain")]
	public class DtmMain : IoLinkDeviceDTM, IDtmInformation, IDtm, IDtmSingleInstanceDataAccess, IDtmSingleDeviceDataAccess
    {
        #region private fields
        /// <summary>
        /// This holds the container received in Environment2 and is exposed through FdtContainer.
        /// </summary>
        private IFdtContainer m_FdtContainer;
        #endregion
                
        #region COM Server registration functions
        /// <summary>
        /// The RegisterClass and UnRegisterClass must not be removed
        /// or renamed. It is necessary for the registration of the
        /// controls as COM-DTM for FDT
        /// </summary>
        /// <param name="key">The registry key for the class</param>
        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            // Registers the COM-DTM using the same class id as the Guid attribute on this class.
            CWBaseDTM.RegisterAll(key, DtmConsts.CCLASSID);
        }


        /// <summary>
        /// The RegisterClass and UnRegisterClass must not be removed
        /// or renamed. It is necessary for the registration of the
        /// controls as COM-DTM for FDT
        /// </summary>
        /// <param name="key">The registry key for the class</param>
        [ComUnregisterFunction]
        private static void UnregisterClass(string key)
        {
            CWBaseDTM.UnregisterAll(key, DtmConsts.CCLASSID);
        }
        #endregion

        #region constructor
        /// <summary>
        /// This part must not be changed
        /// </summary>
        public DtmMain()
        {
            Tracer.TraceIn();
            // initialize this DTM
            if (!this.InitializeComponents(
                new DtmComm(),
                new DtmBo(DtmDataPath)))
            {
                // A failed initialization only shows a message, and construction continues, so the
                // object can exist without being initialized.
                System.Windows.Forms.MessageBox.Show("Environment could not be " +
                    "initialized!");
            }

            // The SDK manager component is added after initialization, whether or not
            // initialization succeeded.
            Components.AddComponent("SDKManager", new XPComponent.CustomSDK1Manager.XPCustomManager());

            Tracer.TraceOut();
        }
        #endregion

        #region methods overwritten by this module
        /// <summary>
        /// May be implemented by your application, indicates the available dtm functionalities to the FDT Interface
        /// Normally, it is enough to use the RecalculateFunctions method that was presented in the first general sections
        /// Implementation of a DTM for FDT 1.2
        /// </summary>
        /// <param name="operationState"></param>
        /// <param name="FktInfo">Xml string</param>
        /// <returns>call was successfull</returns>
        protected override bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
        {
            bool result = false;

            Tracer.TraceIn();

            // The function list is rebuilt before each call so it matches the current state. If
            // the rebuild fails, FktInfo stays unchanged and false is returned.
            result = RecalculateFunctions(false);

            if (result)
            {
                result = base.HandleIDtm_GetFunctions(operationState, ref FktInfo);
            }
            Tracer.TraceOut();

            return result; // evaluated by FDT Host
        }

        /// <summary>
        /// Called with information about the dtm environment 
        /// Implementation of a DTM for FDT 1.2
        /// </summary>
        /// <param name="systemTag"></param>
        /// <param name="container"></param>
        /// <param name="frameinfo"></param>
        protected override void HandleIDtm2_Environment2(string systemTag, IFdtContainer container, string frameinfo)
        {
            //Call the base definition 
            base.HandleIDtm2_Environment2(systemTag, container, frameinfo);
            // The container is stored only after the base handler has run.
            m_FdtContainer = container;
        }

        /// <summary>
        /// Provides information to the FDT host about this DTM
        /// </summary>
        /// <param name="DtmInfo"></param>
        protected override void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
        {
            Tracer.TraceIn();

            string[] devnamelist = null;

            // This method is called to gather a list of available DeviceTypes, that are hosted by this DTM
            // Initialize the DTMS Information Section
            DtmInfo.Initialize(DtmConsts.CDEV_MODULE,
                DtmConsts.CDEV_COMPANY,
                DTMACCESS.dtmaccGetFakeParameterSetRights,
                DtmConsts.CDEV_VERSION,
                DtmConsts.CDEV_DATE);

            // GetDeviceNameList may return null, and in that case no device types are added.
            devnamelist = BOModule.DeviceDescriptorList.GetDeviceNameList();

            if (devnamelist != null)
            {
                for (int i = 0; i < devnamelist.Length; i++)
                {
                    DtmInfo.AddDeviceType(DtmConsts.GetDTMInfo(devnamelist[i],
                        BOModule.DeviceDescriptorList.GetDescriptionByName(devnamelist[i]), DtmDataPath));
                }
            }
            Tracer.TraceOut();
        }

        protected override bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
        {
            Tracer.TraceIn();

            XmlSeeker seeker = new XmlSeeker(FdtXmlDocument);
            XmlNode user_tag = null;

            // The tag the host supplies in the parameter document is copied into the device tag
            // before the base handler processes that document.
            user_tag = seeker.SelectSingleNode("//x:FDT/x:DtmDevice/@fdt:tag");

            if (user_tag != null)
                BOModule.GetObject(DATASET.DATASET0, (int)VAR.VarTag).Value = user_tag.InnerText;

            bool result = base.HandleIDtmParameter_SetParameters(parameterPath, FdtXmlDocument);

            Tracer.TraceOut();

            return result;
        }

        /// <summary>
        /// Used to identify the DTM preselect the preselect of the DTM according to the connected device.
        /// </summary>
        /// <param name="request">XML document request that is containing, DeviceIdentifications</param>
        /// <param name="protocolId">GUID for the protocol that is identified</param>
        /// <returns>XML document reply that is containing, InvokeRequest</returns>
        protected override string HandleIDtmInformation2_GetDeviceIdentificationInformation(string request, string protocolId)
        {
            // A reply is always returned with a DeviceIdentifications element. If the requested
            // name is unknown it has no DeviceIdentification, which means no device matches.
            string result = "<?xml version=\"1.0\" ?>\n" +
             "<FDT xmlns=\"x-schema:FDTIOLinkDeviceTypeIdentSchema.xml\" xmlns:iolinkident=\"x-schema:FDTIOLinkIdentSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">\n" +
             " <DeviceIdentifications fdt:busCategory=\"2C4CD8B8-D509-4ECB-94A7-019F12569C8B\" >\n";
            XmlSeeker seeker = new XmlSeeker(request);
            XmlNode infoNode = null;

            infoNode = seeker.SelectSingleNode("//x:FDT/fdt:DtmDeviceType/fdt:VersionInformation/@name");

            if (infoNode != null)
            {
                IoLinkDeviceDescriptor devdesc = BOModule.DeviceDescriptorList.GetDescriptionByName(infoNode.Value)
                    as IoLinkDeviceDescriptor;
                if (devdesc != null)
                {
                    // Revision, function and product IDs are matched with ".*" here, so
                    // identification depends only on the manufacturer ID and the device type ID.
                    result += "   <DeviceIdentification iolinkident:idDTMSupportLevel=\"specificSupport\" >\n" +
                             "     <IdManufacturer fdt:manufacturerId=\"" + ToolFunctions.MakeWord(devdesc.IoLinkVendorId1, devdesc.IoLinkVendorId2).ToString() + "\" />\n" +
                             "     <IdTypeID fdt:deviceTypeId=\"" + 
                             ToolFunctions.MakeDWord(ToolFunctions.MakeWord(DtmConsts.CDEV_VENDORID1, devdesc.IoLinkDeviceId1),
                             ToolFunctions.MakeWord(devdesc.IoLinkDeviceId2, devdesc.IoLinkDeviceId3)).ToString() + "\"/>\n" +
                             "     <IdBusProtocolVersion iolinkident:iolinkRevision=\"\">\n" +
                                 "        <iolinkident:RegExpr match=\".*\"/>\n" +
                             "     </IdBusProtocolVersion>\n" +
                             "     <FunctionId iolinkident:functionId=\"\">\n" +
                                 "        <iolinkident:RegExpr match=\".*\"/>\n" +
                             "     </FunctionId>\n" +
                             "     <IdHardwareRevision iolinkident:hardwareRevision=\"\">\n" +
                                 "        <iolinkident:RegExpr match=\".*\"/>\n" +
                             "     </IdHardwareRevision>\n" +
                             "     <IdSoftwareRevision iolinkident:firmwareRevision=\"\">\n" +
                                 "        <iolinkident:RegExpr match=\".*\"/>\n" +
                             "     </IdSoftwareRevision>\n" +
                             "     <ProductId iolinkident:productId=\"\">\n" +
                                 "        <iolinkident:RegExpr match=\".*\"/>\n" +
                             "     </ProductId>\n" +
                             "   </DeviceIdentification>\n";
                }
            }

            result += "  </DeviceIdentifications>\n" +
            "</FDT>";
            return result;
        }
        #endregion

        #region IDtm Members

        public IFdtContainer FdtContainer
        {
            get 
            {
                return m_FdtContainer;
            }
            
        }

        #endregion

        // This part must not be changed.
        // This are the explicit definitions of the FDT 1.2 interface functions  
        // The application does not directly call the IDtm interface of this DTM.
        // The IDtm interface is used indirectly via the IClientCallback by the (base) implementation. 
        #region Explicit implementation of IDtmInformation

        string IDtmInformation.GetDeviceIdentificationInformation(string request, string protocolId)
        {
            // These explicit interface members just forward to the base implementation. The host
            // calls them through COM.
            return base.GetDeviceIdentificationInformation(request, protocolId);
        }

        #endregion

        #region Explicit implementation of IDtm

        bool IDtm.Environment2(string systemTag, IFdtContainer container, string frameInfo)
        {
            return base.Environment2(systemTag, container, frameInfo);
        }
        bool IDtm.SetSystemGuiLabel(string systemGuiLabel)
        {
            return base.SetSystemGuiLabel(systemGuiLabel);
        }

        #endregion

        #region Explicit implementation of IDtmSingleInstanceDataAccess

        string IDtmSingleInstanceDataAccess.GetItemList()
        {
            return base.GetItemList();
        }

        string IDtmSingleInstanceDataAccess.Read(string itemSelectionList)
        {
            return base.Read(itemSelectionList);
        }

        string IDtmSingleInstanceDataAccess.Write(string itemList)
        {
            return base.Write(itemList);
        }

        #endregion

        #region Explicit implementation of IDtmSingleDeviceDataAccess

        bool IDtmSingleDeviceDataAccess.CancelRequest(string invokeId)
        {
            return base.CancelRequest(invokeId);
        }

        void IDtmSingleDeviceDataAccess.ItemListRequest(string invokeId)
        {
            base.ItemListRequest(invokeId);
        }

        void IDtmSingleDeviceDataAccess.WriteRequest(string invokeId, string itemList)
        {
            base.WriteRequest(invokeId, itemList);
        }

        #endregion
    }
}
