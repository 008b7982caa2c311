/*
 * Builds a panel that shows sensor information: hardware and firmware revision, a product details
 * link, operation hours and temperature monitoring values, each tied to a variable by name. The
 * constructor first calls InitializeComponent to create and place the child controls, then binds
 * each one by setting its VariableName from the VAR enumeration. Every variable control reads the
 * Online dataset, and all of them except the product details link start hidden.
 */
namespace SELBERO.PF.UDCGS.UI.Display
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SELBERO.BaseUI;
    using SELBERO.BaseUI.GenericControl;
    using SELBERO.PF.BaseUi.UI.Display;
    using SELBERO.PF.UDCGS.UI.Controls;
    using SELBERO.PF.UDCGS.UI;
    using SELBERO.PF.UDCGS.Dtm;

    [ComVisible(false)]
    public class ctrlDisplayInformationSensor : ctrlBaseDisplayControl
    {
        /// <summary>
        /// Container released in Dispose when it is non-null.
        /// </summary>
        private Container components;
        private ctrlDTMVariableControl ctrlVarFirmwareRevision;
        private BaseButton btHelp;
        private ctrlDTMVariableControl ctrlVarOperationHours;
        private BaseLabel lblTemperatureMonitor;
        private ctrlDTMVariableControl ctrlVarCurrentSenorTemperature;
        private ctrlDTMVariableControl ctrlVarTemperatureIndicator;
        private ctrlDTMVariableControl ctrlVarOverTemperatureOperationHours;
        private ctrlDTMVariableControl ctrlVarMaxTemperatureExceededCounter;
        private ctrlDTMVariableControl ctrlVarMaxTemperatureSeen;
        private ctrlDTMVariableControl ctrlVarMinTemperatureSeen;
        private ctrlDTMVariableControl ctrlVarProductDetails;
        private ctrlDTMVariableControl ctrlVarHardwareRevision;

        /// <summary>
        /// Passes the menu variable name to the base display control.
        /// </summary>
        public ctrlDisplayInformationSensor() : base(VAR.MenuInformationSensor.ToString())
        {
            // Must run first: the child fields stay null until it creates them, so the assignments
            // below would throw if moved above it.
            this.InitializeComponent();
            this.HelpContextId = @"html\InformationSensor.html";
            this.btHelp.VariableName = VAR.ButtonContextHelp.ToString(); this.btHelp.Click += new EventHandler(this.btHelp_Click);
            this.ctrlVarHardwareRevision.VariableName = VAR.VarHardwareRevision.ToString();
            this.ctrlVarFirmwareRevision.VariableName = VAR.VarFirmwareRevision.ToString();
            // Product details also takes its label text from a separate label variable.
            this.ctrlVarProductDetails.VariableName = VAR.VarProductDetails.ToString(); this.ctrlVarProductDetails.LabelVariableName = VAR.LabelProductDetails.ToString();
            this.ctrlVarOperationHours.VariableName = VAR.VarOperationHours.ToString();
            this.lblTemperatureMonitor.VariableName = VAR.LabelTemperatureMonitor.ToString();
            this.ctrlVarCurrentSenorTemperature.VariableName = VAR.VarCurrentSenorTemperature.ToString();
            // The temperature rows below share the current sensor temperature's help anchor, so
            // their context help opens the same section.
            this.ctrlVarTemperatureIndicator.VariableName = VAR.VarTemperatureIndicator.ToString(); this.ctrlVarTemperatureIndicator.HelpAnchor = VAR.VarCurrentSenorTemperature.ToString();
            this.ctrlVarOverTemperatureOperationHours.VariableName = VAR.VarOverTemperatureOperationHours.ToString(); this.ctrlVarOverTemperatureOperationHours.HelpAnchor = VAR.VarCurrentSenorTemperature.ToString();
            this.ctrlVarMaxTemperatureExceededCounter.VariableName = VAR.VarMaxTemperatureExceededCounter.ToString(); this.ctrlVarMaxTemperatureExceededCounter.HelpAnchor = VAR.VarCurrentSenorTemperature.ToString();
            this.ctrlVarMaxTemperatureSeen.VariableName = VAR.VarMaxTemperatureSeen.ToString(); this.ctrlVarMaxTemperatureSeen.HelpAnchor = VAR.VarCurrentSenorTemperature.ToString();
            this.ctrlVarMinTemperatureSeen.VariableName = VAR.VarMinTemperatureSeen.ToString(); this.ctrlVarMinTemperatureSeen.HelpAnchor = VAR.VarCurrentSenorTemperature.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not on the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows stack at y 4, 36, 68 and 102, and the temperature rows run from 189 in 32-pixel
        /// steps. Each SetChildIndex call moves its control to the front, so product details, set
        /// last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplayInformationSensor));
            this.ctrlVarHardwareRevision = new ctrlDTMVariableControl();
            this.ctrlVarFirmwareRevision = new ctrlDTMVariableControl();
            this.btHelp = new BaseButton();
            this.ctrlVarOperationHours = new ctrlDTMVariableControl();
            this.lblTemperatureMonitor = new BaseLabel();
            this.ctrlVarCurrentSenorTemperature = new ctrlDTMVariableControl();
            this.ctrlVarTemperatureIndicator = new ctrlDTMVariableControl();
            this.ctrlVarOverTemperatureOperationHours = new ctrlDTMVariableControl();
            this.ctrlVarMaxTemperatureExceededCounter = new ctrlDTMVariableControl();
            this.ctrlVarMaxTemperatureSeen = new ctrlDTMVariableControl();
            this.ctrlVarMinTemperatureSeen = new ctrlDTMVariableControl();
            this.ctrlVarProductDetails = new ctrlDTMVariableControl();
            this.SuspendLayout();
            this.ctrlVarHardwareRevision.Dataset = enumDataset.Online;
            this.ctrlVarHardwareRevision.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarHardwareRevision.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarHardwareRevision.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarHardwareRevision.LabelWidth = 230;
            this.ctrlVarHardwareRevision.Location = new Point(0, 4);
            this.ctrlVarHardwareRevision.Name = "ctrlVarHardwareRevision";
            this.ctrlVarHardwareRevision.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarHardwareRevision.ShowToBeWrittenState = false;
            this.ctrlVarHardwareRevision.Size = new Size(420, 26);
            this.ctrlVarHardwareRevision.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarHardwareRevision.TabIndex = 138;
            this.ctrlVarHardwareRevision.TabStop = false;
            this.ctrlVarHardwareRevision.Text = "#HardwareRevision#";
            this.ctrlVarHardwareRevision.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarHardwareRevision.Visible = false;
            this.ctrlVarHardwareRevision.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarFirmwareRevision.Dataset = enumDataset.Online;
            this.ctrlVarFirmwareRevision.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarFirmwareRevision.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarFirmwareRevision.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarFirmwareRevision.LabelWidth = 230;
            this.ctrlVarFirmwareRevision.Location = new Point(0, 36);
            this.ctrlVarFirmwareRevision.Name = "ctrlVarFirmwareRevision";
            this.ctrlVarFirmwareRevision.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarFirmwareRevision.ShowToBeWrittenState = false;
            this.ctrlVarFirmwareRevision.Size = new Size(420, 26);
            this.ctrlVarFirmwareRevision.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarFirmwareRevision.TabIndex = 139;
            this.ctrlVarFirmwareRevision.TabStop = false;
            this.ctrlVarFirmwareRevision.Text = "#FirmwareRevision#";
            this.ctrlVarFirmwareRevision.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarFirmwareRevision.Visible = false;
            this.ctrlVarFirmwareRevision.WriteValueMode = enumWriteValueMode.Immediate;
            this.btHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btHelp.Image = (Image) resources.GetObject("btHelp.Image");
            this.btHelp.LabelUsage = enumLabelUsage.LabelText;
            this.btHelp.Location = new Point(571, 2);
            this.btHelp.Margin = new Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = Color.Empty;
            this.btHelp.Size = new Size(33, 33);
            this.btHelp.TabIndex = 158;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = SystemColors.Control;
            this.ctrlVarOperationHours.Dataset = enumDataset.Online;
            this.ctrlVarOperationHours.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarOperationHours.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarOperationHours.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarOperationHours.LabelWidth = 230;
            this.ctrlVarOperationHours.Location = new Point(0, 102);
            this.ctrlVarOperationHours.Name = "ctrlVarOperationHours";
            this.ctrlVarOperationHours.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarOperationHours.ShowToBeWrittenState = false;
            this.ctrlVarOperationHours.Size = new Size(420, 26);
            this.ctrlVarOperationHours.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarOperationHours.TabIndex = 159;
            this.ctrlVarOperationHours.TabStop = false;
            this.ctrlVarOperationHours.Text = "#OperationHours#";
            this.ctrlVarOperationHours.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarOperationHours.Visible = false;
            this.ctrlVarOperationHours.WriteValueMode = enumWriteValueMode.Immediate;
            this.lblTemperatureMonitor.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTemperatureMonitor.Location = new Point(27, 151);
            this.lblTemperatureMonitor.Name = "lblTemperatureMonitor";
            this.lblTemperatureMonitor.Size = new Size(314, 24);
            this.lblTemperatureMonitor.TabIndex = 160;
            this.lblTemperatureMonitor.Text = "#TemperatureMonitor#";
            this.lblTemperatureMonitor.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTemperatureMonitor.UseMnemonic = false;
            this.lblTemperatureMonitor.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarCurrentSenorTemperature.Dataset = enumDataset.Online;
            this.ctrlVarCurrentSenorTemperature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarCurrentSenorTemperature.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarCurrentSenorTemperature.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarCurrentSenorTemperature.LabelWidth = 230;
            this.ctrlVarCurrentSenorTemperature.Location = new Point(0, 189);
            this.ctrlVarCurrentSenorTemperature.Name = "ctrlVarCurrentSenorTemperature";
            this.ctrlVarCurrentSenorTemperature.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarCurrentSenorTemperature.ShowToBeWrittenState = false;
            this.ctrlVarCurrentSenorTemperature.Size = new Size(420, 38);
            this.ctrlVarCurrentSenorTemperature.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarCurrentSenorTemperature.TabIndex = 161;
            this.ctrlVarCurrentSenorTemperature.TabStop = false;
            this.ctrlVarCurrentSenorTemperature.Text = "#CurrentSenorTemperature#";
            this.ctrlVarCurrentSenorTemperature.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarCurrentSenorTemperature.Visible = false;
            this.ctrlVarCurrentSenorTemperature.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarTemperatureIndicator.Dataset = enumDataset.Online;
            this.ctrlVarTemperatureIndicator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarTemperatureIndicator.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarTemperatureIndicator.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarTemperatureIndicator.LabelType = EnumBaseLabelType.LabelOnly;
            this.ctrlVarTemperatureIndicator.LabelWidth = 230;
            this.ctrlVarTemperatureIndicator.Location = new Point(0, 221);
            this.ctrlVarTemperatureIndicator.Name = "ctrlVarTemperatureIndicator";
            this.ctrlVarTemperatureIndicator.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarTemperatureIndicator.ShowToBeWrittenState = false;
            this.ctrlVarTemperatureIndicator.Size = new Size(420, 38);
            this.ctrlVarTemperatureIndicator.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarTemperatureIndicator.TabIndex = 162;
            this.ctrlVarTemperatureIndicator.TabStop = false;
            this.ctrlVarTemperatureIndicator.Text = "#TemperatureIndicator#";
            this.ctrlVarTemperatureIndicator.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarTemperatureIndicator.Visible = false;
            this.ctrlVarTemperatureIndicator.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarOverTemperatureOperationHours.Dataset = enumDataset.Online;
            this.ctrlVarOverTemperatureOperationHours.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarOverTemperatureOperationHours.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarOverTemperatureOperationHours.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarOverTemperatureOperationHours.LabelWidth = 230;
            this.ctrlVarOverTemperatureOperationHours.Location = new Point(0, 253);
            this.ctrlVarOverTemperatureOperationHours.Name = "ctrlVarOverTemperatureOperationHours";
            this.ctrlVarOverTemperatureOperationHours.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarOverTemperatureOperationHours.ShowToBeWrittenState = false;
            this.ctrlVarOverTemperatureOperationHours.Size = new Size(420, 38);
            this.ctrlVarOverTemperatureOperationHours.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarOverTemperatureOperationHours.TabIndex = 163;
            this.ctrlVarOverTemperatureOperationHours.TabStop = false;
            this.ctrlVarOverTemperatureOperationHours.Text = "#OverTemperatureOperationHours#";
            this.ctrlVarOverTemperatureOperationHours.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarOverTemperatureOperationHours.Visible = false;
            this.ctrlVarOverTemperatureOperationHours.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarMaxTemperatureExceededCounter.Dataset = enumDataset.Online;
            this.ctrlVarMaxTemperatureExceededCounter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarMaxTemperatureExceededCounter.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarMaxTemperatureExceededCounter.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarMaxTemperatureExceededCounter.LabelWidth = 230;
            this.ctrlVarMaxTemperatureExceededCounter.Location = new Point(0, 285);
            this.ctrlVarMaxTemperatureExceededCounter.Name = "ctrlVarMaxTemperatureExceededCounter";
            this.ctrlVarMaxTemperatureExceededCounter.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarMaxTemperatureExceededCounter.ShowToBeWrittenState = false;
            this.ctrlVarMaxTemperatureExceededCounter.Size = new Size(420, 38);
            this.ctrlVarMaxTemperatureExceededCounter.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarMaxTemperatureExceededCounter.TabIndex = 164;
            this.ctrlVarMaxTemperatureExceededCounter.TabStop = false;
            this.ctrlVarMaxTemperatureExceededCounter.Text = "#MaxTemperatureExceededCounter#";
            this.ctrlVarMaxTemperatureExceededCounter.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarMaxTemperatureExceededCounter.Visible = false;
            this.ctrlVarMaxTemperatureExceededCounter.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarMaxTemperatureSeen.Dataset = enumDataset.Online;
            this.ctrlVarMaxTemperatureSeen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarMaxTemperatureSeen.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarMaxTemperatureSeen.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarMaxTemperatureSeen.LabelWidth = 230;
            this.ctrlVarMaxTemperatureSeen.Location = new Point(0, 317);
            this.ctrlVarMaxTemperatureSeen.Name = "ctrlVarMaxTemperatureSeen";
            this.ctrlVarMaxTemperatureSeen.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarMaxTemperatureSeen.ShowToBeWrittenState = false;
            this.ctrlVarMaxTemperatureSeen.Size = new Size(420, 38);
            this.ctrlVarMaxTemperatureSeen.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarMaxTemperatureSeen.TabIndex = 165;
            this.ctrlVarMaxTemperatureSeen.TabStop = false;
            this.ctrlVarMaxTemperatureSeen.Text = "#MaxTemperatureSeen#";
            this.ctrlVarMaxTemperatureSeen.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarMaxTemperatureSeen.Visible = false;
            this.ctrlVarMaxTemperatureSeen.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarMinTemperatureSeen.Dataset = enumDataset.Online;
            this.ctrlVarMinTemperatureSeen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarMinTemperatureSeen.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarMinTemperatureSeen.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarMinTemperatureSeen.LabelWidth = 230;
            this.ctrlVarMinTemperatureSeen.Location = new Point(0, 349);
            this.ctrlVarMinTemperatureSeen.Name = "ctrlVarMinTemperatureSeen";
            this.ctrlVarMinTemperatureSeen.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarMinTemperatureSeen.ShowToBeWrittenState = false;
            this.ctrlVarMinTemperatureSeen.Size = new Size(420, 38);
            this.ctrlVarMinTemperatureSeen.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarMinTemperatureSeen.TabIndex = 166;
            this.ctrlVarMinTemperatureSeen.TabStop = false;
            this.ctrlVarMinTemperatureSeen.Text = "#MinTemperatureSeen#";
            this.ctrlVarMinTemperatureSeen.VariableControlType = enumVariableControlType.Text;
            this.ctrlVarMinTemperatureSeen.Visible = false;
            this.ctrlVarMinTemperatureSeen.WriteValueMode = enumWriteValueMode.Immediate;
            this.ctrlVarProductDetails.Dataset = enumDataset.Online;
            this.ctrlVarProductDetails.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarProductDetails.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarProductDetails.LabelBackColor = Color.Transparent;
            this.ctrlVarProductDetails.LabelType = EnumBaseLabelType.Label;
            this.ctrlVarProductDetails.LabelWidth = 230;
            this.ctrlVarProductDetails.Location = new Point(0, 68);
            this.ctrlVarProductDetails.Name = "ctrlVarProductDetails";
            this.ctrlVarProductDetails.ShowEnumItems = enumSDKShowEnumItems.EnumItemDisplayValueTechUnit;
            this.ctrlVarProductDetails.ShowToBeWrittenState = false;
            this.ctrlVarProductDetails.Size = new Size(606, 26);
            this.ctrlVarProductDetails.StatusVisible = enumStatusVisibilty.Hide;
            this.ctrlVarProductDetails.TabIndex = 0;
            this.ctrlVarProductDetails.Text = "#ProductDetails (web link)#";
            this.ctrlVarProductDetails.VariableControlType = enumVariableControlType.HyperlinkLabel;
            this.ctrlVarProductDetails.WriteValueMode = enumWriteValueMode.Immediate;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScroll = true;
            base.Controls.Add(this.ctrlVarProductDetails);
            base.Controls.Add(this.ctrlVarMinTemperatureSeen);
            base.Controls.Add(this.ctrlVarMaxTemperatureSeen);
            base.Controls.Add(this.ctrlVarMaxTemperatureExceededCounter);
            base.Controls.Add(this.ctrlVarOverTemperatureOperationHours);
            base.Controls.Add(this.ctrlVarTemperatureIndicator);
            base.Controls.Add(this.ctrlVarCurrentSenorTemperature);
            base.Controls.Add(this.lblTemperatureMonitor);
            base.Controls.Add(this.ctrlVarOperationHours);
            base.Controls.Add(this.ctrlVarFirmwareRevision);
            base.Controls.Add(this.ctrlVarHardwareRevision);
            base.Controls.Add(this.btHelp);
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "ctrlDisplayInformationSensor";
            base.Size = new Size(607, 396);
            base.Controls.SetChildIndex(this.btHelp, 0);
            base.Controls.SetChildIndex(this.ctrlVarHardwareRevision, 0);
            base.Controls.SetChildIndex(this.ctrlVarFirmwareRevision, 0);
            base.Controls.SetChildIndex(this.ctrlVarOperationHours, 0);
            base.Controls.SetChildIndex(this.lblTemperatureMonitor, 0);
            base.Controls.SetChildIndex(this.ctrlVarCurrentSenorTemperature, 0);
            base.Controls.SetChildIndex(this.ctrlVarTemperatureIndicator, 0);
            base.Controls.SetChildIndex(this.ctrlVarOverTemperatureOperationHours, 0);
            base.Controls.SetChildIndex(this.ctrlVarMaxTemperatureExceededCounter, 0);
            base.Controls.SetChildIndex(this.ctrlVarMaxTemperatureSeen, 0);
            base.Controls.SetChildIndex(this.ctrlVarMinTemperatureSeen, 0);
            base.Controls.SetChildIndex(this.ctrlVarProductDetails, 0);
            this.ResumeLayout(false);
        }
    }
}
