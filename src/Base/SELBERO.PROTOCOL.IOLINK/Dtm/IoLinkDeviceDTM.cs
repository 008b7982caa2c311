using SELBERO.DTM;

namespace SELBERO.PROTOCOL.IOLINK.Dtm
{
    /// <summary>
    /// The DTM object of an IO-Link device; it also answers the frame's device identification
    /// request.
    /// </summary>
    public abstract class IoLinkDeviceDTM : BaseDTM
    {
        public string GetDeviceIdentificationInformation(string request, string protocolId)
        {
            return HandleIDtmInformation2_GetDeviceIdentificationInformation(request, protocolId);
        }

        protected abstract string HandleIDtmInformation2_GetDeviceIdentificationInformation(string request, string protocolId);
    }
}
