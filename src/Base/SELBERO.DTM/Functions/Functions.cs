using System;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.Functions
{
    public enum enumFunctionType
    {
        /// <summary>
        /// Offered in the frame's menu.
        /// </summary>
        Menu,
        /// <summary>
        /// Opened by the DTM's connection handling, not from the menu.
        /// </summary>
        Connection
    }

    public enum enumUIStandardType
    {
        Parameter
    }

    /// <summary>
    /// A function of the DTM that the frame offers: a user interface (ProgId of its control) or
    /// an action.
    /// </summary>
    public abstract class BaseFunction
    {
        protected BaseFunction(int id, string progId)
        {
            Id = id;
            ProgId = progId;
            IsVisible = true;
        }

        public int Id { get; private set; }

        /// <summary>
        /// The ProgId of the function's control, or null for an action.
        /// </summary>
        public string ProgId { get; private set; }

        public bool IsVisible { get; set; }

        public enumFunctionType FunctionType { get; set; }

        public abstract string GetLabel(BaseBo bo);

        /// <summary>
        /// Runs an action function.
        /// </summary>
        public virtual bool Invoke()
        {
            return false;
        }
    }

    /// <summary>
    /// A standard FDT function with its own control; PrintVariable names its print tree, whose
    /// text is also the function's label.
    /// </summary>
    public class UIStandardFunction : BaseFunction
    {
        public UIStandardFunction(int id, string progId, enumUIStandardType type)
            : base(id, progId)
        {
            StandardType = type;
        }

        public enumUIStandardType StandardType { get; private set; }

        public Enum PrintVariable { get; set; }

        public override string GetLabel(BaseBo bo)
        {
            return bo.GetLangString(PrintVariable == null ? StandardType.ToString() : PrintVariable.ToString(), StandardType.ToString());
        }
    }

    public class UIUserFunction : BaseFunction
    {
        private Enum m_Label;

        public UIUserFunction(int id, string progId, Enum label)
            : base(id, progId)
        {
            m_Label = label;
        }

        public override string GetLabel(BaseBo bo)
        {
            return bo.GetLangString(m_Label.ToString(), m_Label.ToString());
        }
    }

    /// <summary>
    /// Shows the help file that a data item names, at its start page.
    /// </summary>
    public class ActionShowHelp : BaseFunction
    {
        private BaseBo m_Bo;
        private Enum m_Label;
        private Enum m_HelpFile;

        public ActionShowHelp(int id, BaseBo bo, Enum label, Enum helpFileVariable)
            : base(id, null)
        {
            m_Bo = bo;
            m_Label = label;
            m_HelpFile = helpFileVariable;
        }

        public override string GetLabel(BaseBo bo)
        {
            return bo.GetLangString(m_Label.ToString(), m_Label.ToString());
        }

        public override bool Invoke()
        {
            return m_Bo.OpenHelp((string)m_Bo.GetDataItem(m_HelpFile).GetValue(CWBaseDefinitions.DATASET.DATASET0), null);
        }
    }
}
