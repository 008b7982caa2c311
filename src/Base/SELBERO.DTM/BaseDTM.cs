using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using CWBaseDefinitions;
using CWGenericBase;
using Jigfdt.Fdt100;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Communication;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.Functions;
using SELBERO.DTM.General;
using SELBERO.DTM.Utilities;

namespace SELBERO.DTM
{
    /// <summary>
    /// The DTM object the frame talks to. It joins the communication object and the business
    /// object and carries out the frame's calls: functions and their controls, information,
    /// parameters, persistence, data access and the communication channel.
    /// </summary>
    public abstract class BaseDTM : IDtmParameter, IPersistXML, IDtmActiveXInformation
    {
        public const string CFUNCTIONSNAMESPACE = "x-schema:DTMFunctionsSchema.xml";
        public const string CPARAMETERNAMESPACE = "x-schema:DTMParameterSchema.xml";
        public const string CITEMLISTNAMESPACE = "x-schema:DTMItemListSchema.xml";

        private string m_FunctionsXml = "";
        private HashSet<string> m_OpenRequests = new HashSet<string>();

        protected BaseDTM()
        {
            Tracer = new Tracer();
            Components = new DtmComponents();
            Dialog = new DtmDialog(this);
            Events = new DtmEvents(this);
        }

        /// <summary>
        /// The DTM's data folder: Data beside its assembly.
        /// </summary>
        public string DtmDataPath
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(GetType().Assembly.CodeBase).LocalPath), "Data"); }
        }

        public Tracer Tracer { get; private set; }

        public DtmComponents Components { get; private set; }

        public DtmDialog Dialog { get; private set; }

        public DtmEvents Events { get; private set; }

        public BaseBo BOModule { get; private set; }

        public BaseComm CommModule { get; private set; }

        public string SystemTag { get; private set; }

        public string SystemGuiLabel { get; private set; }

        internal IFdtContainer Container { get; private set; }

        /// <summary>
        /// Joins communication object, business object and DTM; false when the device list holds
        /// no device type.
        /// </summary>
        protected bool InitializeComponents(BaseComm comm, BaseBo bo)
        {
            CommModule = comm;
            BOModule = bo;
            comm.DTMModule = this;
            comm.BOModule = bo;
            bo.DTMModule = this;
            return bo.DeviceDescriptorList.GetDeviceNameList() != null;
        }

        #region functions
        /// <summary>
        /// Builds the function document from the business object's functions: the visible ones,
        /// and connection functions only with withConnectionFunctions.
        /// </summary>
        protected bool RecalculateFunctions(bool withConnectionFunctions)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("FDT", CFUNCTIONSNAMESPACE));
            root.SetAttribute("xmlns:fdt", XmlSeeker.CFDTNAMESPACE);
            XmlElement functions = (XmlElement)root.AppendChild(doc.CreateElement("DtmFunctions", CFUNCTIONSNAMESPACE));
            foreach (BaseFunction function in BOModule.Functions)
            {
                if (!function.IsVisible || (function.FunctionType == enumFunctionType.Connection && !withConnectionFunctions))
                {
                    continue;
                }
                XmlElement element = (XmlElement)functions.AppendChild(doc.CreateElement("Function", CFUNCTIONSNAMESPACE));
                element.SetAttribute("functionId", XmlSeeker.CFDTNAMESPACE, function.Id.ToString());
                element.SetAttribute("name", XmlSeeker.CFDTNAMESPACE, function.GetLabel(BOModule));
                if (function.ProgId != null)
                {
                    element.SetAttribute("progId", XmlSeeker.CFDTNAMESPACE, function.ProgId);
                }
                UIStandardFunction standard = function as UIStandardFunction;
                if (standard != null)
                {
                    element.SetAttribute("standardFunction", XmlSeeker.CFDTNAMESPACE, standard.StandardType.ToString());
                }
            }
            m_FunctionsXml = doc.OuterXml;
            return true;
        }

        protected virtual bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
        {
            FktInfo = m_FunctionsXml;
            return true;
        }

        public string GetFunctions(string operationState)
        {
            string functions = "";
            return HandleIDtm_GetFunctions(operationState, ref functions) ? functions : "";
        }

        /// <summary>
        /// A FunctionCall document for function id.
        /// </summary>
        public static string FunctionCall(int id)
        {
            return "<FDT xmlns=\"" + CFUNCTIONSNAMESPACE + "\" xmlns:fdt=\"" + XmlSeeker.CFDTNAMESPACE
                + "\"><FunctionCall fdt:functionId=\"" + id + "\"/></FDT>";
        }

        private BaseFunction GetFunction(string functionCall)
        {
            XmlNode id = new XmlSeeker(functionCall).SelectSingleNode("//x:FunctionCall/@fdt:functionId");
            return id == null ? null : BOModule.GetFunction(ToolFunctions.ToInt(id.Value));
        }

        /// <summary>
        /// Runs an action function, or asks the frame to open the control of a GUI function.
        /// </summary>
        public bool InvokeFunctionRequest(string invokeId, string functionCall)
        {
            BaseFunction function = GetFunction(functionCall);
            if (function == null)
            {
                return false;
            }
            return function.ProgId == null ? function.Invoke() : OpenFunction(function.Id);
        }

        public string GetActiveXProgId(string functionCall)
        {
            BaseFunction function = GetFunction(functionCall);
            return function == null ? null : function.ProgId;
        }

        internal bool OpenFunction(int id)
        {
            return Container != null && Container.OpenActiveXControlRequest(SystemTag, FunctionCall(id));
        }

        /// <summary>
        /// Asks the frame to close a function's control.
        /// </summary>
        public bool CloseFunction(object control)
        {
            return Container != null && Container.CloseActiveXControlRequest(SystemTag, control);
        }

        internal bool OpenDocument(string path)
        {
            return Container != null && Container.OpenDocument(SystemTag, path);
        }
        #endregion

        #region frame environment and information
        public bool Environment2(string systemTag, IFdtContainer container, string frameInfo)
        {
            HandleIDtm2_Environment2(systemTag, container, frameInfo);
            return true;
        }

        protected virtual void HandleIDtm2_Environment2(string systemTag, IFdtContainer container, string frameinfo)
        {
            SystemTag = systemTag;
            Container = container;
        }

        public bool SetSystemGuiLabel(string systemGuiLabel)
        {
            SystemGuiLabel = systemGuiLabel;
            return true;
        }

        public string GetInformation(string requestedInformation)
        {
            InformationInfo info = new InformationInfo();
            HandleIDtmInformation_GetInformation(ref info);
            return info.ToXml();
        }

        protected virtual void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
        {
        }

        /// <summary>
        /// Sets up a new instance of a device type.
        /// </summary>
        public bool InitNew(string deviceType)
        {
            return BOModule.InitializeDataset(deviceType);
        }
        #endregion

        #region parameters and persistence
        /// <summary>
        /// The parameter document: the device type, and the device with its tag and variables.
        /// </summary>
        public string GetParameters(string parameterPath)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("FDT", CPARAMETERNAMESPACE));
            root.SetAttribute("xmlns:fdt", XmlSeeker.CFDTNAMESPACE);
            root.AppendChild(doc.CreateElement("DtmDeviceType", CPARAMETERNAMESPACE));
            XmlElement device = (XmlElement)root.AppendChild(doc.CreateElement("DtmDevice", CPARAMETERNAMESPACE));
            device.SetAttribute("tag", XmlSeeker.CFDTNAMESPACE, TagValue);
            BOModule.ExportVariables(doc, device, EXPORT.All);
            return doc.OuterXml;
        }

        private string TagValue
        {
            get
            {
                DataItem tag = null;
                foreach (DataItem item in BOModule.DataItems)
                {
                    if (item.ExtensionVariable == enumExtensionVariable.deviceTag)
                    {
                        tag = item;
                    }
                }
                return tag == null ? "" : (string)tag.GetValue(DATASET.DATASET0);
            }
        }

        public bool SetParameters(string parameterPath, string xmlDocument)
        {
            return HandleIDtmParameter_SetParameters(parameterPath, xmlDocument);
        }

        /// <summary>
        /// Takes the variables of the document's DtmDevice into the data set.
        /// </summary>
        protected virtual bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
        {
            XmlNode device = new XmlSeeker(FdtXmlDocument).SelectSingleNode("//x:FDT/x:DtmDevice");
            if (device == null)
            {
                return false;
            }
            BOModule.ImportVariables(device, false);
            return true;
        }

        /// <summary>
        /// The instance data: device type and persistent values.
        /// </summary>
        public string SaveXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement instance = (XmlElement)doc.AppendChild(doc.CreateElement("DtmInstance"));
            instance.SetAttribute("deviceType", BOModule.DeviceDescriptor.DeviceName);
            BOModule.ExportVariables(doc, instance, EXPORT.All);
            return doc.OuterXml;
        }

        public bool LoadXml(string xmlDocument)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlDocument);
            if (!InitNew(doc.DocumentElement.GetAttribute("deviceType")))
            {
                return false;
            }
            BOModule.ImportVariables(doc.DocumentElement, true);
            return true;
        }
        #endregion

        #region communication
        public bool SetCommunication(IFdtCommunication communication)
        {
            return CommModule.SetCommunication(communication);
        }

        public bool PrepareToReleaseCommunication()
        {
            return BOModule.PrepareToReleaseCommunication();
        }

        public bool ReleaseCommunication()
        {
            CommModule.Disconnect();
            BOModule.OnCommunicationReleased();
            return true;
        }
        #endregion

        #region data access
        /// <summary>
        /// All data items: name, label, data type and unit.
        /// </summary>
        public string GetItemList()
        {
            StringBuilder list = new StringBuilder();
            foreach (DataItem item in BOModule.DataItems)
            {
                list.AppendFormat("<Item fdt:id=\"{0}\" fdt:name=\"{1}\" fdt:dataType=\"{2}\" fdt:unit=\"{3}\"/>",
                    item.Name, Escape(BOModule.GetLangString(item.Name, item.Name)), item.DefaultObject == null ? "String" : item.DefaultObject.GetType().Name, Escape(item.Unit));
            }
            return ItemList(list);
        }

        /// <summary>
        /// The offline values of the selected items, and whether each still has to be written.
        /// </summary>
        public string Read(string itemSelectionList)
        {
            return ReadItems(itemSelectionList, DATASET.DATASET0);
        }

        private string ReadItems(string itemSelectionList, DATASET dataset)
        {
            StringBuilder list = new StringBuilder();
            foreach (XmlElement selection in new XmlSeeker(itemSelectionList).SelectNodes("//x:ItemSelection"))
            {
                DataItem item = BOModule.GetDataItem(selection.GetAttribute("id", XmlSeeker.CFDTNAMESPACE));
                if (item != null)
                {
                    list.AppendFormat("<Item fdt:id=\"{0}\" fdt:value=\"{1}\" fdt:toBeWritten=\"{2}\"/>",
                        item.Name, Escape(item.FormatValue(item.GetValue(dataset))), item.ToBeWritten ? "true" : "false");
                }
            }
            return ItemList(list);
        }

        /// <summary>
        /// Writes the items' values; the answer lists each with its result.
        /// </summary>
        public string Write(string itemList)
        {
            XmlNodeList elements = new XmlSeeker(itemList).SelectNodes("//x:Item");
            List<DataItem> written = WriteValues(elements);
            return Results(elements, i => written[i] != null ? "ok" : "refused");
        }

        /// <summary>
        /// Takes each element's value into the offline value of its item; the items written, with
        /// null where there is no such item or the value does not fit it.
        /// </summary>
        private List<DataItem> WriteValues(XmlNodeList elements)
        {
            List<DataItem> written = new List<DataItem>();
            foreach (XmlElement element in elements)
            {
                DataItem item = BOModule.GetDataItem(element.GetAttribute("id", XmlSeeker.CFDTNAMESPACE));
                written.Add(item != null && BOModule.WriteValue(item, element.GetAttribute("value", XmlSeeker.CFDTNAMESPACE)) ? item : null);
            }
            return written;
        }

        /// <summary>
        /// An item list with the result of each element's item.
        /// </summary>
        private static string Results(XmlNodeList elements, Func<int, string> result)
        {
            StringBuilder list = new StringBuilder();
            for (int i = 0; i < elements.Count; i++)
            {
                list.AppendFormat("<Item fdt:id=\"{0}\" fdt:result=\"{1}\"/>",
                    Escape(((XmlElement)elements[i]).GetAttribute("id", XmlSeeker.CFDTNAMESPACE)), result(i));
            }
            return ItemList(list);
        }

        private static string ItemList(StringBuilder items)
        {
            return "<FDT xmlns=\"" + CITEMLISTNAMESPACE + "\" xmlns:fdt=\"" + XmlSeeker.CFDTNAMESPACE + "\"><ItemList>" + items + "</ItemList></FDT>";
        }

        private static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        /// <summary>
        /// Drops a request whose answer has not been sent yet, so it gets none; false when there is
        /// none.
        /// </summary>
        public bool CancelRequest(string invokeId)
        {
            return CloseRequest(invokeId);
        }

        /// <summary>
        /// Takes a request off the open ones; false when it is not open (answered or cancelled).
        /// </summary>
        private bool CloseRequest(string invokeId)
        {
            lock (m_OpenRequests)
            {
                return m_OpenRequests.Remove(invokeId);
            }
        }

        public void ItemListRequest(string invokeId)
        {
            Container.OnItemListResponse(invokeId, GetItemList());
        }

        /// <summary>
        /// While online, reads the commands that hold the selected items from the device and
        /// answers with the values it returned; offline, every item is answered as failed.
        /// </summary>
        public void ReadRequest(string invokeId, string itemSelectionList)
        {
            XmlNodeList selections = new XmlSeeker(itemSelectionList).SelectNodes("//x:ItemSelection");
            if (!BOModule.IsCommunicationSet)
            {
                Container.OnReadResponse(invokeId, Results(selections, i => "failed"));
                return;
            }
            List<DataItem> items = new List<DataItem>();
            foreach (XmlElement selection in selections)
            {
                items.Add(BOModule.GetDataItem(selection.GetAttribute("id", XmlSeeker.CFDTNAMESPACE)));
            }
            lock (m_OpenRequests)
            {
                m_OpenRequests.Add(invokeId);
            }
            BOModule.ReadValues(items.FindAll(i => i != null), () =>
            {
                if (CloseRequest(invokeId))
                {
                    Container.OnReadResponse(invokeId, ReadItems(itemSelectionList, DATASET.ONLINE));
                }
            });
        }

        /// <summary>
        /// While online, takes the values into the data set and sends each to the device; an item
        /// is answered ok when the device took it. Offline, every item is answered as failed.
        /// </summary>
        public void WriteRequest(string invokeId, string itemList)
        {
            XmlNodeList elements = new XmlSeeker(itemList).SelectNodes("//x:Item");
            if (!BOModule.IsCommunicationSet)
            {
                Container.OnWriteResponse(invokeId, Results(elements, i => "failed"));
                return;
            }
            List<DataItem> written = WriteValues(elements);
            lock (m_OpenRequests)
            {
                m_OpenRequests.Add(invokeId);
            }
            BOModule.DownloadValues(written.FindAll(i => i != null), () =>
            {
                if (CloseRequest(invokeId))
                {
                    Container.OnWriteResponse(invokeId, Results(elements, i => written[i] != null && !written[i].ToBeWritten ? "ok" : "refused"));
                }
            });
        }
        #endregion
    }
}
