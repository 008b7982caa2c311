/*
 * Shows and edits a sensor's threshold settings: a parameter-set selector, an input-function
 * selector, upper and lower threshold boxes for four parameter sets, and a hysteresis selector,
 * each bound to a device variable through its VariableName. The constructor binds those names
 * after InitializeComponent has built the controls, and stores the four set labels in order. After
 * base initialisation, changes to the selected parameter set and the input function go to one
 * handler. That handler caches both values and bolds at most one set label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;

using SELBERO.BaseUI;
using SELBERO.BaseUI.General;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.GenericControl;

using SELBERO.PF.BaseUi.UI.Display;

using SELBERO.PF.UDCGS.UI.Display;
using SELBERO.PF.UDCGS.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;


namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]

    public class ctrlDisplaySensorConfigurationThreshold : ctrlBaseDisplayControl
    {
        /// <summary>
        /// Labels for sets 1 to 4 in that order, so list index j is the label for set j+1;
        /// UIDatatItem_Update bolds by this index.
        /// </summary>
        private List<BaseLabel> m_LblSetList;
        /// <summary>
        /// Stays -1 until the first update for the selected-set variable arrives; -1 leads to no
        /// label being bolded.
        /// </summary>
        private Int32 m_SelectedParameterSet = -1;
        /// <summary>
        /// Stays -1 until the first update for the input-function variable arrives; it only matters
        /// when the selected set is 5.
        /// </summary>
        private Int32 m_InputFunction = -1;

        private System.ComponentModel.Container components;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarSelectedParameterSet;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarInputFunction;
        private System.Windows.Forms.Panel panel1;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarOutputHysterese;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblThresholds;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblUpperThreshold;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblLowerThreshold;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblSet1;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblSet2;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblSet3;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblSet4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp2;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtUpperSet1;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtUpperSet2;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtUpperSet3;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtUpperSet4;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtLowerSet1;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtLowerSet2;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtLowerSet3;
        private SELBERO.BaseUI.GenericControl.BaseTextBox txtLowerSet4;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;

        /// <summary>
        /// Initialises a new instance of the <see cref="ctrlDisplaySensorConfigurationThreshold"/> class.
        /// </summary>
        public ctrlDisplaySensorConfigurationThreshold()
            : base(VAR.MenuSensorConfigurationThreshold.ToString())
        {

            // Must run first, because every following line sets properties on controls this call
            // creates.
            InitializeComponent();

            HelpContextId = @"html\SensorConfigurationThreshold.html";


            btHelp.VariableName = VAR.ButtonContextHelp.ToString();//also needed in Designer


            // Both help buttons share this handler; btHelp2 differs only by the HelpContextId set
            // just below.
            btHelp.Click += new EventHandler(btHelp_Click);  //also needed in Designer


            btHelp2.HelpContextId = @"html\SensorConfigurationThreshold2.html";

            btHelp2.VariableName = VAR.ButtonContextHelp.ToString();//also needed in Designer

            btHelp2.Click += new EventHandler(btHelp_Click);  //also needed in Designer


            ctrlVarSelectedParameterSet.VariableName = VAR.VarSelectedParameterSet.ToString();//also needed in Designer
            ctrlVarInputFunction.VariableName = VAR.VarInputFunction.ToString();//also needed in Designer

            lblThresholds.VariableName = VAR.LabelThresholds.ToString();//also needed in Designer
            lblUpperThreshold.VariableName = VAR.LabelUpperThreshold.ToString();//also needed in Designer
            lblLowerThreshold.VariableName = VAR.LabelLowerThreshold.ToString();//also needed in Designer
            lblSet1.VariableName = VAR.LabelParameterSet1.ToString();//also needed in Designer
            lblSet2.VariableName = VAR.LabelParameterSet2.ToString();//also needed in Designer
            lblSet3.VariableName = VAR.LabelParameterSet3.ToString();//also needed in Designer
            lblSet4.VariableName = VAR.LabelParameterSet4.ToString();//also needed in Designer

            txtUpperSet1.VariableName = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtUpperSet1.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtLowerSet1.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtLowerSet1.VariableName = VAR.VarParameterSet1LowerThreshold.ToString();//also needed in Designer

            txtUpperSet2.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtUpperSet2.VariableName = VAR.VarParameterSet2UpperThreshold.ToString();//also needed in Designer
            txtLowerSet2.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtLowerSet2.VariableName = VAR.VarParameterSet2LowerThreshold.ToString();//also needed in Designer

            txtUpperSet3.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtUpperSet3.VariableName = VAR.VarParameterSet3UpperThreshold.ToString();//also needed in Designer
            txtLowerSet3.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtLowerSet3.VariableName = VAR.VarParameterSet3LowerThreshold.ToString();//also needed in Designer

            txtUpperSet4.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtUpperSet4.VariableName = VAR.VarParameterSet4UpperThreshold.ToString();//also needed in Designer
            txtLowerSet4.HelpAnchor = VAR.VarParameterSet1UpperThreshold.ToString();//also needed in Designer
            txtLowerSet4.VariableName = VAR.VarParameterSet4LowerThreshold.ToString();//also needed in Designer

            ctrlVarOutputHysterese.VariableName = VAR.VarOutputHysterese.ToString();//also needed in Designer

            // The Add order fixes the index-to-set mapping that UIDatatItem_Update relies on.
            m_LblSetList = new List<BaseLabel>();
            m_LblSetList.Add(lblSet1);
            m_LblSetList.Add(lblSet2);
            m_LblSetList.Add(lblSet3);
            m_LblSetList.Add(lblSet4);

        }


        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose and only when it
            // exists; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places all child controls. Threshold boxes accept at most 3 characters, and
        /// tab order alternates upper and lower per set (set 1 is 2 and 3, set 4 is 8 and 9). Each
        /// SetChildIndex(…, 0) call moves that control to the front, so the last one listed ends up
        /// frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplaySensorConfigurationThreshold));
            this.ctrlVarSelectedParameterSet = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.ctrlVarInputFunction = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctrlVarOutputHysterese = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.lblThresholds = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblUpperThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblLowerThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblSet1 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblSet2 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblSet3 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblSet4 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btHelp2 = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.txtUpperSet1 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtUpperSet2 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtUpperSet3 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtUpperSet4 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtLowerSet1 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtLowerSet2 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtLowerSet3 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.txtLowerSet4 = new SELBERO.BaseUI.GenericControl.BaseTextBox();
            this.SuspendLayout();
            // 
            // ctrlVarSelectedParameterSet
            // 
            this.ctrlVarSelectedParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarSelectedParameterSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarSelectedParameterSet.LabelWidth = 220;
            this.ctrlVarSelectedParameterSet.Location = new System.Drawing.Point(0, 9);
            this.ctrlVarSelectedParameterSet.Name = "ctrlVarSelectedParameterSet";
            this.ctrlVarSelectedParameterSet.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Description;
            this.ctrlVarSelectedParameterSet.ShowToBeWrittenState = false;
            this.ctrlVarSelectedParameterSet.Size = new System.Drawing.Size(492, 26);
            this.ctrlVarSelectedParameterSet.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarSelectedParameterSet.TabIndex = 0;
            this.ctrlVarSelectedParameterSet.Text = "#SelectedParameterSet#";
            this.ctrlVarSelectedParameterSet.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarSelectedParameterSet.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // ctrlVarInputFunction
            // 
            this.ctrlVarInputFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarInputFunction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarInputFunction.LabelWidth = 220;
            this.ctrlVarInputFunction.Location = new System.Drawing.Point(0, 72);
            this.ctrlVarInputFunction.Name = "ctrlVarInputFunction";
            this.ctrlVarInputFunction.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Description;
            this.ctrlVarInputFunction.ShowToBeWrittenState = false;
            this.ctrlVarInputFunction.Size = new System.Drawing.Size(492, 26);
            this.ctrlVarInputFunction.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarInputFunction.TabIndex = 1;
            this.ctrlVarInputFunction.Text = "#InputFunction#";
            this.ctrlVarInputFunction.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarInputFunction.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp.Location = new System.Drawing.Point(525, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 152;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(0, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 2);
            this.panel1.TabIndex = 153;
            // 
            // ctrlVarOutputHysterese
            // 
            this.ctrlVarOutputHysterese.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutputHysterese.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOutputHysterese.LabelWidth = 220;
            this.ctrlVarOutputHysterese.Location = new System.Drawing.Point(0, 264);
            this.ctrlVarOutputHysterese.Name = "ctrlVarOutputHysterese";
            this.ctrlVarOutputHysterese.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Description;
            this.ctrlVarOutputHysterese.ShowToBeWrittenState = false;
            this.ctrlVarOutputHysterese.Size = new System.Drawing.Size(492, 26);
            this.ctrlVarOutputHysterese.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarOutputHysterese.TabIndex = 10;
            this.ctrlVarOutputHysterese.Text = "#ThresholdHysteresis#";
            this.ctrlVarOutputHysterese.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarOutputHysterese.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblThresholds
            // 
            this.lblThresholds.Location = new System.Drawing.Point(26, 119);
            this.lblThresholds.Name = "lblThresholds";
            this.lblThresholds.Size = new System.Drawing.Size(108, 24);
            this.lblThresholds.TabIndex = 155;
            this.lblThresholds.Text = "#Thresholds#";
            this.lblThresholds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThresholds.UseMnemonic = false;
            this.lblThresholds.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblUpperThreshold
            // 
            this.lblUpperThreshold.Location = new System.Drawing.Point(248, 118);
            this.lblUpperThreshold.Name = "lblUpperThreshold";
            this.lblUpperThreshold.Size = new System.Drawing.Size(135, 24);
            this.lblUpperThreshold.TabIndex = 156;
            this.lblUpperThreshold.Text = "#UpperThresholds#";
            this.lblUpperThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUpperThreshold.UseMnemonic = false;
            this.lblUpperThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblLowerThreshold
            // 
            this.lblLowerThreshold.Location = new System.Drawing.Point(411, 118);
            this.lblLowerThreshold.Name = "lblLowerThreshold";
            this.lblLowerThreshold.Size = new System.Drawing.Size(135, 24);
            this.lblLowerThreshold.TabIndex = 157;
            this.lblLowerThreshold.Text = "#LowerThresholds#";
            this.lblLowerThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLowerThreshold.UseMnemonic = false;
            this.lblLowerThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblSet1
            // 
            this.lblSet1.Location = new System.Drawing.Point(93, 151);
            this.lblSet1.Name = "lblSet1";
            this.lblSet1.Size = new System.Drawing.Size(108, 24);
            this.lblSet1.TabIndex = 158;
            this.lblSet1.Text = "#Set1#";
            this.lblSet1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSet1.UseMnemonic = false;
            this.lblSet1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblSet2
            // 
            this.lblSet2.Location = new System.Drawing.Point(93, 175);
            this.lblSet2.Name = "lblSet2";
            this.lblSet2.Size = new System.Drawing.Size(108, 24);
            this.lblSet2.TabIndex = 159;
            this.lblSet2.Text = "#Set2#";
            this.lblSet2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSet2.UseMnemonic = false;
            this.lblSet2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblSet3
            // 
            this.lblSet3.Location = new System.Drawing.Point(93, 199);
            this.lblSet3.Name = "lblSet3";
            this.lblSet3.Size = new System.Drawing.Size(108, 24);
            this.lblSet3.TabIndex = 160;
            this.lblSet3.Text = "#Set3#";
            this.lblSet3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSet3.UseMnemonic = false;
            this.lblSet3.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // lblSet4
            // 
            this.lblSet4.Location = new System.Drawing.Point(93, 223);
            this.lblSet4.Name = "lblSet4";
            this.lblSet4.Size = new System.Drawing.Size(108, 24);
            this.lblSet4.TabIndex = 161;
            this.lblSet4.Text = "#Set4_Teachin#";
            this.lblSet4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSet4.UseMnemonic = false;
            this.lblSet4.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(55, 163);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(30, 2);
            this.panel2.TabIndex = 154;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(55, 187);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(30, 2);
            this.panel3.TabIndex = 155;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(55, 212);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(30, 2);
            this.panel4.TabIndex = 162;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(55, 234);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(30, 2);
            this.panel5.TabIndex = 163;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Location = new System.Drawing.Point(55, 146);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(2, 90);
            this.panel6.TabIndex = 164;
            // 
            // btHelp2
            // 
            this.btHelp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp2.Image = ((System.Drawing.Image)(resources.GetObject("btHelp2.Image")));
            this.btHelp2.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp2.Location = new System.Drawing.Point(525, 65);
            this.btHelp2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp2.Name = "btHelp2";
            this.btHelp2.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp2.Size = new System.Drawing.Size(33, 33);
            this.btHelp2.TabIndex = 165;
            this.btHelp2.TabStop = false;
            this.btHelp2.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // txtUpperSet1
            // 
            this.txtUpperSet1.HelpContextId = null;
            this.txtUpperSet1.Location = new System.Drawing.Point(249, 153);
            this.txtUpperSet1.MaxLength = 3;
            this.txtUpperSet1.Name = "txtUpperSet1";
            this.txtUpperSet1.ShowToBeWrittenState = false;
            this.txtUpperSet1.Size = new System.Drawing.Size(63, 22);
            this.txtUpperSet1.TabIndex = 2;
            this.txtUpperSet1.ValidationVariableName = "VarValidateVariable";
            this.txtUpperSet1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtUpperSet2
            // 
            this.txtUpperSet2.HelpContextId = null;
            this.txtUpperSet2.Location = new System.Drawing.Point(249, 177);
            this.txtUpperSet2.MaxLength = 3;
            this.txtUpperSet2.Name = "txtUpperSet2";
            this.txtUpperSet2.ShowToBeWrittenState = false;
            this.txtUpperSet2.Size = new System.Drawing.Size(63, 22);
            this.txtUpperSet2.TabIndex = 4;
            this.txtUpperSet2.ValidationVariableName = "VarValidateVariable";
            this.txtUpperSet2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtUpperSet3
            // 
            this.txtUpperSet3.HelpContextId = null;
            this.txtUpperSet3.Location = new System.Drawing.Point(249, 201);
            this.txtUpperSet3.MaxLength = 3;
            this.txtUpperSet3.Name = "txtUpperSet3";
            this.txtUpperSet3.ShowToBeWrittenState = false;
            this.txtUpperSet3.Size = new System.Drawing.Size(63, 22);
            this.txtUpperSet3.TabIndex = 6;
            this.txtUpperSet3.ValidationVariableName = "VarValidateVariable";
            this.txtUpperSet3.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtUpperSet4
            // 
            this.txtUpperSet4.HelpContextId = null;
            this.txtUpperSet4.Location = new System.Drawing.Point(249, 225);
            this.txtUpperSet4.MaxLength = 3;
            this.txtUpperSet4.Name = "txtUpperSet4";
            this.txtUpperSet4.ShowToBeWrittenState = false;
            this.txtUpperSet4.Size = new System.Drawing.Size(63, 22);
            this.txtUpperSet4.TabIndex = 8;
            this.txtUpperSet4.ValidationVariableName = "VarValidateVariable";
            this.txtUpperSet4.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtLowerSet1
            // 
            this.txtLowerSet1.HelpContextId = null;
            this.txtLowerSet1.Location = new System.Drawing.Point(414, 154);
            this.txtLowerSet1.MaxLength = 3;
            this.txtLowerSet1.Name = "txtLowerSet1";
            this.txtLowerSet1.ShowToBeWrittenState = false;
            this.txtLowerSet1.Size = new System.Drawing.Size(63, 22);
            this.txtLowerSet1.TabIndex = 3;
            this.txtLowerSet1.ValidationVariableName = "VarValidateVariable";
            this.txtLowerSet1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtLowerSet2
            // 
            this.txtLowerSet2.HelpContextId = null;
            this.txtLowerSet2.Location = new System.Drawing.Point(414, 177);
            this.txtLowerSet2.MaxLength = 3;
            this.txtLowerSet2.Name = "txtLowerSet2";
            this.txtLowerSet2.ShowToBeWrittenState = false;
            this.txtLowerSet2.Size = new System.Drawing.Size(63, 22);
            this.txtLowerSet2.TabIndex = 5;
            this.txtLowerSet2.ValidationVariableName = "VarValidateVariable";
            this.txtLowerSet2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtLowerSet3
            // 
            this.txtLowerSet3.HelpContextId = null;
            this.txtLowerSet3.Location = new System.Drawing.Point(414, 201);
            this.txtLowerSet3.MaxLength = 3;
            this.txtLowerSet3.Name = "txtLowerSet3";
            this.txtLowerSet3.ShowToBeWrittenState = false;
            this.txtLowerSet3.Size = new System.Drawing.Size(63, 22);
            this.txtLowerSet3.TabIndex = 7;
            this.txtLowerSet3.ValidationVariableName = "VarValidateVariable";
            this.txtLowerSet3.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // txtLowerSet4
            // 
            this.txtLowerSet4.HelpContextId = null;
            this.txtLowerSet4.Location = new System.Drawing.Point(414, 226);
            this.txtLowerSet4.MaxLength = 3;
            this.txtLowerSet4.Name = "txtLowerSet4";
            this.txtLowerSet4.ShowToBeWrittenState = false;
            this.txtLowerSet4.Size = new System.Drawing.Size(63, 22);
            this.txtLowerSet4.TabIndex = 9;
            this.txtLowerSet4.ValidationVariableName = "VarValidateVariable";
            this.txtLowerSet4.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK;
            // 
            // ctrlDisplaySensorConfigurationThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.txtLowerSet4);
            this.Controls.Add(this.txtLowerSet3);
            this.Controls.Add(this.txtLowerSet2);
            this.Controls.Add(this.txtLowerSet1);
            this.Controls.Add(this.txtUpperSet4);
            this.Controls.Add(this.txtUpperSet3);
            this.Controls.Add(this.txtUpperSet2);
            this.Controls.Add(this.txtUpperSet1);
            this.Controls.Add(this.btHelp2);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblSet4);
            this.Controls.Add(this.lblSet3);
            this.Controls.Add(this.lblSet2);
            this.Controls.Add(this.lblSet1);
            this.Controls.Add(this.lblLowerThreshold);
            this.Controls.Add(this.lblUpperThreshold);
            this.Controls.Add(this.lblThresholds);
            this.Controls.Add(this.ctrlVarOutputHysterese);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ctrlVarInputFunction);
            this.Controls.Add(this.ctrlVarSelectedParameterSet);
            this.Controls.Add(this.btHelp);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorConfigurationThreshold";
            this.Size = new System.Drawing.Size(559, 300);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.ctrlVarSelectedParameterSet, 0);
            this.Controls.SetChildIndex(this.ctrlVarInputFunction, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctrlVarOutputHysterese, 0);
            this.Controls.SetChildIndex(this.lblThresholds, 0);
            this.Controls.SetChildIndex(this.lblUpperThreshold, 0);
            this.Controls.SetChildIndex(this.lblLowerThreshold, 0);
            this.Controls.SetChildIndex(this.lblSet1, 0);
            this.Controls.SetChildIndex(this.lblSet2, 0);
            this.Controls.SetChildIndex(this.lblSet3, 0);
            this.Controls.SetChildIndex(this.lblSet4, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.panel5, 0);
            this.Controls.SetChildIndex(this.panel6, 0);
            this.Controls.SetChildIndex(this.btHelp2, 0);
            this.Controls.SetChildIndex(this.txtUpperSet1, 0);
            this.Controls.SetChildIndex(this.txtUpperSet2, 0);
            this.Controls.SetChildIndex(this.txtUpperSet3, 0);
            this.Controls.SetChildIndex(this.txtUpperSet4, 0);
            this.Controls.SetChildIndex(this.txtLowerSet1, 0);
            this.Controls.SetChildIndex(this.txtLowerSet2, 0);
            this.Controls.SetChildIndex(this.txtLowerSet3, 0);
            this.Controls.SetChildIndex(this.txtLowerSet4, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Events

        protected override void OnInitialised()
        {
            // Base initialisation runs before the data items are registered.
            base.OnInitialised();

            //if variables are changed in SDK and this form is the current.Reload form

            AddUIDataItem(enumDataset.Offline, VAR.VarSelectedParameterSet.ToString(), "GLOBAL", UIDatatItem_Update);
            // Both variables are watched in the Offline dataset and routed to the same handler,
            // which tells them apart by VariableName.
            AddUIDataItem(enumDataset.Offline, VAR.VarInputFunction.ToString(), "GLOBAL", UIDatatItem_Update);


        }

        private void UIDatatItem_Update(UIDataItem item, enumVarAttribute attribute)
        {
            // An update that arrives, or is still queued, after disposal returns without touching
            // the labels.
            if (IsDisposed) return;

            if (InvokeRequired)
            {
                // Off the UI thread, the same call is queued to the UI thread without waiting; the
                // queued call repeats the disposal check.
                BeginInvoke(new SELBERO.BaseUI.General.Action<UIDataItem, enumVarAttribute>(UIDatatItem_Update), item, attribute);
            }
            else
            {
                if (item.VariableName == VAR.VarSelectedParameterSet.ToString())
                {
                    m_SelectedParameterSet = SELBERO.DTM.General.ToolFunctions.ToInt(item.Value);
                }
                else
                {
                    // Any item other than the selected-set variable is taken as the input
                    // function; only these two are registered in OnInitialised.
                    m_InputFunction = SELBERO.DTM.General.ToolFunctions.ToInt(item.Value);
                }

                // i is the index of the label to bold; -1 means none.
                Int32 i = -1;

                // Example: set 5 with input function 2 gives i = 3, which bolds the fourth label;
                // set 5 with any other input function gives -1. Sets 0 to 3 bold the label at that
                // index. Set 4, sets above 5, and the initial -1 leave i below 0 or unmatched, so
                // every label gets the plain font.
                if (m_SelectedParameterSet == 5)
                {
                    if (m_InputFunction == 2)
                        i = 3;
                }
                else if(m_SelectedParameterSet <= 3)
                {
                    i = m_SelectedParameterSet;
                }

                for (int j = 0; j < m_LblSetList.Count; j++)
                {
                    // The previous font is kept so it can be released after it is replaced.
                    System.Drawing.Font old = m_LblSetList[j].Font;
                    if (j == i)
                        m_LblSetList[j].Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                    else
                        m_LblSetList[j].Font = Font;                
                    // Releases the bold fonts made on earlier updates. The control's own Font is
                    // shared by plain labels, so it is never disposed here.
                    if (old != Font) old.Dispose();
                }
        

            }
        }


        #endregion

    }
}
