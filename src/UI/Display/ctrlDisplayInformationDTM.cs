/*
 * The constructor names the page after VAR.MenuInformationDTM and binds the three text rows and
 * the help button to variables by VAR member names. It also wires the button's Click to
 * btHelp_Click, with HelpContextId pointing at the InformationDtm topic.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.UI.Display;
using SELBERO.PF.UDCGS.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;

namespace SELBERO.PF.UDCGS.UI.Display
{
    /// <summary>
    /// The DTM information page: the DTM's description, version and build date, read-only.
    /// </summary>
    [ComVisible(false)]
    public class ctrlDisplayInformationDTM : ctrlBaseDisplayControl
    {
        #region Fields
        private System.ComponentModel.Container components = null;
        private BaseButton btHelp;
        private ctrlDTMVariableControl ctrlVarDtmInformation;
        private ctrlDTMVariableControl ctrlVarDtmVersion;
        private ctrlDTMVariableControl ctrlVarDtmBuildDate;
        #endregion

        public ctrlDisplayInformationDTM()
            : base(VAR.MenuInformationDTM.ToString())
        {
            // This must run first, because the lines below set properties on the controls it
            // creates.
            InitializeComponent();

            HelpContextId = @"html\InformationDtm.html";

            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new EventHandler(btHelp_Click);
            ctrlVarDtmInformation.VariableName = VAR.VarDtmInformation.ToString();
            ctrlVarDtmVersion.VariableName = VAR.VarDtmVersion.ToString();
            ctrlVarDtmBuildDate.VariableName = VAR.VarDtmBuildDate.ToString();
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
        /// The three rows sit 32 pixels apart (y 4, 36, 68), use the Offline dataset and hide their
        /// status. The help button is anchored top-right at x 420, just past the 420-pixel-wide
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplayInformationDTM));
            this.ctrlVarDtmInformation = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.ctrlVarDtmVersion = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.ctrlVarDtmBuildDate = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.SuspendLayout();
            // 
            // ctrlVarDtmInformation
            // 
            this.ctrlVarDtmInformation.Dataset = SELBERO.BaseUI.enumDataset.Offline;
            this.ctrlVarDtmInformation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDtmInformation.LabelWidth = 230;
            this.ctrlVarDtmInformation.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarDtmInformation.Name = "ctrlVarDtmInformation";
            this.ctrlVarDtmInformation.Size = new System.Drawing.Size(420, 26);
            this.ctrlVarDtmInformation.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarDtmInformation.TabIndex = 0;
            this.ctrlVarDtmInformation.TabStop = false;
            this.ctrlVarDtmInformation.Text = "#DtmInformation#";
            this.ctrlVarDtmInformation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            // 
            // ctrlVarDtmVersion
            // 
            this.ctrlVarDtmVersion.Dataset = SELBERO.BaseUI.enumDataset.Offline;
            this.ctrlVarDtmVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDtmVersion.LabelWidth = 230;
            this.ctrlVarDtmVersion.Location = new System.Drawing.Point(0, 36);
            this.ctrlVarDtmVersion.Name = "ctrlVarDtmVersion";
            this.ctrlVarDtmVersion.Size = new System.Drawing.Size(420, 26);
            this.ctrlVarDtmVersion.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarDtmVersion.TabIndex = 1;
            this.ctrlVarDtmVersion.TabStop = false;
            this.ctrlVarDtmVersion.Text = "#DtmVersion#";
            this.ctrlVarDtmVersion.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            // 
            // ctrlVarDtmBuildDate
            // 
            this.ctrlVarDtmBuildDate.Dataset = SELBERO.BaseUI.enumDataset.Offline;
            this.ctrlVarDtmBuildDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDtmBuildDate.LabelWidth = 230;
            this.ctrlVarDtmBuildDate.Location = new System.Drawing.Point(0, 68);
            this.ctrlVarDtmBuildDate.Name = "ctrlVarDtmBuildDate";
            this.ctrlVarDtmBuildDate.Size = new System.Drawing.Size(420, 26);
            this.ctrlVarDtmBuildDate.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarDtmBuildDate.TabIndex = 2;
            this.ctrlVarDtmBuildDate.TabStop = false;
            this.ctrlVarDtmBuildDate.Text = "#DtmBuildDate#";
            this.ctrlVarDtmBuildDate.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp.Location = new System.Drawing.Point(420, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 155;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayInformationDTM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.ctrlVarDtmBuildDate);
            this.Controls.Add(this.ctrlVarDtmVersion);
            this.Controls.Add(this.ctrlVarDtmInformation);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayInformationDTM";
            this.Size = new System.Drawing.Size(456, 100);
            this.ResumeLayout(false);

        }
        #endregion // Designer
    }
}
