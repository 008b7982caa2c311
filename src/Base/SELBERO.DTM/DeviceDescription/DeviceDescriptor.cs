using System;
using System.IO;
using System.Xml;

namespace SELBERO.DTM.DeviceDescription
{
    /// <summary>
    /// One device type of the device list file: its name, picture and icon. Picture and icon are
    /// given relative to the folder of the list file and are returned as full paths ("" if unset).
    /// </summary>
    public class DeviceDescriptor : IDisposable
    {
        public DeviceDescriptor(XmlElement deviceelement, string datapath, string id)
        {
            DeviceName = deviceelement.GetAttribute("Name");
            DevicePicture = ResourcePath(datapath, deviceelement.GetAttribute("Picture"));
            DeviceIcon = ResourcePath(datapath, deviceelement.GetAttribute("Icon"));
        }

        public string DeviceName { get; private set; }

        public string DevicePicture { get; private set; }

        public string DeviceIcon { get; private set; }

        private static string ResourcePath(string datapath, string file)
        {
            return file == "" ? "" : Path.Combine(datapath, file);
        }

        protected virtual bool Dispose(bool disposing)
        {
            return true;
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
        }
    }
}
