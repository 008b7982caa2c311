/*
 * Hosts the up/download display under a header bar as a COM-visible FDT container control. The
 * constructor binds the write menu, help file and header fields to variables named by VAR members.
 * The static COM hooks hand registration and unregistration to FDTGuiContainerControl.
 */
using System;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.BaseUi.UI.Controls;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Container;
using SELBERO.PF.UDCGS.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Container
{
    /// <summary>
    /// The connection function (500): asks whether to upload or download when the DTM's and the
    /// device's parameters differ. Its page writes the answer and closes it.
    /// </summary>
    [Guid(DtmConsts.CGUI_CLASSID_CONNECTUPDOWNLOAD),
    ComVisible(true),
    ProgId("PFDDE3377UDCDtm.ConnectUpDownControl")]
    public class ConnectUpDownControl : FDTBaseContainerControl
    {

        #region Fields
        private ctrlHeaderControl ctrlHeaderControl;
        private ctrlDisplayUpDownload ctrlDisplayUpDownload;
        private System.ComponentModel.Container components;
        #endregion

        #region ComRegister
        /// <summary>
        /// COM registration (regasm) calls this with the class type, and ComUnregister is its
        /// counterpart on unregistration.
        /// </summary>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            FDTGuiContainerControl.ComRegisterGui(t);
        }

        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            FDTGuiContainerControl.ComUnregisterGui(t);
        }
        #endregion // ComRegister

        public ConnectUpDownControl()
        {
            InitializeComponent();

            BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;

            // Enum ToString yields the member's name, so renaming a VAR member changes which
            // variable is bound.
            SetWriteMenu(VAR.ControlParameter.ToString());
            VariableHelpfile = VAR.VarHelpFile.ToString();

            ctrlHeaderControl.VariableDeviceFamily = VAR.LabelDeviceFamily.ToString();
            ctrlHeaderControl.VariableDeviceName = VAR.VarDeviceName.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// The display is added before the header, and WinForms docks in reverse order of adding,
        /// so the header takes the top 30 pixels and the display fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlHeaderControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl();
            this.ctrlDisplayUpDownload = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplayUpDownload();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(611, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // ctrlDisplayUpDownload
            // 
            this.ctrlDisplayUpDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayUpDownload.Location = new System.Drawing.Point(0, 30);
            this.ctrlDisplayUpDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayUpDownload.Name = "ctrlDisplayUpDownload";
            this.ctrlDisplayUpDownload.ShowBorder = false;
            this.ctrlDisplayUpDownload.Size = new System.Drawing.Size(611, 93);
            this.ctrlDisplayUpDownload.TabIndex = 1;
            // 
            // ConnectUpDownControl
            // 
            this.Controls.Add(this.ctrlDisplayUpDownload);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ConnectUpDownControl";
            this.Size = new System.Drawing.Size(611, 123);
            this.ResumeLayout(false);

        }
        #endregion // Designer
    }
}
