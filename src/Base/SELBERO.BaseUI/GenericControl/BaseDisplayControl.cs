using System;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.BaseUI.Classes;

namespace SELBERO.BaseUI.GenericControl
{
    /// <summary>
    /// A page of a container, named by its menu id. Connected by the container, it connects its
    /// bound controls, then calls OnInitialised, where the page registers its items, and passes on
    /// the communication state. It gives the page its help, writes and registrations.
    /// </summary>
    public class BaseDisplayControl : UserControl, IBoundControl
    {
        public BaseDisplayControl(string menuName, bool menuPage)
        {
            MenuName = menuName;
            ShowBorder = true;
        }

        public string MenuName { get; private set; }

        public string HelpContextId { get; set; }

        public bool ShowBorder { get; set; }

        public Color BorderColor { get; set; }

        protected DisplayManager DisplayManager { get; private set; }

        void IBoundControl.Connect(DisplayManager manager)
        {
            DisplayManager = manager;
            manager.Displays.Add(this);
            manager.ConnectAll(this);
            manager.OnCommunication(ConnectionStatusChanged);
            OnInitialised();
            OnConnectionStatusChange(manager.Bo.IsCommunicationSet);
        }

        private void ConnectionStatusChanged(bool connected)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(ConnectionStatusChanged), connected);
            }
            else
            {
                OnConnectionStatusChange(connected);
            }
        }

        /// <summary>
        /// The page is connected; it registers its items here.
        /// </summary>
        protected virtual void OnInitialised()
        {
        }

        /// <summary>
        /// Asked before the page is hidden or closed; false keeps it.
        /// </summary>
        public virtual bool PrepareSetInvisible()
        {
            return true;
        }

        protected virtual void OnConnectionStatusChange(bool connected)
        {
        }

        /// <summary>
        /// Follows the value of an item; scope is not used.
        /// </summary>
        protected void AddUIDataItem(enumDataset dataset, string variableName, string scope, General.Action<UIDataItem, enumVarAttribute> callback)
        {
            DisplayManager.AddUIDataItem(dataset, variableName, callback, enumVarAttribute.Value);
        }

        protected void WriteVariable(enumDataset dataset, string variableName, string value)
        {
            DisplayManager.Write(dataset, variableName, value);
        }

        protected void WriteVariable(enumDataset dataset, string menuName, string variableName, string value)
        {
            DisplayManager.Write(dataset, variableName, value);
        }

        public void ShowHelp()
        {
            ShowHelp(HelpContextId);
        }

        protected void ShowHelp(string contextId)
        {
            if (DisplayManager != null)
            {
                DisplayManager.ShowHelp(contextId);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowBorder && !BorderColor.IsEmpty)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
