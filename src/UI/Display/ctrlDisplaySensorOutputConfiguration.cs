/*
 * Shows two drop-down list controls for the output logic and output pulse extension variables,
 * listing entries by value and enum item, plus a help button. The constructor builds the controls
 * with InitializeComponent before binding each one to its VAR name. It then routes the help click
 * to the base handler, which opens this display's help page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SELBERO.PF.UDCGS.UI.Controls;
using SELBERO.PF.BaseUi.UI.Display;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.BaseUI;

namespace SELBERO.PF.UDCGS.UI.Display
{
	/// <summary>
	/// Display sensor's output configuration.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplaySensorOutputConfiguration : ctrlBaseDisplayControl
	{
		private ctrlDTMVariableControl ctrlVarOutputLogic;
		private ctrlDTMVariableControl ctrlVarOutputPulseExtension;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;

		#region *** Constructor and Initialization ***

		public ctrlDisplaySensorOutputConfiguration() 
			: base(VAR.MenuOutputConfiguration.ToString())
		{
			InitializeComponent();

			HelpContextId = "html\\SensorConfigurationOutputs.html";
			btHelp.VariableName = VAR.ButtonContextHelp.ToString();
			btHelp.Click += new System.EventHandler(base.btHelp_Click);

			ctrlVarOutputLogic.VariableName = VAR.VarOutputLogic.ToString();
			ctrlVarOutputPulseExtension.VariableName = VAR.VarOutputPulseExtension.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose call, while
			// base.Dispose runs in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorOutputConfiguration));
			this.ctrlVarOutputLogic = new ctrlDTMVariableControl();
			this.ctrlVarOutputPulseExtension = new ctrlDTMVariableControl();
			this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.SuspendLayout();
			// 
			// ctrlVarOutputLogic
			// 
			this.ctrlVarOutputLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOutputLogic.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOutputLogic.LabelWidth = 220;
			this.ctrlVarOutputLogic.Location = new System.Drawing.Point(0, 9);
			this.ctrlVarOutputLogic.Name = "ctrlVarOutputLogic";
			this.ctrlVarOutputLogic.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ValueOrderedAndEnumItem;
			this.ctrlVarOutputLogic.Size = new System.Drawing.Size(426, 26);
			this.ctrlVarOutputLogic.TabIndex = 0;
			this.ctrlVarOutputLogic.Text = "#OutputLogic#";
			this.ctrlVarOutputLogic.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
			this.ctrlVarOutputLogic.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
			// 
			// ctrlVarOutputPulseExtension
			// 
			this.ctrlVarOutputPulseExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOutputPulseExtension.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOutputPulseExtension.LabelWidth = 220;
			this.ctrlVarOutputPulseExtension.Location = new System.Drawing.Point(0, 41);
			this.ctrlVarOutputPulseExtension.Name = "ctrlVarOutputPulseExtension";
			this.ctrlVarOutputPulseExtension.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ValueOrderedAndEnumItem;
			this.ctrlVarOutputPulseExtension.Size = new System.Drawing.Size(426, 26);
			this.ctrlVarOutputPulseExtension.TabIndex = 1;
			this.ctrlVarOutputPulseExtension.Text = "#OutputPulseExtension#";
			this.ctrlVarOutputPulseExtension.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
			this.ctrlVarOutputPulseExtension.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
			// 
			// btHelp
			// 
			this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.luOnlyNecessaryItems;
			this.btHelp.Location = new System.Drawing.Point(432, 2);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 152;
			this.btHelp.TabStop = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// ctrlDisplaySensorOutputConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.Controls.Add(this.ctrlVarOutputPulseExtension);
			this.Controls.Add(this.ctrlVarOutputLogic);
			this.Controls.Add(this.btHelp);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ctrlDisplaySensorOutputConfiguration";
			this.Size = new System.Drawing.Size(466, 75);
			this.Controls.SetChildIndex(this.btHelp, 0);
			this.Controls.SetChildIndex(this.ctrlVarOutputLogic, 0);
			this.Controls.SetChildIndex(this.ctrlVarOutputPulseExtension, 0);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
