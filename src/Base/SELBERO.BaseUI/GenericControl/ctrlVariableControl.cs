/*
 * Builds a labelled editor for one data item and keeps it in step with that item. Connect sets the
 * caption, fetches the item's choices, creates the editor and binds Refresh as the manager's
 * callback. Refresh copies the item's value, unit, visibility and editability into the controls.
 * User edits go through Commit, which writes the value back and then redraws from the stored
 * state. m_Updating is shared between these two paths so that Refresh's own changes are never
 * written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.BaseUI.Classes;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;

namespace SELBERO.BaseUI.GenericControl
{
    /// <summary>
    /// A caption (the label of LabelVariableName or VariableName) and an editor of an item's value
    /// in Dataset: read-only text, a link, an edit box or a list of the item's choices (and of its
    /// value when that is none of them; an edit box for a device variable without choices), with
    /// the unit when UnitsVisible. The control follows the item's visibility and read-only state;
    /// an edit writes the value and then, when WriteVariableName is set, the item's id to that
    /// item.
    /// </summary>
    public class ctrlVariableControl : UserControl, IBoundControl
    {
        private Label m_Caption = new Label { Dock = DockStyle.Left, Width = 150 };
        private Label m_Unit = new Label { Dock = DockStyle.Right, AutoSize = true };
        private Control m_Editor;
        private List<EnumItem> m_Choices;
        private DisplayManager m_Manager;
        /// <summary>
        /// Null until Refresh has run; until then Commit writes nothing.
        /// </summary>
        private DataItem m_Item;
        /// <summary>
        /// True while Refresh fills the editor, so the selection events it raises are not taken as
        /// user edits.
        /// </summary>
        private bool m_Updating;

        public ctrlVariableControl()
        {
            Controls.Add(m_Caption);
            DropDownStyle = ComboBoxStyle.DropDownList;
            LabelTextAlign = ContentAlignment.MiddleLeft;
        }

        public string VariableName { get; set; }

        public string LabelVariableName { get; set; }

        public string HelpAnchor { get; set; }

        public string WriteVariableName { get; set; }

        public string ValidationVariableName { get; set; }

        public bool ShowToBeWrittenState { get; set; }

        public enumStatusVisibilty StatusVisible { get; set; }

        public enumDataset Dataset { get; set; }

        public ComboBoxStyle DropDownStyle { get; set; }

        public ContentAlignment LabelTextAlign { get; set; }

        public int LabelWidth
        {
            get { return m_Caption.Width; }
            set { m_Caption.Width = value; }
        }

        public EnumBaseLabelType LabelType { get; set; }

        public Color LabelBackColor { get; set; }

        public enumSDKShowEnumItems ShowEnumItems { get; set; }

        public enumVariableControlType VariableControlType { get; set; }

        public enumWriteValueMode WriteValueMode { get; set; }

        public int MaxLength { get; set; }

        public bool UnitsVisible { get; set; }

        public string UnitsValue { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            m_Manager = manager;
            m_Caption.Text = manager.GetLabel(LabelVariableName ?? VariableName, Text);
            m_Caption.TextAlign = LabelTextAlign;
            if (!LabelBackColor.IsEmpty)
            {
                m_Caption.BackColor = LabelBackColor;
            }
            if (LabelType == EnumBaseLabelType.LabelUp)
            {
                m_Caption.Dock = DockStyle.Top;
            }
            // The choices must be loaded before CreateEditor, whose default case checks their
            // count.
            m_Choices = manager.GetChoices(VariableName ?? "");
            m_Editor = CreateEditor();
            m_Editor.Dock = DockStyle.Fill;
            Controls.Add(m_Unit);
            Controls.Add(m_Editor);
            // Brought to front so it is docked last; the Fill editor then takes only the space the
            // caption and unit leave.
            m_Editor.BringToFront();
            manager.Bind(this, VariableName, Dataset, Refresh);
        }

        private Control CreateEditor()
        {
            switch (VariableControlType)
            {
                case enumVariableControlType.Text:
                    return new Label { TextAlign = ContentAlignment.MiddleLeft };
                case enumVariableControlType.HyperlinkLabel:
                    LinkLabel link = new LinkLabel { TextAlign = ContentAlignment.MiddleLeft };
                    link.LinkClicked += (s, e) => System.Diagnostics.Process.Start(link.Text.Contains("://") ? link.Text : "http://" + link.Text);
                    return link;
                case enumVariableControlType.eEditBox:
                    TextBox box = new TextBox();
                    // Zero or a negative MaxLength keeps the TextBox's own limit.
                    if (MaxLength > 0)
                    {
                        box.MaxLength = MaxLength;
                    }
                    EventHandler commit = (s, e) =>
                    {
                        // Leaving the box or pressing Enter commits only when the text differs
                        // from the formatted stored value, so focus changes alone write nothing.
                        if (m_Item != null && box.Text != m_Manager.Format(m_Item, Dataset))
                        {
                            Commit(box.Text);
                        }
                    };
                    box.Leave += commit;
                    box.KeyDown += (s, e) =>
                    {
                        if (e.KeyCode == Keys.Enter)
                        {
                            commit(s, e);
                        }
                    };
                    return box;
                default:
                    // A device variable without choices is edited as a number.
                    DataItem item = m_Manager.Bo.GetDataItem(VariableName ?? "");
                    // Any other control type with no choices for a device variable falls through
                    // to the edit box; otherwise it gets a list.
                    if (m_Choices.Count == 0 && item != null && item.IsDeviceVariable)
                    {
                        goto case enumVariableControlType.eEditBox;
                    }
                    ComboBox list = new ComboBox { DropDownStyle = DropDownStyle };
                    list.SelectedIndexChanged += (s, e) =>
                    {
                        if (list.SelectedItem != null)
                        {
                            // The list commits the Id of the chosen EnumItem, not its text.
                            Commit(((EnumItem)list.SelectedItem).Id);
                        }
                    };
                    return list;
            }
        }

        private void Refresh(DataItem item)
        {
            m_Item = item;
            if (item == null)
            {
                // A null item leaves the editor as it was.
                return;
            }
            Visible = item.IsVisible;
            m_Unit.Text = UnitsVisible ? item.Unit : "";
            m_Updating = true;
            // Only the list and the edit box follow IsEditable; the Label and LinkLabel stay as
            // they are.
            ComboBox list = m_Editor as ComboBox;
            if (list != null)
            {
                list.Enabled = m_Manager.IsEditable(item);
                object value = item.GetValue((CWBaseDefinitions.DATASET)Dataset);
                // When no choice has the value's Id, an extra entry is made from the value as an
                // int and its formatted text. For example, value 7 among choices 1 and 2 is shown
                // as a third entry.
                EnumItem shown = m_Choices.Find(c => c.Id.Equals(value)) ?? new EnumItem(ToolFunctions.ToInt(value), item.FormatValue(value));
                // Clearing and refilling the list raises SelectedIndexChanged; m_Updating keeps
                // that from reaching Commit.
                list.Items.Clear();
                list.Items.AddRange(m_Choices.ToArray());
                if (!m_Choices.Contains(shown))
                {
                    list.Items.Add(shown);
                }
                list.SelectedItem = shown;
            }
            else
            {
                if (m_Editor is TextBox)
                {
                    m_Editor.Enabled = m_Manager.IsEditable(item);
                }
                m_Editor.Text = m_Manager.Format(item, Dataset);
            }
            m_Updating = false;
        }

        private void Commit(object value)
        {
            if (m_Updating || m_Item == null)
            {
                return;
            }
            // The item's id goes to WriteVariableName in the offline data set only when the main
            // write succeeded.
            if (m_Manager.Write(Dataset, VariableName, value) && !string.IsNullOrEmpty(WriteVariableName))
            {
                m_Manager.Write(enumDataset.Offline, WriteVariableName, m_Item.Id);
            }
            // Redraws from the stored value. After a failed write, the editor shows the stored
            // value again instead of the rejected input.
            Refresh(m_Item);
        }
    }
}
