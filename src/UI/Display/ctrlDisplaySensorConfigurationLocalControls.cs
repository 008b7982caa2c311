/*
 * Builds the panel for the local-controls sensor configuration menu, with a status label, two
 * combo-box variable controls and a help button. The constructor passes the menu's VAR name to the
 * base class and calls InitializeComponent to create and place the controls. It then binds each
 * control to a VAR name and attaches the help button's click handler.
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
    public class ctrlDisplaySensorConfigurationLocalControls : ctrlBaseDisplayControl
        {
        /// <summary>
        /// This method will Initialize the componant
        /// </summary>
        public ctrlDisplaySensorConfigurationLocalControls()
            : base(SELBERO.PF.UDCGS.Dtm.VAR.MenuSensorConfigurationLocalControls.ToString())
            {
            // Must run first because it creates the child controls; the VariableName assignments
            // below would hit null fields if moved above it.
            InitializeComponent();

            // Set help context
            HelpContextId = @"html\SensorConfigurationLocalControls.html";

            btHelp.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonContextHelp.ToString();
            // btHelp_Click is not declared in this class, so it is inherited from the base display
            // control.
            btHelp.Click += new System.EventHandler(this.btHelp_Click);

            lblLocalControlStatus.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.LabelLocalControlStatus.ToString();
            ctrlVarProgrammingButton1.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarInputParameterSelect1.ToString();
            ctrlVarProgrammingButton2.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarInputParameterSelect2.ToString();
            ctrlVarProgrammingButton2.HelpAnchor = SELBERO.PF.UDCGS.Dtm.VAR.VarInputParameterSelect1.ToString();
            }

        /// <summary>
        /// This method is to dispose resources
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected override void Dispose(bool disposing)
            {
            // The base Dispose runs whether or not components is null.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// This method will Initialize the componant
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorConfigurationLocalControls));
            this.lblLocalControlStatus = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.ctrlVarProgrammingButton2 = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.ctrlVarProgrammingButton1 = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.SuspendLayout();
            // 
            // lblLocalControlStatus
            // 
            this.lblLocalControlStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocalControlStatus.Location = new System.Drawing.Point(31, 9);
            this.lblLocalControlStatus.Name = "lblLocalControlStatus";
            this.lblLocalControlStatus.Size = new System.Drawing.Size(314, 24);
            this.lblLocalControlStatus.TabIndex = 141;
            this.lblLocalControlStatus.Text = "#LocalControlStatus#";
            this.lblLocalControlStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLocalControlStatus.UseMnemonic = false;
            this.lblLocalControlStatus.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Classic;
            // 
            // ctrlVarProgrammingButton2
            // 
            this.ctrlVarProgrammingButton2.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.ctrlVarProgrammingButton2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarProgrammingButton2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarProgrammingButton2.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarProgrammingButton2.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.LabelUp;
            this.ctrlVarProgrammingButton2.Location = new System.Drawing.Point(3, 63);
            this.ctrlVarProgrammingButton2.Name = "ctrlVarProgrammingButton2";
            this.ctrlVarProgrammingButton2.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ByText;
            this.ctrlVarProgrammingButton2.ShowToBeWrittenState = false;
            this.ctrlVarProgrammingButton2.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarProgrammingButton2.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LeftBar;
            this.ctrlVarProgrammingButton2.TabIndex = 142;
            this.ctrlVarProgrammingButton2.TabStop = false;
            this.ctrlVarProgrammingButton2.Text = "#ProgrammingButton2#";
            this.ctrlVarProgrammingButton2.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarProgrammingButton2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Classic;
            // 
            // ctrlVarProgrammingButton1
            // 
            this.ctrlVarProgrammingButton1.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.ctrlVarProgrammingButton1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarProgrammingButton1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarProgrammingButton1.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarProgrammingButton1.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.LabelUp;
            this.ctrlVarProgrammingButton1.Location = new System.Drawing.Point(3, 37);
            this.ctrlVarProgrammingButton1.Name = "ctrlVarProgrammingButton1";
            this.ctrlVarProgrammingButton1.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ByText;
            this.ctrlVarProgrammingButton1.ShowToBeWrittenState = false;
            this.ctrlVarProgrammingButton1.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarProgrammingButton1.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LeftBar;
            this.ctrlVarProgrammingButton1.TabIndex = 143;
            this.ctrlVarProgrammingButton1.TabStop = false;
            this.ctrlVarProgrammingButton1.Text = "#ProgrammingButton1#";
            this.ctrlVarProgrammingButton1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarProgrammingButton1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Classic;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp.Location = new System.Drawing.Point(390, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 147;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplaySensorConfigurationLocalControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarProgrammingButton1);
            this.Controls.Add(this.ctrlVarProgrammingButton2);
            this.Controls.Add(this.lblLocalControlStatus);
            this.Controls.Add(this.btHelp);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorConfigurationLocalControls";
            this.Size = new System.Drawing.Size(424, 96);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.lblLocalControlStatus, 0);
            this.Controls.SetChildIndex(this.ctrlVarProgrammingButton2, 0);
            this.Controls.SetChildIndex(this.ctrlVarProgrammingButton1, 0);
            this.ResumeLayout(false);

        }

        private SELBERO.BaseUI.GenericControl.BaseLabel lblLocalControlStatus;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarProgrammingButton2;
        /// <summary>
        /// Both combo controls sit 26 pixels apart (y 37 and y 63) under the status label.
        /// </summary>
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarProgrammingButton1;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;

        }
    }
