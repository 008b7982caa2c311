/*
 * A lamp control bound through the DisplayManager. Connect registers a callback that converts its
 * item's value with ToInt and stores it in Value. The Value setter invalidates the control, so
 * OnPaint redraws the lamp green when the value is not 0 and grey otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Classes;
using SELBERO.DTM.General;

namespace SELBERO.PF.BaseUi.UI.Controls
{
    /// <summary>
    /// A lamp lit while Value, the value of its item in Dataset, is not 0.
    /// </summary>
    public class ctrlLED : UserControl, IBoundControl
    {
        private int m_Value;

        public string VariableName { get; set; }

        public enumDataset Dataset { get; set; }

        public bool Rectangular { get; set; }

        public bool ShowBorder { get; set; }

        public int Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                // Invalidate requests a repaint, so the lamp follows each new value.
                Invalidate();
            }
        }

        void IBoundControl.Connect(DisplayManager manager)
        {
            manager.Bind(this, VariableName, Dataset, item =>
            {
                // A null item leaves the last value, and so the lamp, unchanged.
                if (item != null)
                {
                    // The cast maps enumDataset to DATASET by numeric value. ToInt gives 0 for
                    // text that is not a number, which turns the lamp off.
                    Value = ToolFunctions.ToInt(item.GetValue((CWBaseDefinitions.DATASET)Dataset));
                }
            });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The lamp is inset by 2 pixels and shrunk by 5 so the border pen stays inside the
            // control: a 20 by 20 control gets a lamp from 2 to 17.
            Rectangle lamp = new Rectangle(2, 2, Width - 5, Height - 5);
            using (Brush brush = new SolidBrush(Value != 0 ? Color.LimeGreen : Color.Gainsboro))
            {
                if (Rectangular)
                {
                    e.Graphics.FillRectangle(brush, lamp);
                }
                else
                {
                    e.Graphics.FillEllipse(brush, lamp);
                }
            }
            if (ShowBorder)
            {
                e.Graphics.DrawRectangle(Pens.Gray, lamp);
            }
        }
    }
}
