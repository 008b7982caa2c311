using SELBERO.DTM.DeviceDescription;

namespace SELBERO.PROTOCOL.IOLINK.DeviceDescription
{
    /// <summary>
    /// Device list of an IO-Link DTM, whose entries are IoLinkDeviceDescriptor objects.
    /// </summary>
    public abstract class IoLinkDeviceDescriptorList : DeviceDescriptorList
    {
        protected IoLinkDeviceDescriptorList(string devicelistdir, string alternatepath, bool searchalternatepath)
            : base(devicelistdir, alternatepath, searchalternatepath)
        {
        }
    }
}
