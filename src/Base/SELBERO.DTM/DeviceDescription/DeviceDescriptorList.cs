using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SELBERO.DTM.DeviceDescription
{
    /// <summary>
    /// Reads the device list file (DeviceDescriptorList.xml) and makes one descriptor per Device
    /// element through the NewDeviceDescriptor factory. The file is taken from devicelistdir, or,
    /// when it is not there and searchalternatepath is set, from alternatepath.
    /// </summary>
    public abstract class DeviceDescriptorList
    {
        public const string CFILENAME = "DeviceDescriptorList.xml";

        private List<DeviceDescriptor> m_Descriptors = new List<DeviceDescriptor>();

        protected DeviceDescriptorList(string devicelistdir, string alternatepath, bool searchalternatepath)
        {
            string dir = devicelistdir;
            if (!File.Exists(Path.Combine(dir, CFILENAME)) && searchalternatepath)
            {
                dir = alternatepath;
            }
            string file = Path.Combine(dir, CFILENAME);
            if (!File.Exists(file))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            int id = 0;
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == "Device")
                {
                    m_Descriptors.Add(NewDeviceDescriptor(element, dir, (id++).ToString()));
                }
            }
        }

        protected abstract DeviceDescriptor NewDeviceDescriptor(XmlElement element, string devicelistdir, string id);

        /// <summary>
        /// Names of all device types, or null when the list is empty.
        /// </summary>
        public string[] GetDeviceNameList()
        {
            if (m_Descriptors.Count == 0)
            {
                return null;
            }
            return m_Descriptors.ConvertAll(d => d.DeviceName).ToArray();
        }

        public DeviceDescriptor GetDescriptionByName(string name)
        {
            return m_Descriptors.Find(d => d.DeviceName == name);
        }
    }
}
