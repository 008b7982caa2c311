using System.Xml;

namespace SELBERO.DTM.Utilities
{
    /// <summary>
    /// Loads an FDT XML document and runs XPath queries on it. The prefix "x" stands for the
    /// document's default namespace and "fdt" for the FDT data types schema.
    /// </summary>
    public class XmlSeeker
    {
        public const string CFDTNAMESPACE = "x-schema:FDTDataTypesSchema.xml";

        private XmlDocument m_Document = new XmlDocument();
        private XmlNamespaceManager m_Namespaces;

        public XmlSeeker(string xmlText)
        {
            m_Document.LoadXml(xmlText);
            m_Namespaces = new XmlNamespaceManager(m_Document.NameTable);
            m_Namespaces.AddNamespace("x", m_Document.DocumentElement.NamespaceURI);
            m_Namespaces.AddNamespace("fdt", CFDTNAMESPACE);
        }

        /// <summary>
        /// Returns the first node the XPath selects, or null.
        /// </summary>
        public XmlNode SelectSingleNode(string xpath)
        {
            return m_Document.SelectSingleNode(xpath, m_Namespaces);
        }

        public XmlNodeList SelectNodes(string xpath)
        {
            return m_Document.SelectNodes(xpath, m_Namespaces);
        }
    }
}
