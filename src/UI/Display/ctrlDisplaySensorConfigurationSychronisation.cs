/*
 * Builds the panel for the synchronisation sensor configuration menu, with one variable control
 * for the synchronisation mode and a help button. The constructor passes the menu's VAR name to
 * the base class and lays out both controls through InitializeComponent. It then binds them to VAR
 * names and attaches the inherited help click handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using SELBERO.PF.BaseUi.UI.Display;
using System.ComponentModel;
using SELBERO.PF.UDCGS.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;

namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplaySensorConfigurationSychronisation : ctrlBaseDisplayControl
    {
        /// <summary>
        /// This method will Initialize the componant
        /// </summary>
        public ctrlDisplaySensorConfigurationSychronisation()
            : base(SELBERO.PF.UDCGS.Dtm.VAR.MenuSensorConfigurationSynchronization.ToString())
        {
            InitializeComponent();

            // Set help context
            HelpContextId = @"html\SensorConfigurationSynchronisation.html";

            btHelp.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonContextHelp.ToString();
            btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // Must be set after InitializeComponent, since the control object only exists once
            // that call has run; unlike the local-controls panel, this control uses the LAE
            // control type rather than a combo box.
            ctrlVarSynchronizationMode.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarSynchronizationMode.ToString();
        }

        /// <summary>
        /// This method is to dispose resources
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose runs even when components is null.
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// This method will Initialize the componant
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorConfigurationSychronisation));
            this.ctrlVarSynchronizationMode = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.SuspendLayout();
            // 
            // ctrlVarSynchronizationMode
            // 
            this.ctrlVarSynchronizationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarSynchronizationMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarSynchronizationMode.Location = new System.Drawing.Point(0, 9);
            this.ctrlVarSynchronizationMode.Name = "ctrlVarSynchronizationMode";
            this.ctrlVarSynchronizationMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ByText;
            this.ctrlVarSynchronizationMode.ShowToBeWrittenState = false;
            this.ctrlVarSynchronizationMode.Size = new System.Drawing.Size(459, 26);
            this.ctrlVarSynchronizationMode.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LeftBar;
            this.ctrlVarSynchronizationMode.TabIndex = 0;
            this.ctrlVarSynchronizationMode.Text = "#SynchronizationMode#";
            this.ctrlVarSynchronizationMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.LAE;
            this.ctrlVarSynchronizationMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Classic;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp.Location = new System.Drawing.Point(465, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 155;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplaySensorConfigurationSychronisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarSynchronizationMode);
            this.Controls.Add(this.btHelp);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorConfigurationSychronisation";
            this.Size = new System.Drawing.Size(498, 55);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.ctrlVarSynchronizationMode, 0);
            this.ResumeLayout(false);

        }
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarSynchronizationMode;
    }
}
