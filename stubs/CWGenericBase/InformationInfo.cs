// Stand-in for the third-party DTM toolkit (CWGenericBase): the DTM information document
// (DTM identity and the device types it serves) that the frame gets from GetInformation.
using System;
using System.Collections.Generic;
using System.Xml;
using CWBaseDefinitions;

namespace CWGenericBase
{
    public class InformationInfo
    {
        public const string CNAMESPACE = "x-schema:DTMInformationSchema.xml";
        public const string CFDTNAMESPACE = "x-schema:FDTDataTypesSchema.xml";

        private XmlDocument m_Document = new XmlDocument();
        private XmlElement m_DtmInfo;
        private XmlElement m_DeviceTypes;

        public InformationInfo()
        {
            XmlElement root = m_Document.CreateElement("FDT", CNAMESPACE);
            root.SetAttribute("xmlns:fdt", CFDTNAMESPACE);
            m_Document.AppendChild(root);
            m_DtmInfo = (XmlElement)root.AppendChild(m_Document.CreateElement("DtmInfo", CNAMESPACE));
            m_DeviceTypes = (XmlElement)root.AppendChild(m_Document.CreateElement("DtmDeviceTypes", CNAMESPACE));
        }

        public void Initialize(string dtmName, string vendor, DTMACCESS access, string version, DateTime date)
        {
            m_DtmInfo.RemoveAll();
            m_DtmInfo.AppendChild(DeviceTypeInfo.VersionElement(m_Document, dtmName, vendor, access, version, date));
        }

        public void AddDeviceType(DeviceTypeInfo deviceType)
        {
            m_DeviceTypes.AppendChild(deviceType.ToElement(m_Document));
        }

        public string ToXml()
        {
            return m_Document.OuterXml;
        }
    }

    /// <summary>
    /// One device type: its identity, bus categories, languages and icon.
    /// </summary>
    public class DeviceTypeInfo
    {
        private string m_Name, m_Vendor, m_ManufacturerId, m_DeviceTypeId, m_Revision, m_Version, m_Icon;
        private DTMACCESS m_Access;
        private DateTime m_Date;
        private List<string[]> m_BusCategories = new List<string[]>();
        private List<LANGUAGE_ID> m_Languages = new List<LANGUAGE_ID>();

        public DeviceTypeInfo(string deviceName, string vendor, string manufacturerId, string deviceTypeId,
            string revision, DTMACCESS access, string version, DateTime date)
        {
            m_Name = deviceName;
            m_Vendor = vendor;
            m_ManufacturerId = manufacturerId;
            m_DeviceTypeId = deviceTypeId;
            m_Revision = revision;
            m_Access = access;
            m_Version = version;
            m_Date = date;
        }

        public void AddBusCategory(string busCategory, string name, COMMTYPE type)
        {
            m_BusCategories.Add(new[] { busCategory, name, type.ToString() });
        }

        public void AddLanguage(LANGUAGE_ID language)
        {
            m_Languages.Add(language);
        }

        public void SetIcon(string iconPath)
        {
            m_Icon = iconPath;
        }

        internal static XmlElement VersionElement(XmlDocument doc, string name, string vendor, DTMACCESS access, string version, DateTime date)
        {
            XmlElement e = doc.CreateElement("fdt", "VersionInformation", InformationInfo.CFDTNAMESPACE);
            e.SetAttribute("name", name);
            e.SetAttribute("vendor", vendor);
            e.SetAttribute("version", version);
            e.SetAttribute("date", date.ToString("yyyy-MM-dd"));
            e.SetAttribute("access", access.ToString());
            return e;
        }

        internal XmlElement ToElement(XmlDocument doc)
        {
            string ns = InformationInfo.CFDTNAMESPACE;
            XmlElement type = doc.CreateElement("fdt", "DtmDeviceType", ns);
            type.SetAttribute("manufacturerId", m_ManufacturerId);
            type.SetAttribute("deviceTypeId", m_DeviceTypeId);
            if (m_Revision != "")
                type.SetAttribute("revision", m_Revision);
            type.AppendChild(VersionElement(doc, m_Name, m_Vendor, m_Access, m_Version, m_Date));
            foreach (string[] bus in m_BusCategories)
            {
                XmlElement e = (XmlElement)type.AppendChild(doc.CreateElement("fdt", "BusCategory", ns));
                e.SetAttribute("busCategory", bus[0]);
                e.SetAttribute("name", bus[1]);
                e.SetAttribute("commType", bus[2]);
            }
            foreach (LANGUAGE_ID language in m_Languages)
                ((XmlElement)type.AppendChild(doc.CreateElement("fdt", "Language", ns))).SetAttribute("languageId", ((int)language).ToString());
            if (m_Icon != null)
                ((XmlElement)type.AppendChild(doc.CreateElement("fdt", "Icon", ns))).SetAttribute("path", m_Icon);
            return type;
        }
    }
}
