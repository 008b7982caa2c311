/*
 * A COM-visible container that shows a header strip above an information display panel. COM
 * registration and unregistration are handed to the shared FDTGuiContainerControl helpers. The
 * constructor first builds the child controls, then sets the background, the write menu, the
 * help-file variable and the header's variable names from VAR member names. OnLoad makes both
 * children visible once the base load has run.
 */
using System;
using System.Drawing;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.BaseUi.UI.Controls;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Container;
using SELBERO.PF.UDCGS.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Container
{
    [Guid("586FD79A-3957-4D43-80D6-052EAEE6E2D5"),
    ComVisible(true),
    ProgId("PFDDE3377UDCDtm.AboutControl")]
    public class ctrlAbout : FDTBaseContainerControl
    {

        #region Fields
        private ctrlHeaderControl ctrlHeaderControl;
        private ctrlDisplayInformationDTM ctrlDisplayAbout;
        private System.ComponentModel.Container components;
        #endregion

        #region ComRegister
        /// <summary>
        /// COM calls this when the assembly is registered, passing this type on to the shared GUI
        /// registration helper.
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

        public ctrlAbout()
        {
            // This has to come first, because the lines below set properties on ctrlHeaderControl,
            // which is null until this call creates it.
            InitializeComponent();

            BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;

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
        /// The fill display is added before the top-docked header. This lets the header take the
        /// top 30 pixels first, which leaves 456x342 of the 456x372 control for the display.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlHeaderControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl();
            this.ctrlDisplayAbout = new SELBERO.PF.UDCGS.UI.Display.ctrlDisplayInformationDTM();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(456, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // ctrlDisplayAbout
            // 
            this.ctrlDisplayAbout.AutoScroll = true;
            this.ctrlDisplayAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayAbout.HelpContextId = "html\\InformationDtm.html";
            this.ctrlDisplayAbout.Location = new System.Drawing.Point(0, 30);
            this.ctrlDisplayAbout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayAbout.Name = "ctrlDisplayAbout";
            this.ctrlDisplayAbout.ShowBorder = false;
            this.ctrlDisplayAbout.Size = new System.Drawing.Size(456, 342);
            this.ctrlDisplayAbout.SupportDifferentStateIcon = true;
            this.ctrlDisplayAbout.TabIndex = 3;
            this.ctrlDisplayAbout.TabStop = false;
            // 
            // ctrlAbout
            // 
            this.Controls.Add(this.ctrlDisplayAbout);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(456, 372);
            this.ResumeLayout(false);

        }
        #endregion // Designer

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);


            // Set all UserControls visible
            ctrlHeaderControl.Visible = true;
            ctrlDisplayAbout.Visible = true;
        }
    }
}
