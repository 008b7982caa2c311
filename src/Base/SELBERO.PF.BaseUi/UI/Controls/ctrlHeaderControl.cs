using System.Drawing;
using System.Windows.Forms;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Classes;

namespace SELBERO.PF.BaseUi.UI.Controls
{
    /// <summary>
    /// The header of a container: the device family text (the label of VariableDeviceFamily) and
    /// the device name (the value of VariableDeviceName).
    /// </summary>
    public class ctrlHeaderControl : UserControl, IBoundControl
    {
        private Label m_Text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public ctrlHeaderControl()
        {
            Controls.Add(m_Text);
        }

        public string VariableDeviceFamily { get; set; }

        public string VariableDeviceName { get; set; }

        public bool ShowBorder
        {
            get { return m_Text.BorderStyle != BorderStyle.None; }
            set { m_Text.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        void IBoundControl.Connect(DisplayManager manager)
        {
            manager.Bind(this, VariableDeviceName, enumDataset.Offline, item =>
                m_Text.Text = manager.GetLabel(VariableDeviceFamily, "") + "  " + (item == null ? "" : manager.Format(item, enumDataset.Offline)));
        }
    }
}
