/*
 * A Windows Forms user control that edits sensor evaluation settings through eight device-variable
 * controls, two context-help buttons and a thin separator panel. The constructor first calls
 * InitializeComponent, which creates and lays out every child, and only then binds each child to a
 * variable by name. Both help buttons share the base class click handler, and each has its own
 * help page. Dispose releases the designer container before the base class cleans up.
 */
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.UDCGS.UI.Controls;

using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using pf = SELBERO.PF;
using WV = SELBERO.BaseUI.GenericControl;
using ui = SELBERO.PF.BaseUi;
using uidisplay = SELBERO.PF.BaseUi.UI.Display;

namespace SELBERO.PF.UDCGS.UI.Display
{
	/// <summary>
	/// Summary description for DisplaySensorConfigurationEvaluation.
	/// </summary>
	[ComVisible(false)]
	public class ctrlDisplaySensorConfigurationEvaluation : ui.UI.Display.ctrlBaseDisplayControl
	{
		/// <summary>
		/// Variable editors. The constructor binds each one to its variable by name.
		/// </summary>
		private ctrlDTMVariableControl ctrlVarSkipTime;
		private ctrlDTMVariableControl ctrlVarFixedOperationDistance;
		private ctrlDTMVariableControl ctrlVarAutomaticDistanceDetection;
		private ctrlDTMVariableControl ctrlVarEvaluationMethod;
		private ctrlDTMVariableControl ctrlVarWeighting;
		private ctrlDTMVariableControl ctrlVarAverageSkipCount;
		private ctrlDTMVariableControl ctrlVarAllowedDeviation;
		private ctrlDTMVariableControl ctrlVarSensorCycleTime;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One help button sits beside the upper section. btHelp2, at y 105, sits below the
		/// separator panel at y 102.
		/// </summary>
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
		private System.Windows.Forms.Panel panel1;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblAutomaticDistanceDetectionDescription;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp2;

		public ctrlDisplaySensorConfigurationEvaluation() : base(VAR.MenuSensorConfigurationEvaluation.ToString())
		{
			// This must come first: the assignments below set properties on children that
			// InitializeComponent creates, and those fields are still null before it runs.
			InitializeComponent();
			this.HelpContextId = "html\\SensorConfigurationEvaluation.html";
			this.btHelp.VariableName = VAR.ButtonContextHelp.ToString();
			this.btHelp.Click += new System.EventHandler(base.btHelp_Click);
			// btHelp has no help page of its own here, so it falls back to the control's
			// HelpContextId. btHelp2 gets a second page.
			this.btHelp2.VariableName = VAR.ButtonContextHelp.ToString();
			this.btHelp2.HelpContextId = "html\\SensorConfigurationEvaluation2.html";
			this.btHelp2.Click += new System.EventHandler(base.btHelp_Click);
			// VariableName is the VAR member's name as text.
			this.ctrlVarEvaluationMethod.VariableName = VAR.VarEvaluationMethod.ToString();
			this.ctrlVarWeighting.VariableName = VAR.VarWeighting.ToString();
			this.ctrlVarAverageSkipCount.VariableName = VAR.VarAverageSkipCount.ToString();
			this.ctrlVarSkipTime.VariableName = VAR.VarSkipTime.ToString();
			this.ctrlVarAllowedDeviation.VariableName = VAR.VarAllowedDeviation.ToString();
			this.ctrlVarSensorCycleTime.VariableName = VAR.VarSensorCycleTime.ToString();
			this.ctrlVarAutomaticDistanceDetection.VariableName = VAR.VarAutomaticDistanceDetection.ToString();
			this.lblAutomaticDistanceDetectionDescription.VariableName = VAR.LabelAutomaticDistanceDetectionDescription.ToString();
			this.ctrlVarFixedOperationDistance.VariableName = VAR.VarFixedOperationDistance.ToString();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		#region Windows Forms Component
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Code created by the Windows Forms Designer 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorConfigurationEvaluation));
			this.ctrlVarSkipTime = new ctrlDTMVariableControl();
			this.ctrlVarFixedOperationDistance = new ctrlDTMVariableControl();
			this.ctrlVarAutomaticDistanceDetection = new ctrlDTMVariableControl();
			this.ctrlVarEvaluationMethod = new ctrlDTMVariableControl();
			this.ctrlVarWeighting = new ctrlDTMVariableControl();
			this.ctrlVarAverageSkipCount = new ctrlDTMVariableControl();
			this.ctrlVarAllowedDeviation = new ctrlDTMVariableControl();
			this.ctrlVarSensorCycleTime = new ctrlDTMVariableControl();
			this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.btHelp2 = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAutomaticDistanceDetectionDescription = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.SuspendLayout();

			// ctrlVarSkipTime
			this.ctrlVarSkipTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSkipTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSkipTime.Location = new System.Drawing.Point(398, 70);
			this.ctrlVarSkipTime.MaxLength = 6;
			this.ctrlVarSkipTime.Name = "ctrlVarSkipTime";
			this.ctrlVarSkipTime.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarSkipTime.ShowToBeWrittenState = false;
			this.ctrlVarSkipTime.Size = new System.Drawing.Size(296, 26);
			this.ctrlVarSkipTime.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarSkipTime.TabIndex = 3;
			this.ctrlVarSkipTime.Text = "#SkipTime#";
			this.ctrlVarSkipTime.UnitsVisible = true;
			this.ctrlVarSkipTime.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eEditBox;
			this.ctrlVarSkipTime.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarFixedOperationDistance
			this.ctrlVarFixedOperationDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarFixedOperationDistance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarFixedOperationDistance.LabelWidth = 200;
			this.ctrlVarFixedOperationDistance.Location = new System.Drawing.Point(3, 202);
			this.ctrlVarFixedOperationDistance.MaxLength = 5;
			this.ctrlVarFixedOperationDistance.Name = "ctrlVarFixedOperationDistance";
			this.ctrlVarFixedOperationDistance.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarFixedOperationDistance.ShowToBeWrittenState = false;
			this.ctrlVarFixedOperationDistance.Size = new System.Drawing.Size(324, 26);
			this.ctrlVarFixedOperationDistance.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarFixedOperationDistance.TabIndex = 6;
			this.ctrlVarFixedOperationDistance.Text = "#FixedOperationDistanceT-R#";
			this.ctrlVarFixedOperationDistance.UnitsVisible = true;
			this.ctrlVarFixedOperationDistance.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eEditBox;
			this.ctrlVarFixedOperationDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarAutomaticDistanceDetection
			this.ctrlVarAutomaticDistanceDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarAutomaticDistanceDetection.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarAutomaticDistanceDetection.LabelWidth = 200;
			this.ctrlVarAutomaticDistanceDetection.Location = new System.Drawing.Point(3, 138);
			this.ctrlVarAutomaticDistanceDetection.Name = "ctrlVarAutomaticDistanceDetection";
			this.ctrlVarAutomaticDistanceDetection.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarAutomaticDistanceDetection.ShowToBeWrittenState = false;
			this.ctrlVarAutomaticDistanceDetection.Size = new System.Drawing.Size(382, 43);
			this.ctrlVarAutomaticDistanceDetection.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarAutomaticDistanceDetection.TabIndex = 5;
			this.ctrlVarAutomaticDistanceDetection.Text = "#AutomaticDistanceDetection#";
			this.ctrlVarAutomaticDistanceDetection.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eMultiLineRadioBtn2Lines;
			this.ctrlVarAutomaticDistanceDetection.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarEvaluationMethod
			this.ctrlVarEvaluationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarEvaluationMethod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarEvaluationMethod.LabelWidth = 200;
			this.ctrlVarEvaluationMethod.Location = new System.Drawing.Point(0, 9);
			this.ctrlVarEvaluationMethod.Name = "ctrlVarEvaluationMethod";
			this.ctrlVarEvaluationMethod.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarEvaluationMethod.ShowToBeWrittenState = false;
			this.ctrlVarEvaluationMethod.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarEvaluationMethod.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarEvaluationMethod.TabIndex = 0;
			this.ctrlVarEvaluationMethod.Text = "#EvaluatrionMethod#";
			this.ctrlVarEvaluationMethod.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eMultiLineRadioBtn2Lines;
			this.ctrlVarEvaluationMethod.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarWeighting
			this.ctrlVarWeighting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarWeighting.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarWeighting.Location = new System.Drawing.Point(398, 3);
			this.ctrlVarWeighting.Name = "ctrlVarWeighting";
			this.ctrlVarWeighting.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarWeighting.ShowToBeWrittenState = false;
			this.ctrlVarWeighting.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarWeighting.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarWeighting.TabIndex = 1;
			this.ctrlVarWeighting.Text = "#WeightingOfFormer Measurement#";
			this.ctrlVarWeighting.UnitsVisible = true;
			this.ctrlVarWeighting.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eEditBox;
			this.ctrlVarWeighting.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarAverageSkipCount
			this.ctrlVarAverageSkipCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarAverageSkipCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarAverageSkipCount.Location = new System.Drawing.Point(398, 3);
			this.ctrlVarAverageSkipCount.Name = "ctrlVarAverageSkipCount";
			this.ctrlVarAverageSkipCount.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarAverageSkipCount.ShowToBeWrittenState = false;
			this.ctrlVarAverageSkipCount.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarAverageSkipCount.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarAverageSkipCount.TabIndex = 1;
			this.ctrlVarAverageSkipCount.Text = "#EvaluatrionMode#";
			this.ctrlVarAverageSkipCount.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eMultiLineRadioBtn2Lines;
			this.ctrlVarAverageSkipCount.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarAllowedDeviation
			this.ctrlVarAllowedDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarAllowedDeviation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarAllowedDeviation.Location = new System.Drawing.Point(398, 37);
			this.ctrlVarAllowedDeviation.MaxLength = 8;
			this.ctrlVarAllowedDeviation.Name = "ctrlVarAllowedDeviation";
			this.ctrlVarAllowedDeviation.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarAllowedDeviation.ShowToBeWrittenState = false;
			this.ctrlVarAllowedDeviation.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarAllowedDeviation.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarAllowedDeviation.TabIndex = 2;
			this.ctrlVarAllowedDeviation.Text = "#AllowedDeviationTo FormerMeasurement#";
			this.ctrlVarAllowedDeviation.UnitsVisible = true;
			this.ctrlVarAllowedDeviation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eEditBox;
			this.ctrlVarAllowedDeviation.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlVarSensorCycleTime
			this.ctrlVarSensorCycleTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSensorCycleTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSensorCycleTime.LabelWidth = 200;
			this.ctrlVarSensorCycleTime.Location = new System.Drawing.Point(3, 113);
			this.ctrlVarSensorCycleTime.MaxLength = 6;
			this.ctrlVarSensorCycleTime.Name = "ctrlVarSensorCycleTime";
			this.ctrlVarSensorCycleTime.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.eShowNumAndString;
			this.ctrlVarSensorCycleTime.ShowToBeWrittenState = false;
			this.ctrlVarSensorCycleTime.Size = new System.Drawing.Size(324, 26);
			this.ctrlVarSensorCycleTime.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.rwVisible;
			this.ctrlVarSensorCycleTime.TabIndex = 4;
			this.ctrlVarSensorCycleTime.Text = "#SensorCycleTime#";
			this.ctrlVarSensorCycleTime.UnitsVisible = true;
			this.ctrlVarSensorCycleTime.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.eEditBox;
			this.ctrlVarSensorCycleTime.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// btHelp
			this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.LabelText;
			this.btHelp.Location = new System.Drawing.Point(700, 2);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 163;
			this.btHelp.TabStop = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;

			// btHelp2
			this.btHelp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp2.Image = ((System.Drawing.Image)(resources.GetObject("btHelp2.Image")));
			this.btHelp2.LabelUsage = SELBERO.BaseUI.enumLabelUsage.LabelText;
			this.btHelp2.Location = new System.Drawing.Point(700, 105);
			this.btHelp2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp2.Name = "btHelp2";
			this.btHelp2.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp2.Size = new System.Drawing.Size(33, 33);
			this.btHelp2.TabIndex = 167;
			this.btHelp2.TabStop = false;
			this.btHelp2.ValueColor = System.Drawing.SystemColors.Control;

			// panel1
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(0, 102);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(735, 2);
			this.panel1.TabIndex = 168;

			// lblAutomaticDistanceDetectionDescription
			this.lblAutomaticDistanceDetectionDescription.Location = new System.Drawing.Point(31, 174);
			this.lblAutomaticDistanceDetectionDescription.Name = "lblAutomaticDistanceDetectionDescription";
			this.lblAutomaticDistanceDetectionDescription.Size = new System.Drawing.Size(180, 24);
			this.lblAutomaticDistanceDetectionDescription.TabIndex = 169;
			this.lblAutomaticDistanceDetectionDescription.Text = "#(Transmitter - Receiver)#";
			this.lblAutomaticDistanceDetectionDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAutomaticDistanceDetectionDescription.UseMnemonic = false;
			this.lblAutomaticDistanceDetectionDescription.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.eEndInput;

			// ctrlDisplaySensorConfigurationEvaluation
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.Controls.Add(this.lblAutomaticDistanceDetectionDescription);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btHelp2);
			this.Controls.Add(this.btHelp);
			this.Controls.Add(this.ctrlVarSensorCycleTime);
			this.Controls.Add(this.ctrlVarAutomaticDistanceDetection);
			this.Controls.Add(this.ctrlVarFixedOperationDistance);
			this.Controls.Add(this.ctrlVarEvaluationMethod);
			this.Controls.Add(this.ctrlVarAverageSkipCount);
			this.Controls.Add(this.ctrlVarWeighting);
			this.Controls.Add(this.ctrlVarAllowedDeviation);
			this.Controls.Add(this.ctrlVarSkipTime);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ctrlDisplaySensorConfigurationEvaluation";
			this.Size = new System.Drawing.Size(735, 241);
			this.Controls.SetChildIndex(this.ctrlVarSkipTime, 0);
			this.Controls.SetChildIndex(this.ctrlVarAllowedDeviation, 0);
			this.Controls.SetChildIndex(this.ctrlVarWeighting, 0);
			this.Controls.SetChildIndex(this.ctrlVarAverageSkipCount, 0);
			this.Controls.SetChildIndex(this.ctrlVarEvaluationMethod, 0);
			this.Controls.SetChildIndex(this.ctrlVarFixedOperationDistance, 0);
			this.Controls.SetChildIndex(this.ctrlVarAutomaticDistanceDetection, 0);
			this.Controls.SetChildIndex(this.ctrlVarSensorCycleTime, 0);
			this.Controls.SetChildIndex(this.btHelp, 0);
			this.Controls.SetChildIndex(this.btHelp2, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.lblAutomaticDistanceDetectionDescription, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
