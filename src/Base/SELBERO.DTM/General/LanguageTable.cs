using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SELBERO.DTM.General
{
    /// <summary>
    /// The texts of one language file: a text per id and, for items the user picks from, the
    /// text of each value. File format:
    /// &lt;Texts&gt;&lt;Text id="X" text="..."&gt;&lt;Choice value="0" text="..."/&gt;&lt;/Text&gt;&lt;/Texts&gt;
    /// </summary>
    public class LanguageTable
    {
        private Dictionary<string, string> m_Texts = new Dictionary<string, string>();
        private Dictionary<string, List<KeyValuePair<int, string>>> m_Choices = new Dictionary<string, List<KeyValuePair<int, string>>>();

        public LanguageTable(string file)
        {
            if (!File.Exists(file))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement text in doc.DocumentElement.SelectNodes("Text"))
            {
                string id = text.GetAttribute("id");
                m_Texts[id] = text.GetAttribute("text");
                XmlNodeList choices = text.SelectNodes("Choice");
                if (choices.Count > 0)
                {
                    List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                    foreach (XmlElement choice in choices)
                    {
                        list.Add(new KeyValuePair<int, string>(ToolFunctions.ToInt(choice.GetAttribute("value")), choice.GetAttribute("text")));
                    }
                    m_Choices[id] = list;
                }
            }
        }

        /// <summary>
        /// The text of id, or null when the file has none.
        /// </summary>
        public string GetText(string id)
        {
            string text;
            return m_Texts.TryGetValue(id, out text) ? text : null;
        }

        /// <summary>
        /// The value texts of id, or an empty list.
        /// </summary>
        public IList<KeyValuePair<int, string>> GetChoices(string id)
        {
            List<KeyValuePair<int, string>> list;
            return m_Choices.TryGetValue(id, out list) ? list : new List<KeyValuePair<int, string>>();
        }
    }
}
