using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CWBaseDefinitions;
using SELBERO.BaseUI.Classes;
using SELBERO.DTM.DataItems;
using SELBERO.DTM.General;

namespace SELBERO.BaseUI.GenericControl
{
    /// <summary>
    /// A button showing the label of VariableName (as tool tip when it has an image). A click runs
    /// the Click handlers, then fires the item (its OnUIItemChanged) unless UseHandling is false.
    /// It follows the item's visibility and read-only state, unless OnlyLabelObserver is set.
    /// </summary>
    public class BaseButton : Button, IBoundControl
    {
        private DisplayManager m_Manager;

        public BaseButton()
        {
            UseHandling = true;
        }

        public string VariableName { get; set; }

        public string HelpContextId { get; set; }

        public string HelpAnchor { get; set; }

        public enumLabelUsage LabelUsage { get; set; }

        public Color ReadOnlyColor { get; set; }

        public Color ValueColor { get; set; }

        public bool OnlyLabelObserver { get; set; }

        public bool UseHandling { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            m_Manager = manager;
            manager.ShowLabel(this, Image, manager.GetLabel(VariableName, Text));
            if (!OnlyLabelObserver)
            {
                manager.Bind(this, VariableName, enumDataset.Offline, item =>
                {
                    if (item != null)
                    {
                        Visible = item.IsVisible;
                        Enabled = manager.IsUsable(item);
                    }
                });
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (UseHandling)
            {
                WriteValue();
            }
        }

        /// <summary>
        /// Fires the item as a click does.
        /// </summary>
        public void WriteValue()
        {
            if (m_Manager != null)
            {
                m_Manager.Fire(VariableName);
            }
        }
    }

    /// <summary>
    /// A label showing the label text of VariableName or, for the value types of LabelType, the
    /// value of its item in Dataset (the text of its choice, if any), following its visibility.
    /// Without a Dataset it shows the device's value while connected and the DTM's offline.
    /// </summary>
    public class BaseLabel : Label, IBoundControl
    {
        public string VariableName { get; set; }

        public enumDataset Dataset { get; set; }

        public EnumBaseLabelType LabelType { get; set; }

        public enumWriteValueMode WriteValueMode { get; set; }

        public bool UseHandling { get; set; }

        public bool UseValidity { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            Text = manager.GetLabel(VariableName, Text);
            if (LabelType < EnumBaseLabelType.Value)
            {
                return;
            }
            Action<DataItem> refresh = item =>
            {
                if (item != null)
                {
                    Visible = item.IsVisible;
                    Text = manager.Format(item, Dataset == enumDataset.Offline && manager.Bo.IsCommunicationSet ? enumDataset.Online : Dataset);
                }
            };
            manager.Bind(this, VariableName, Dataset, refresh);
            if (Dataset == enumDataset.Offline)
            {
                manager.Bind(this, VariableName, enumDataset.Online, refresh);
            }
        }
    }

    /// <summary>
    /// An edit box of an item's offline value; leaving it or Enter writes a changed text.
    /// </summary>
    public class BaseTextBox : TextBox, IBoundControl
    {
        private DisplayManager m_Manager;
        private DataItem m_Item;

        public string VariableName { get; set; }

        public string HelpContextId { get; set; }

        public string HelpAnchor { get; set; }

        public bool ShowToBeWrittenState { get; set; }

        public string ValidationVariableName { get; set; }

        public enumWriteValueMode WriteValueMode { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            m_Manager = manager;
            manager.Bind(this, VariableName, enumDataset.Offline, item =>
            {
                m_Item = item;
                if (item != null)
                {
                    Visible = item.IsVisible;
                    ReadOnly = !manager.IsEditable(item);
                    Text = manager.Format(item, enumDataset.Offline);
                }
            });
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Commit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                Commit();
            }
        }

        private void Commit()
        {
            if (m_Item == null || ReadOnly || Text == m_Manager.Format(m_Item, enumDataset.Offline))
            {
                return;
            }
            m_Manager.Write(enumDataset.Offline, VariableName, Text);
            Text = m_Manager.Format(m_Item, enumDataset.Offline);
        }
    }

    /// <summary>
    /// A check box checked while its item's offline value is not 0; checking writes 1, unchecking 0.
    /// </summary>
    public class BaseCheckBox : CheckBox, IBoundControl
    {
        private DisplayManager m_Manager;
        private bool m_Updating;

        public string VariableName { get; set; }

        public Color CheckedBackColor { get; set; }

        public Color UncheckedBackColor { get; set; }

        public enumLabelUsage LabelUsage { get; set; }

        public bool ShowToBeWrittenState { get; set; }

        public enumWriteValueMode WriteValueMode { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            m_Manager = manager;
            manager.ShowLabel(this, Image, manager.GetLabel(VariableName, Text));
            manager.Bind(this, VariableName, enumDataset.Offline, item =>
            {
                if (item != null)
                {
                    Visible = item.IsVisible;
                    Enabled = manager.IsEditable(item);
                    m_Updating = true;
                    Checked = ToolFunctions.ToInt(item.GetValue(DATASET.DATASET0)) != 0;
                    m_Updating = false;
                }
            });
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (!m_Updating && m_Manager != null)
            {
                m_Manager.Write(enumDataset.Offline, VariableName, Checked ? 1 : 0);
            }
        }
    }

    /// <summary>
    /// A progress bar showing its item's offline value, kept within Minimum and Maximum, while the
    /// item is visible.
    /// </summary>
    public class BaseProgressBar : ProgressBar, IBoundControl
    {
        public string VariableName { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            manager.Bind(this, VariableName, enumDataset.Offline, item =>
            {
                if (item != null)
                {
                    Visible = item.IsVisible;
                    Value = Math.Max(Minimum, Math.Min(Maximum, ToolFunctions.ToInt(item.GetValue(DATASET.DATASET0))));
                }
            });
        }
    }

    /// <summary>
    /// A picture box showing the image file its item names; with UseValidity it hides while there
    /// is none.
    /// </summary>
    public class BasePictureBox : PictureBox, IBoundControl
    {
        public enumLabelUsage LabelUsage { get; set; }

        public bool UseValidity { get; set; }

        public string VariableName { get; set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            manager.Bind(this, VariableName, enumDataset.Offline, item =>
            {
                if (item == null)
                {
                    return;
                }
                string path = Convert.ToString(item.GetValue(DATASET.DATASET0));
                Image = File.Exists(path) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(path))) : null;
                if (UseValidity)
                {
                    Visible = Image != null;
                }
            });
        }
    }
}
