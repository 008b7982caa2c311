/*
 * Shows a panel of labelled variable controls for a device: five identity values bound to the
 * online dataset with tab stops off, and three tag values capped at 32 characters, plus a help
 * button. The constructor first lets InitializeComponent create and lay out the child controls. It
 * then binds each control to a variable name from VAR and wires the help click to the base class
 * handler, which goes with HelpContextId. The base constructor receives this display's own VAR
 * name.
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
	/// Display the sensor's informations of this DTM.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplaySensorInformation : ctrlBaseDisplayControl      
	{
		private ctrlDTMVariableControl ctrlVarDeviceName;
		private ctrlDTMVariableControl ctrlVarFamily;
		private ctrlDTMVariableControl ctrlVarOrderNumber;
		private ctrlDTMVariableControl ctrlVarSerialNumber;
		private ctrlDTMVariableControl ctrlVarAppTag;
		private ctrlDTMVariableControl ctrlVarTag;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
		private ctrlDTMVariableControl ctrlVarFunctionTag;
		private ctrlDTMVariableControl ctrlVarVendor;

		#region *** Constructor and Initialization ***

		public ctrlDisplaySensorInformation() 
			: base(VAR.DisplaySensorInformation.ToString())            
		{
			// Must run first: the fields below stay null until InitializeComponent creates them,
			// so binding them earlier would throw a NullReferenceException.
			InitializeComponent();

			HelpContextId = "html\\SensorInformation.html";
			btHelp.VariableName = VAR.ButtonContextHelp.ToString();
			btHelp.Click += new System.EventHandler(base.btHelp_Click);

			ctrlVarVendor.VariableName = VAR.VarDeviceManufacturer.ToString();
            // Identity values are read from the online dataset, while the three tag controls below
            // set no Dataset and keep the control's default.
            ctrlVarVendor.Dataset = enumDataset.Online;
			
			ctrlVarDeviceName.VariableName = VAR.VarDeviceName.ToString();
            ctrlVarDeviceName.Dataset = enumDataset.Online;

            ctrlVarFamily.VariableName = VAR.VarDeviceFamily.ToString();
            ctrlVarFamily.Dataset = enumDataset.Online;

            ctrlVarOrderNumber.VariableName = VAR.VarDevicePartNumber.ToString();
            ctrlVarOrderNumber.Dataset = enumDataset.Online;

            ctrlVarSerialNumber.VariableName = VAR.VarDeviceSerial.ToString();
            ctrlVarSerialNumber.Dataset = enumDataset.Online;

			ctrlVarTag.VariableName = VAR.VarLocationTag.ToString();
			// The tag inputs take at most 32 characters. They are also the only controls here with
			// tab stops, visited in TabIndex order 0 to 2: function tag, location tag, then
			// application tag.
			ctrlVarTag.MaxLength = 32;

			ctrlVarAppTag.VariableName = VAR.VarApplicationTag.ToString();
			ctrlVarAppTag.MaxLength = 32;

			ctrlVarFunctionTag.VariableName = VAR.VarFunctionTag.ToString();
			ctrlVarFunctionTag.MaxLength = 32;
		}

		#endregion
		
		#region Component Designer generated code
		
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
			
        /// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorInformation));
            this.ctrlVarVendor = new ctrlDTMVariableControl();
            this.ctrlVarDeviceName = new ctrlDTMVariableControl();
            this.ctrlVarFamily = new ctrlDTMVariableControl();
            this.ctrlVarOrderNumber = new ctrlDTMVariableControl();
            this.ctrlVarSerialNumber = new ctrlDTMVariableControl();
            this.ctrlVarAppTag = new ctrlDTMVariableControl();
            this.ctrlVarTag = new ctrlDTMVariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlVarFunctionTag = new ctrlDTMVariableControl();
            this.SuspendLayout();
            // 
            // ctrlVarVendor
            // 
            this.ctrlVarVendor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarVendor.LabelWidth = 220;
            this.ctrlVarVendor.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarVendor.Name = "ctrlVarVendor";
            this.ctrlVarVendor.ShowToBeWrittenState = false;
            this.ctrlVarVendor.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarVendor.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarVendor.TabIndex = 138;
            this.ctrlVarVendor.TabStop = false;
            this.ctrlVarVendor.Text = "#Vendor#";
            this.ctrlVarVendor.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarVendor.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarDeviceName
            // 
            this.ctrlVarDeviceName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDeviceName.LabelWidth = 220;
            this.ctrlVarDeviceName.Location = new System.Drawing.Point(0, 32);
            this.ctrlVarDeviceName.Name = "ctrlVarDeviceName";
            this.ctrlVarDeviceName.ShowToBeWrittenState = false;
            this.ctrlVarDeviceName.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarDeviceName.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarDeviceName.TabIndex = 139;
            this.ctrlVarDeviceName.TabStop = false;
            this.ctrlVarDeviceName.Text = "#DeviceName#";
            this.ctrlVarDeviceName.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarDeviceName.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarFamily
            // 
            this.ctrlVarFamily.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarFamily.LabelWidth = 220;
            this.ctrlVarFamily.Location = new System.Drawing.Point(0, 60);
            this.ctrlVarFamily.Name = "ctrlVarFamily";
            this.ctrlVarFamily.ShowToBeWrittenState = false;
            this.ctrlVarFamily.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarFamily.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarFamily.TabIndex = 140;
            this.ctrlVarFamily.TabStop = false;
            this.ctrlVarFamily.Text = "#DeviceFamily#";
            this.ctrlVarFamily.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarFamily.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarOrderNumber
            // 
            this.ctrlVarOrderNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOrderNumber.LabelWidth = 220;
            this.ctrlVarOrderNumber.Location = new System.Drawing.Point(0, 88);
            this.ctrlVarOrderNumber.Name = "ctrlVarOrderNumber";
            this.ctrlVarOrderNumber.ShowToBeWrittenState = false;
            this.ctrlVarOrderNumber.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarOrderNumber.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarOrderNumber.TabIndex = 141;
            this.ctrlVarOrderNumber.TabStop = false;
            this.ctrlVarOrderNumber.Text = "#OrderNumber#";
            this.ctrlVarOrderNumber.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarOrderNumber.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarSerialNumber
            // 
            this.ctrlVarSerialNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarSerialNumber.LabelWidth = 220;
            this.ctrlVarSerialNumber.Location = new System.Drawing.Point(0, 116);
            this.ctrlVarSerialNumber.Name = "ctrlVarSerialNumber";
            this.ctrlVarSerialNumber.ShowToBeWrittenState = false;
            this.ctrlVarSerialNumber.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarSerialNumber.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarSerialNumber.TabIndex = 142;
            this.ctrlVarSerialNumber.TabStop = false;
            this.ctrlVarSerialNumber.Text = "#SerialNumber#";
            this.ctrlVarSerialNumber.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarSerialNumber.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarAppTag
            // 
            this.ctrlVarAppTag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarAppTag.LabelWidth = 220;
            this.ctrlVarAppTag.Location = new System.Drawing.Point(0, 229);
            this.ctrlVarAppTag.Name = "ctrlVarAppTag";
            this.ctrlVarAppTag.ShowToBeWrittenState = false;
            this.ctrlVarAppTag.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarAppTag.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarAppTag.TabIndex = 2;
            this.ctrlVarAppTag.Text = "#ApplicationSpecificTag#";
            this.ctrlVarAppTag.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarAppTag.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlVarTag
            // 
            this.ctrlVarTag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarTag.LabelWidth = 220;
            this.ctrlVarTag.Location = new System.Drawing.Point(0, 198);
            this.ctrlVarTag.Name = "ctrlVarTag";
            this.ctrlVarTag.ShowToBeWrittenState = false;
            this.ctrlVarTag.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarTag.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarTag.TabIndex = 1;
            this.ctrlVarTag.Text = "#LocationTag#";
            this.ctrlVarTag.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarTag.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.luOnlyNecessaryItems;
            this.btHelp.Location = new System.Drawing.Point(479, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 146;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlVarFunctionTag
            // 
            this.ctrlVarFunctionTag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarFunctionTag.LabelWidth = 220;
            this.ctrlVarFunctionTag.Location = new System.Drawing.Point(0, 168);
            this.ctrlVarFunctionTag.Name = "ctrlVarFunctionTag";
            this.ctrlVarFunctionTag.ShowToBeWrittenState = false;
            this.ctrlVarFunctionTag.Size = new System.Drawing.Size(472, 24);
            this.ctrlVarFunctionTag.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarFunctionTag.TabIndex = 0;
            this.ctrlVarFunctionTag.Text = "#FunctionTag#";
            this.ctrlVarFunctionTag.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Text;
            this.ctrlVarFunctionTag.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.wvmNone;
            // 
            // ctrlDisplaySensorInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarFunctionTag);
            this.Controls.Add(this.ctrlVarAppTag);
            this.Controls.Add(this.ctrlVarSerialNumber);
            this.Controls.Add(this.ctrlVarOrderNumber);
            this.Controls.Add(this.ctrlVarFamily);
            this.Controls.Add(this.ctrlVarDeviceName);
            this.Controls.Add(this.ctrlVarVendor);
            this.Controls.Add(this.ctrlVarTag);
            this.Controls.Add(this.btHelp);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorInformation";
            this.Size = new System.Drawing.Size(513, 258);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.ctrlVarTag, 0);
            this.Controls.SetChildIndex(this.ctrlVarVendor, 0);
            this.Controls.SetChildIndex(this.ctrlVarDeviceName, 0);
            this.Controls.SetChildIndex(this.ctrlVarFamily, 0);
            this.Controls.SetChildIndex(this.ctrlVarOrderNumber, 0);
            this.Controls.SetChildIndex(this.ctrlVarSerialNumber, 0);
            this.Controls.SetChildIndex(this.ctrlVarAppTag, 0);
            this.Controls.SetChildIndex(this.ctrlVarFunctionTag, 0);
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
