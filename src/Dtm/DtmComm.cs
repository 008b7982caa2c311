/*
 * Supplies the IO-Link communication helpers for this device DTM. The constructor turns on direct
 * connect. When the base communication object asks for helpers, it gets an XML converter bound to
 * the module's system tag and a connect validator built from the current descriptor's vendor and
 * device ID bytes. A failed connect request is reported to the user through the business object.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;
using SELBERO.DTM.Communication;
using SELBERO.DTM.DeviceDescription;
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;

using CWGenericBase;

using CWBaseDefinitions;

namespace SELBERO.PF.UDCGS.Dtm
{
    [ComVisible(false)]
    public class DtmComm : IoLinkDeviceComm
    {
        #region constructor
        public DtmComm() 
        {
            Configuration.DirectConnect = true;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// GetCommunicationHelpers is called when the base communication object requests for communication
        /// helpers targeted to a specific communication protocol. Currently only IOLinkCommmunication is implemented.
        /// </summary>
        /// <param name="xmlconverter">Protocol specific xml convert</param>
        /// <param name="connectvalidator">Protocol specific connection validator</param>
        protected override void GetCommunicationHelpers(out CWBaseXMLConverter xmlconverter, 
            out ConnectValidator connectvalidator)
        {
            // Direct cast: a descriptor that is not an IoLinkDeviceDescriptor raises
            // InvalidCastException before any helper is created.
            IoLinkDeviceDescriptor devdesc = (IoLinkDeviceDescriptor)BOModule.DeviceDescriptor;
            IOLinkXMLConverter converter = new IOLinkXMLConverter(DTMModule.SystemTag);
            converter.OnConnectRequestFailed += 
                new BaseXMLConverter.DelegateOnConnectRequestFailed(IOLinkXMLConverter_OnConnectRequestFailed);
            
            xmlconverter = converter;

            // The validator receives the two vendor bytes and the three device bytes in that
            // order; the last two arguments are passed as null.
            connectvalidator = new IOLinkConnectValidator(DTMModule, 
                devdesc.IoLinkVendorId1, 
                devdesc.IoLinkVendorId2, 
                devdesc.IoLinkDeviceId1,
                devdesc.IoLinkDeviceId2,
                devdesc.IoLinkDeviceId3,
                null, null);
        }

        #endregion

        #region private methods

        private void IOLinkXMLConverter_OnConnectRequestFailed(string reason)
        {
            // The failure reason text is not forwarded; the message is looked up by the name of
            // VAR.MsgConnectFailed.
            BOModule.ErrorMessage(VAR.MsgConnectFailed.ToString(), "");
        }

        #endregion
    }
}
