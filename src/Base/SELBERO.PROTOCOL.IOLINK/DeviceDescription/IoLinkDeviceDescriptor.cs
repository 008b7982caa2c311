using System;
using System.Xml;
using SELBERO.DTM.DeviceDescription;

namespace SELBERO.PROTOCOL.IOLINK.DeviceDescription
{
    /// <summary>
    /// Device type with its IO-Link identity: vendor ID (2 bytes) and device ID (3 bytes), high
    /// byte first, written in the list as hex bytes such as "0x10".
    /// </summary>
    public class IoLinkDeviceDescriptor : DeviceDescriptor
    {
        public IoLinkDeviceDescriptor(XmlElement deviceelement, string datapath, string id)
            : base(deviceelement, datapath, id)
        {
            IoLinkVendorId1 = IdByte(deviceelement, "IoLinkVendorId1");
            IoLinkVendorId2 = IdByte(deviceelement, "IoLinkVendorId2");
            IoLinkDeviceId1 = IdByte(deviceelement, "IoLinkDeviceId1");
            IoLinkDeviceId2 = IdByte(deviceelement, "IoLinkDeviceId2");
            IoLinkDeviceId3 = IdByte(deviceelement, "IoLinkDeviceId3");
        }

        public byte IoLinkVendorId1 { get; private set; }
        public byte IoLinkVendorId2 { get; private set; }
        public byte IoLinkDeviceId1 { get; private set; }
        public byte IoLinkDeviceId2 { get; private set; }
        public byte IoLinkDeviceId3 { get; private set; }

        private static byte IdByte(XmlElement element, string attribute)
        {
            string text = element.GetAttribute(attribute);
            return text == "" ? (byte)0 : Convert.ToByte(text, 16);
        }
    }
}
