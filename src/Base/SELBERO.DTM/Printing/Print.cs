/*
 * Builds an HTML report from a tree of print nodes. PrintRootMenu.ToHtml writes the page head, the
 * title and a line with the module label and the DTM identity, then calls Write on itself at level
 * 1. Each PrintMenu writes a heading of its level and one table holding its PrintVariable
 * children, then writes its other children one level deeper. A PrintVariable row looks up its data
 * item by name, formats the value and may replace it with a language choice text. Every text
 * passes through HTML encoding before it is appended.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Printing
{
    /// <summary>
    /// A node of a print tree, written into an HTML report.
    /// </summary>
    public abstract class PrintNode
    {
        protected PrintNode(Tracer tracer)
        {
            Tracer = tracer;
        }

        protected Tracer Tracer { get; private set; }

        /// <summary>
        /// Appends this node's HTML to html; level is the heading depth, 1 for the root, and grows
        /// by one per menu nesting.
        /// </summary>
        internal abstract void Write(StringBuilder html, BaseBo bo, int level);

        /// <summary>
        /// WebUtility.HtmlEncode escapes characters such as &lt; and &amp;, so a label or value
        /// containing them cannot break the report markup.
        /// </summary>
        protected static string Html(string text)
        {
            return WebUtility.HtmlEncode(text);
        }
    }

    /// <summary>
    /// A section: a heading with the language text of Title, then its variables and subsections.
    /// </summary>
    public class PrintMenu : PrintNode
    {
        private List<PrintNode> m_SubNodes = new List<PrintNode>();

        public PrintMenu(Tracer tracer, string title)
            : base(tracer)
        {
            Title = title;
        }

        public string Title { get; private set; }

        public void AddSubNode(PrintNode node)
        {
            m_SubNodes.Add(node);
        }

        internal override void Write(StringBuilder html, BaseBo bo, int level)
        {
            Tracer.TraceIn();
            // The heading tag number is the level, so the root gets h1, its submenus h2, and so
            // on.
            html.AppendFormat("<h{0}>{1}</h{0}>\n<table>\n", level, Html(bo.GetLangString(Title, Title)));
            // Two passes over the children: first every variable goes into the one table, whatever
            // order the children were added in; then the others follow after the table. Children
            // [Var A, Menu M, Var B] give table rows A and B, then M's section.
            foreach (PrintNode node in m_SubNodes)
            {
                if (node is PrintVariable)
                {
                    node.Write(html, bo, level);
                }
            }
            html.Append("</table>\n");
            foreach (PrintNode node in m_SubNodes)
            {
                if (!(node is PrintVariable))
                {
                    // Submenus are written one level deeper than this menu.
                    node.Write(html, bo, level + 1);
                }
            }
            Tracer.TraceOut();
        }
    }

    /// <summary>
    /// The root of a print tree: the whole report.
    /// </summary>
    public class PrintRootMenu : PrintMenu
    {
        public PrintRootMenu(Tracer tracer, string title)
            : base(tracer, title)
        {
        }

        public string ToHtml(BaseBo bo)
        {
            StringBuilder html = new StringBuilder("<html>\n<head><meta charset=\"utf-8\"/><title>");
            html.Append(Html(bo.GetLangString(Title, Title))).Append("</title></head>\n<body>\n<p>");
            // A line identifying the device: the module's system GUI label and the DTM identity,
            // joined by a space.
            html.Append(Html(bo.DTMModule.SystemGuiLabel + " " + bo.DtmIdentity)).Append("</p>\n");
            // The root writes its own section at level 1, below the identity line.
            Write(html, bo, 1);
            html.Append("</body>\n</html>\n");
            return html.ToString();
        }
    }

    /// <summary>
    /// A row of the report: the variable's label (or text, when given), value and unit, from
    /// the data set it names. A hidden variable is left out unless printalways is set.
    /// </summary>
    public class PrintVariable : PrintNode
    {
        private string m_VarName;
        private DATASET m_Dataset;
        private string m_Text;
        private bool m_PrintAlways;

        public PrintVariable(Tracer tracer, string varName, DATASET dataset, string text, bool printalways)
            : base(tracer)
        {
            m_VarName = varName;
            m_Dataset = dataset;
            m_Text = text;
            m_PrintAlways = printalways;
        }

        /// <summary>
        /// Variables built without a data set are read from DATASET0.
        /// </summary>
        public PrintVariable(Tracer tracer, string varName, string text, bool printalways)
            : this(tracer, varName, DATASET.DATASET0, text, printalways)
        {
        }

        internal override void Write(StringBuilder html, BaseBo bo, int level)
        {
            DataItem item = bo.GetDataItem(m_VarName);
            // An unknown name gives no row; a hidden item gives none unless printalways was set.
            if (item == null || (!item.IsVisible && !m_PrintAlways))
            {
                return;
            }
            object value = item.GetValue(m_Dataset);
            string text = item.FormatValue(value);
            // A choice matches when its key, printed as a decimal number, equals the formatted
            // value: value 2 formatted as "2" matches key 2 and is shown as that choice's text. If
            // several keys match, the last one wins; if none match, the formatted text stays.
            foreach (KeyValuePair<int, string> choice in bo.GetLangChoices(m_VarName))
            {
                if (choice.Key.ToString() == text)
                {
                    text = choice.Value;
                }
            }
            // The label column uses the given text when it is not empty, otherwise the language
            // text of the variable name, falling back to the name.
            html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>\n",
                Html(m_Text != "" ? m_Text : bo.GetLangString(m_VarName, m_VarName)), Html(text), Html(item.Unit));
        }
    }
}
