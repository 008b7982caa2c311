using System.Xml;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using SELBERO.DTM.DeviceDescription;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Dtm.DeviceDescription
{
    /// <summary>
    /// This list creates UDCGSDeviceDescriptor entries, so descriptors taken from BOModule can be
    /// cast to that type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	internal class UDCGSDeviceDescriptorList : IoLinkDeviceDescriptorList
	{
        /// <summary>
        /// Initializes a UDCGSDeviceDescriptorList object.
        /// </summary>
        /// <param name="devicelistdir">Path to the directory containing the DevicelistDescription File.</param>
        /// <param name="alternatepath">Path to the directory from which to attempt a search if acquiring the resources
        /// specified in the DeviceDescriptionFile in the devicelistdir path fails.</param>
        public UDCGSDeviceDescriptorList(string devicelistdir, string alternatepath)
            : base(devicelistdir, alternatepath, true)
        { }
        
        /// <summary>
        /// Factory method to create UDCGSDeviceDescriptor object from a XmlElement.
        /// </summary>
        /// <param name="element">The XmlElement containing the set of device specific instructions</param>
        /// <param name="devicelistdir">Path to additional resources. For example, directory f the DeviceDescriptorList.xml</param>
        /// <param name="id">Unique identifier the descriptor.</param>
        protected override DeviceDescriptor NewDeviceDescriptor(XmlElement element, string devicelistdir, string id)
        {
            // This factory runs for every device element in the list file. It is the single place
            // where the device-specific attributes get parsed.
            return new UDCGSDeviceDescriptor(element, devicelistdir, id);
        }
    }
}
