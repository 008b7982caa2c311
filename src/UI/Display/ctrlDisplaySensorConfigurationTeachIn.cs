/*
 * A WinForms display control for a sensor teach-in. It binds its buttons, labels, combo boxes and
 * progress bar to DTM variables by name, draws teach-in histograms in a DevExpress bar chart, and
 * colors a state label by the reported state. The constructor binds names after
 * InitializeComponent has built the controls, and OnInitialised registers data items whose updates
 * all arrive in UIDatatItem_Update. That handler switches to the UI thread and dispatches by
 * variable name. Histogram strings go through FillTeachinHistogram, and the message text, device
 * name and teach-in flag it collects are used by PrepareSetInvisible to confirm leaving the
 * display during a teach-in.
 */
#region Using directives ---------------------------------------------------

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SELBERO.PF.UDCGS.UI.Display
{
    #region Class ctrlDisplaySensorConfiguration -------------------------------


    /// <summary>
    /// The attribute hides this class from COM. The class is a base display control whose child
    /// controls find their values through the VariableName strings set in the constructor.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ctrlDisplaySensorConfigurationTeachIn : SELBERO.PF.BaseUi.UI.Display.ctrlBaseDisplayControl
    {
        /// <summary>
        /// Must equal the series name set in InitializeComponent, because FillTeachinHistogram
        /// looks the series up by this string.
        /// </summary>
        private const string CCURVE_AMPLITUDE = "Amplitude";

        /// <summary>
        /// Filled from MsgTeachInActive and VarDeviceName updates. Until those arrive, the
        /// confirmation in PrepareSetInvisible shows empty text and caption.
        /// </summary>
        private string m_MsgTeachInActive = "";
        private string m_DeviceName = "";
        /// <summary>
        /// Mirrors the visibility of the stop button, as reported through the ButtonTeachinStop
        /// item.
        /// </summary>
        private bool m_TeachinActive = false;
        /// <summary>
        /// Starts true, so the first report of a lost connection counts as a change and clears the
        /// chart.
        /// </summary>
        private bool m_Connected = true;

        /// <summary>
        /// The menu variable name passed to the base identifies this display.
        /// </summary>
        public ctrlDisplaySensorConfigurationTeachIn()
            : base(SELBERO.PF.UDCGS.Dtm.VAR.MenuSensorConfigurationTeachIn.ToString())
        {
            // Must run before the bindings below, since it creates every control they touch.
            InitializeComponent();
            base.HelpContextId = @"html\SensorConfigurationTeachIn.html";
            this.btHelp.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonContextHelp.ToString();
            // Help clicks go to the base class handler, which uses the HelpContextId set above.
            this.btHelp.Click += new System.EventHandler(base.btHelp_Click);

            this.ctrlVarTeachInMode.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarTeachInMode.ToString();
            this.ctrlVarTeachInThresholdDistance.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarTeachInThresholdDistance.ToString();
            this.btStartTeachIn.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachinStart.ToString();
            this.btStopTeachIn.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachinStop.ToString();
            this.btCancelTeachIn.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachinCancel.ToString();
            this.lblTeachInState.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarTeachInState.ToString();
            this.lblTeachInThresholdValues.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInThresholdValues.ToString();
            this.lblTeachInUpperThreshold.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInUpperThreshold.ToString();
            this.lblTeachInLowerThreshold.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInLowerThreshold.ToString();
            this.txtUpperThreshold.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarParameterSet4UpperThreshold.ToString();
            this.txtLowerThreshold.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarParameterSet4LowerThreshold.ToString();
            this.btHistogramSave.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachInHistogramSave.ToString();
            this.btHistogramLoad.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachInHistogramLoad.ToString();


            // The progress bar lies over the bottom strip of the chart, so it is raised to stay
            // visible.
            this.progressReadTeachin.BringToFront();
            this.progressReadTeachin.VariableName = SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinReadIndex.ToString();


            // Initial X labels every 10 (0, 10, …, 250). FillTeachinHistogram replaces them once
            // data arrives.
            DevExpress.XtraCharts.XYDiagram xyDiagram = (DevExpress.XtraCharts.XYDiagram)chartData.Diagram;
            DevExpress.XtraCharts.AxisX axis = xyDiagram.AxisX;
            for (int i = 0; i < 256; i += 10)
            {
                axis.CustomLabels.Add(new DevExpress.XtraCharts.CustomAxisLabel(i.ToString(), i));
            }
        }


        /// <summary>
        /// Frees the designer container when disposing, then lets the base release the control
        /// tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The start and stop buttons share location (4, 71) and size, so which
        /// one shows depends on visibility. The chart holds one bar series named "Amplitude", and
        /// the X axis is fixed to 0..255.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorConfigurationTeachIn));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            this.btStartTeachIn = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btCancelTeachIn = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblTeachInState = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblTeachInThresholdValues = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHistogramSave = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHistogramLoad = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblTeachInUpperThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.txtUpperThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.txtLowerThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblTeachInLowerThreshold = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btStopTeachIn = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.progressReadTeachin = new SELBERO.BaseUI.GenericControl.BaseProgressBar();
            this.chartData = new DevExpress.XtraCharts.ChartControl();
            this.ctrlVarTeachInThresholdDistance = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.ctrlVarTeachInMode = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // btStartTeachIn
            // 
            this.btStartTeachIn.BackColor = System.Drawing.Color.White;
            this.btStartTeachIn.Location = new System.Drawing.Point(4, 71);
            this.btStartTeachIn.Name = "btStartTeachIn";
            this.btStartTeachIn.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btStartTeachIn.Size = new System.Drawing.Size(152, 29);
            this.btStartTeachIn.TabIndex = 153;
            this.btStartTeachIn.TabStop = false;
            this.btStartTeachIn.Text = "#Start Teach-In#";
            this.btStartTeachIn.UseVisualStyleBackColor = false;
            this.btStartTeachIn.ValueColor = System.Drawing.Color.White;
            // 
            // btCancelTeachIn
            // 
            this.btCancelTeachIn.BackColor = System.Drawing.Color.White;
            this.btCancelTeachIn.Location = new System.Drawing.Point(162, 71);
            this.btCancelTeachIn.Name = "btCancelTeachIn";
            this.btCancelTeachIn.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btCancelTeachIn.Size = new System.Drawing.Size(152, 29);
            this.btCancelTeachIn.TabIndex = 154;
            this.btCancelTeachIn.TabStop = false;
            this.btCancelTeachIn.Text = "#Cancel Teach-In#";
            this.btCancelTeachIn.UseVisualStyleBackColor = false;
            this.btCancelTeachIn.ValueColor = System.Drawing.Color.White;
            // 
            // lblTeachInState
            // 
            this.lblTeachInState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTeachInState.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.lblTeachInState.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.EnumText;
            this.lblTeachInState.Location = new System.Drawing.Point(326, 71);
            this.lblTeachInState.Name = "lblTeachInState";
            this.lblTeachInState.Size = new System.Drawing.Size(243, 28);
            this.lblTeachInState.TabIndex = 155;
            this.lblTeachInState.Text = "#-/-#";
            this.lblTeachInState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTeachInState.UseMnemonic = false;
            this.lblTeachInState.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // lblTeachInThresholdValues
            // 
            this.lblTeachInThresholdValues.Location = new System.Drawing.Point(34, 110);
            this.lblTeachInThresholdValues.Name = "lblTeachInThresholdValues";
            this.lblTeachInThresholdValues.Size = new System.Drawing.Size(265, 24);
            this.lblTeachInThresholdValues.TabIndex = 156;
            this.lblTeachInThresholdValues.Text = "#TeachInThresholdValues#";
            this.lblTeachInThresholdValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTeachInThresholdValues.UseMnemonic = false;
            this.lblTeachInThresholdValues.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.ToolTip;
            this.btHelp.Location = new System.Drawing.Point(651, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 152;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btHistogramSave
            // 
            this.btHistogramSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHistogramSave.BackColor = System.Drawing.Color.White;
            this.btHistogramSave.Location = new System.Drawing.Point(415, 2);
            this.btHistogramSave.Name = "btHistogramSave";
            this.btHistogramSave.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHistogramSave.Size = new System.Drawing.Size(112, 33);
            this.btHistogramSave.TabIndex = 160;
            this.btHistogramSave.TabStop = false;
            this.btHistogramSave.Text = "#SaveToFile#";
            this.btHistogramSave.UseVisualStyleBackColor = false;
            this.btHistogramSave.ValueColor = System.Drawing.Color.White;
            // 
            // btHistogramLoad
            // 
            this.btHistogramLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHistogramLoad.BackColor = System.Drawing.Color.White;
            this.btHistogramLoad.Location = new System.Drawing.Point(533, 2);
            this.btHistogramLoad.Name = "btHistogramLoad";
            this.btHistogramLoad.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHistogramLoad.Size = new System.Drawing.Size(112, 33);
            this.btHistogramLoad.TabIndex = 161;
            this.btHistogramLoad.TabStop = false;
            this.btHistogramLoad.Text = "#LoadFile#";
            this.btHistogramLoad.UseVisualStyleBackColor = false;
            this.btHistogramLoad.ValueColor = System.Drawing.Color.White;
            // 
            // lblTeachInUpperThreshold
            // 
            this.lblTeachInUpperThreshold.Location = new System.Drawing.Point(34, 140);
            this.lblTeachInUpperThreshold.Name = "lblTeachInUpperThreshold";
            this.lblTeachInUpperThreshold.Size = new System.Drawing.Size(122, 24);
            this.lblTeachInUpperThreshold.TabIndex = 162;
            this.lblTeachInUpperThreshold.Text = "#UpperThreshold#";
            this.lblTeachInUpperThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTeachInUpperThreshold.UseMnemonic = false;
            this.lblTeachInUpperThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // txtUpperThreshold
            // 
            this.txtUpperThreshold.BackColor = System.Drawing.SystemColors.Control;
            this.txtUpperThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUpperThreshold.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Value;
            this.txtUpperThreshold.Location = new System.Drawing.Point(162, 141);
            this.txtUpperThreshold.Name = "txtUpperThreshold";
            this.txtUpperThreshold.Size = new System.Drawing.Size(63, 22);
            this.txtUpperThreshold.TabIndex = 163;
            this.txtUpperThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtUpperThreshold.UseMnemonic = false;
            this.txtUpperThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // txtLowerThreshold
            // 
            this.txtLowerThreshold.BackColor = System.Drawing.SystemColors.Control;
            this.txtLowerThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLowerThreshold.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Value;
            this.txtLowerThreshold.Location = new System.Drawing.Point(368, 141);
            this.txtLowerThreshold.Name = "txtLowerThreshold";
            this.txtLowerThreshold.Size = new System.Drawing.Size(63, 22);
            this.txtLowerThreshold.TabIndex = 165;
            this.txtLowerThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtLowerThreshold.UseMnemonic = false;
            this.txtLowerThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // lblTeachInLowerThreshold
            // 
            this.lblTeachInLowerThreshold.Location = new System.Drawing.Point(240, 140);
            this.lblTeachInLowerThreshold.Name = "lblTeachInLowerThreshold";
            this.lblTeachInLowerThreshold.Size = new System.Drawing.Size(122, 24);
            this.lblTeachInLowerThreshold.TabIndex = 164;
            this.lblTeachInLowerThreshold.Text = "#LowerThreshold#";
            this.lblTeachInLowerThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTeachInLowerThreshold.UseMnemonic = false;
            this.lblTeachInLowerThreshold.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btStopTeachIn
            // 
            this.btStopTeachIn.BackColor = System.Drawing.Color.White;
            this.btStopTeachIn.Location = new System.Drawing.Point(4, 71);
            this.btStopTeachIn.Name = "btStopTeachIn";
            this.btStopTeachIn.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btStopTeachIn.Size = new System.Drawing.Size(152, 29);
            this.btStopTeachIn.TabIndex = 166;
            this.btStopTeachIn.TabStop = false;
            this.btStopTeachIn.Text = "#Stop Teach-In#";
            this.btStopTeachIn.UseVisualStyleBackColor = false;
            this.btStopTeachIn.ValueColor = System.Drawing.Color.White;
            // 
            // progressReadTeachin
            // 
            this.progressReadTeachin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressReadTeachin.Location = new System.Drawing.Point(4, 394);
            this.progressReadTeachin.Maximum = 16;
            this.progressReadTeachin.Name = "progressReadTeachin";
            this.progressReadTeachin.Size = new System.Drawing.Size(678, 27);
            this.progressReadTeachin.TabIndex = 167;
            // 
            // chartData
            // 
            this.chartData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartData.CrosshairOptions.HighlightPoints = false;
            this.chartData.CrosshairOptions.ShowCrosshairLabels = false;
            this.chartData.CrosshairOptions.ShowGroupHeaders = false;
            this.chartData.CrosshairOptions.ShowOnlyInFocusedPane = false;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowHide = false;
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowRotate = false;
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowStagger = false;
            xyDiagram1.AxisX.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            xyDiagram1.AxisX.NumericOptions.Precision = 0;
            xyDiagram1.AxisX.Range.Auto = false;
            xyDiagram1.AxisX.Range.MaxValueSerializable = "255";
            xyDiagram1.AxisX.Range.MinValueSerializable = "0";
            xyDiagram1.AxisX.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisX.Range.ScrollingRange.MaxValueSerializable = "255";
            xyDiagram1.AxisX.Range.ScrollingRange.MinValueSerializable = "0";
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisX.Tickmarks.Length = 10;
            xyDiagram1.AxisX.Tickmarks.MinorLength = 5;
            xyDiagram1.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            xyDiagram1.AxisX.Title.Visible = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Label.Angle = 270;
            xyDiagram1.AxisY.Range.Auto = false;
            xyDiagram1.AxisY.Range.MaxValueSerializable = "256";
            xyDiagram1.AxisY.Range.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisY.Range.ScrollingRange.MaxValueSerializable = "256";
            xyDiagram1.AxisY.Range.ScrollingRange.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Tickmarks.Length = 10;
            xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chartData.Diagram = xyDiagram1;
            this.chartData.Legend.Visible = false;
            this.chartData.Location = new System.Drawing.Point(4, 169);
            this.chartData.Name = "chartData";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            sideBySideBarSeriesLabel1.LineVisible = true;
            series1.Label = sideBySideBarSeriesLabel1;
            series1.Name = "Amplitude";
            series1.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(167)))), ((int)(((byte)(150)))));
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series1.View = sideBySideBarSeriesView1;
            this.chartData.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.chartData.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            this.chartData.Size = new System.Drawing.Size(678, 252);
            this.chartData.TabIndex = 169;
            this.chartData.TabStop = false;
            // 
            // ctrlVarTeachInThresholdDistance
            // 
            this.ctrlVarTeachInThresholdDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarTeachInThresholdDistance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarTeachInThresholdDistance.Location = new System.Drawing.Point(0, 37);
            this.ctrlVarTeachInThresholdDistance.Name = "ctrlVarTeachInThresholdDistance";
            this.ctrlVarTeachInThresholdDistance.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.All;
            this.ctrlVarTeachInThresholdDistance.ShowToBeWrittenState = false;
            this.ctrlVarTeachInThresholdDistance.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarTeachInThresholdDistance.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarTeachInThresholdDistance.TabIndex = 1;
            this.ctrlVarTeachInThresholdDistance.Text = "#TeachInThresholdDistance#";
            this.ctrlVarTeachInThresholdDistance.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarTeachInThresholdDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // ctrlVarTeachInMode
            // 
            this.ctrlVarTeachInMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarTeachInMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarTeachInMode.Location = new System.Drawing.Point(0, 9);
            this.ctrlVarTeachInMode.Name = "ctrlVarTeachInMode";
            this.ctrlVarTeachInMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.All;
            this.ctrlVarTeachInMode.ShowToBeWrittenState = false;
            this.ctrlVarTeachInMode.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarTeachInMode.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Hide;
            this.ctrlVarTeachInMode.TabIndex = 0;
            this.ctrlVarTeachInMode.Text = "#TeachInMode#";
            this.ctrlVarTeachInMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarTeachInMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // ctrlDisplaySensorConfigurationTeachIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.progressReadTeachin);
            this.Controls.Add(this.txtLowerThreshold);
            this.Controls.Add(this.lblTeachInLowerThreshold);
            this.Controls.Add(this.txtUpperThreshold);
            this.Controls.Add(this.lblTeachInUpperThreshold);
            this.Controls.Add(this.btHistogramLoad);
            this.Controls.Add(this.btHistogramSave);
            this.Controls.Add(this.lblTeachInThresholdValues);
            this.Controls.Add(this.lblTeachInState);
            this.Controls.Add(this.btCancelTeachIn);
            this.Controls.Add(this.ctrlVarTeachInThresholdDistance);
            this.Controls.Add(this.ctrlVarTeachInMode);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.chartData);
            this.Controls.Add(this.btStartTeachIn);
            this.Controls.Add(this.btStopTeachIn);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorConfigurationTeachIn";
            this.Size = new System.Drawing.Size(685, 424);
            this.Controls.SetChildIndex(this.btStopTeachIn, 0);
            this.Controls.SetChildIndex(this.btStartTeachIn, 0);
            this.Controls.SetChildIndex(this.chartData, 0);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.ctrlVarTeachInMode, 0);
            this.Controls.SetChildIndex(this.ctrlVarTeachInThresholdDistance, 0);
            this.Controls.SetChildIndex(this.btCancelTeachIn, 0);
            this.Controls.SetChildIndex(this.lblTeachInState, 0);
            this.Controls.SetChildIndex(this.lblTeachInThresholdValues, 0);
            this.Controls.SetChildIndex(this.btHistogramSave, 0);
            this.Controls.SetChildIndex(this.btHistogramLoad, 0);
            this.Controls.SetChildIndex(this.lblTeachInUpperThreshold, 0);
            this.Controls.SetChildIndex(this.txtUpperThreshold, 0);
            this.Controls.SetChildIndex(this.lblTeachInLowerThreshold, 0);
            this.Controls.SetChildIndex(this.txtLowerThreshold, 0);
            this.Controls.SetChildIndex(this.progressReadTeachin, 0);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Stays null here; Dispose checks for that before disposing it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarTeachInMode;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarTeachInThresholdDistance;
        private SELBERO.BaseUI.GenericControl.BaseButton btStartTeachIn;
        private SELBERO.BaseUI.GenericControl.BaseButton btCancelTeachIn;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblTeachInState;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblTeachInThresholdValues;
        private SELBERO.BaseUI.GenericControl.BaseButton btHistogramSave;
        private SELBERO.BaseUI.GenericControl.BaseButton btHistogramLoad;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblTeachInUpperThreshold;
        private SELBERO.BaseUI.GenericControl.BaseLabel txtUpperThreshold;
        private SELBERO.BaseUI.GenericControl.BaseLabel txtLowerThreshold;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblTeachInLowerThreshold;
        private SELBERO.BaseUI.GenericControl.BaseButton btStopTeachIn;
        private SELBERO.BaseUI.GenericControl.BaseProgressBar progressReadTeachin;
        private DevExpress.XtraCharts.ChartControl chartData;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;


        /// <summary>
        /// Parses a ';'-separated list of bin counts, plots it as bars, and zooms both axes around
        /// the non-zero bins. An empty string only clears the points and resets the ranges, which
        /// is how a connection change blanks the chart.
        /// </summary>
        private void FillTeachinHistogram(string value)
        {
            DevExpress.XtraCharts.Series serie = chartData.Series[CCURVE_AMPLITUDE];
            DevExpress.XtraCharts.XYDiagram xyDiagram = (DevExpress.XtraCharts.XYDiagram)chartData.Diagram;


            serie.Points.Clear();
            // Reset before parsing, so empty input leaves a blank 0..256 view.
            xyDiagram.AxisX.Range.SetMinMaxValues(0, 256);
            xyDiagram.AxisY.Range.SetMinMaxValues(0, 256);

            if (value != "")
            {
                // Each element's position is its bin index, and ToInt turns it into a count.
                string[] values = value.Split(';');
                int maxValue = 0;
                int first = -1;
                int last = 0;
                int last2 = 0;

                // Every element is read as data, the last bin too. For "0;3;5;0" this reads
                // indices 0..3, giving first = 1 and last = 3.
                for (int i = 0; i < values.Length; i++)
                {
                    int v = SELBERO.DTM.General.ToolFunctions.ToInt(values[i]);
                    if (v > maxValue)
                    {
                        maxValue = v;
                    }
                    if (v > 0)
                    {
                        last = i + 1;
                        if (first < 0)
                            first = i;
                    }
                }

                // Adds 20 counts of headroom. For example, a peak of 5 gives a Y maximum of 25.
                xyDiagram.AxisY.Range.MaxValue = maxValue + 20;




                // Pads five bins to the left and rounds down to a multiple of 5. For example,
                // first = 12 gives 7 and then 5, while first = 3 gives -2 and is clamped to 0. If
                // every bin is zero, first stays -1 and ends at 0.
                first -= 5;
                if (first < 0)
                    first = 0;
                else
                    first = (first / 5) * 5;

                // Pads to the right and rounds down to a multiple of 5. For example, last = 3
                // gives 8 and then 5, and last = 10 gives 15.
                last2 = last + 5;
                last2 = (last2 / 5) * 5;
                if (last2 == last)
                    last2 += 5;
                xyDiagram.AxisX.Range.SetMinMaxValues(first, last2);
                // Narrow views (span under 150) get labels every 5, wide ones every 10, always
                // across the whole 0..255 axis.
                if ((last2 - first) < 150)
                {
                    DevExpress.XtraCharts.AxisX axis = ((DevExpress.XtraCharts.XYDiagram)chartData.Diagram).AxisX;
                    axis.CustomLabels.Clear();
                    for (int i = 0; i < 256; i += 5)
                    {
                        axis.CustomLabels.Add(new DevExpress.XtraCharts.CustomAxisLabel(i.ToString(), i));
                    }
                }
                else
                {
                    DevExpress.XtraCharts.AxisX axis = ((DevExpress.XtraCharts.XYDiagram)chartData.Diagram).AxisX;
                    axis.CustomLabels.Clear();
                    for (int i = 0; i < 256; i += 10)
                    {
                        axis.CustomLabels.Add(new DevExpress.XtraCharts.CustomAxisLabel(i.ToString(), i));
                    }
                }


                // Walks the visible window. Indices past the parsed list plot as 0, and bin i is
                // added at argument i + 1.
                for (int i = first; i <= last2; i++)
                {
                    int v = 0;
                    if (i < values.Length)
                    {
                        v = SELBERO.DTM.General.ToolFunctions.ToInt(values[i]);
                    }

                    serie.Points.Add(new DevExpress.XtraCharts.SeriesPoint(i + 1, new double[] { v }));
                }
            }

        }


        /// <summary>
        /// Lets the base decide first. If hiding is allowed while a teach-in runs, the user is
        /// asked whether to proceed.
        /// </summary>
        public override bool PrepareSetInvisible()
        {
            bool retVal = base.PrepareSetInvisible();
            if (retVal && m_TeachinActive)
            {
                if (MessageBox.Show(this, m_MsgTeachInActive, m_DeviceName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // OK writes the cancel button's value, asking for the running teach-in to be
                    // cancelled, and the display is allowed to hide.
                    this.btCancelTeachIn.WriteValue();
                }
                else
                {
                    // Choosing Cancel keeps the display visible.
                    retVal = false;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Registers each item together with the attribute whose change is reported: Value for data
        /// and state, WriteMode for text labels, and IsVisible for the stop button.
        /// </summary>
        protected override void OnInitialised()
        {
            base.OnInitialised();
            // Teach-in state is read from the device's values, while the data, texts and
            // stop-button visibility come from the DTM's own. Each item must be registered under
            // the dataset it lives in.
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Online, SELBERO.PF.UDCGS.Dtm.VAR.VarTeachInState.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.Value);



            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinData.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInXAxis.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.WriteMode);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInYAxis.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.WriteMode);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.MsgTeachInActive.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.WriteMode);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.VarDeviceName.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinDataLoad.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachinStop.ToString(), UIDatatItem_Update, SELBERO.BaseUI.Classes.enumVarAttribute.IsVisible);


        }

        /// <summary>
        /// Acts only on a real change of status, so repeated reports of the same status leave the
        /// chart alone.
        /// </summary>
        protected override void OnConnectionStatusChange(bool connected)
        {
            base.OnConnectionStatusChange(connected);
            if (m_Connected != connected)
            {
                m_Connected = connected;
                // Clears the plotted histogram, because its data belonged to the previous
                // connection state.
                FillTeachinHistogram("");
            }
        }

        /// <summary>
        /// Receives every registered item update and routes it by variable name and attribute.
        /// </summary>
        private void UIDatatItem_Update(SELBERO.BaseUI.Classes.UIDataItem item, SELBERO.BaseUI.Classes.enumVarAttribute attribute)
        {
            // Updates can still arrive after disposal, and touching the controls then would fail.
            if (!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    // Re-enters this method on the UI thread without waiting, because the chart
                    // and labels may only be changed there.
                    this.BeginInvoke(new SELBERO.BaseUI.General.Action<SELBERO.BaseUI.Classes.UIDataItem, SELBERO.BaseUI.Classes.enumVarAttribute>(UIDatatItem_Update), new object[] { item, attribute });
                }
                else
                {
                    if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.VarTeachInState.ToString())
                    {
                        // Picks label colors by state number: 0 gray, 3 green, 4 blue, 5 yellow, 7
                        // red.
                        switch (SELBERO.DTM.General.ToolFunctions.ToInt(item.Value))
                        {
                            case 0:
                                this.lblTeachInState.BackColor = Color.LightGray;
                                this.lblTeachInState.ForeColor = Color.Black;
                                break;
                            case 3:
                                this.lblTeachInState.BackColor = Color.LightGreen;
                                this.lblTeachInState.ForeColor = Color.Black;
                                break;
                            case 4:
                                this.lblTeachInState.BackColor = Color.Blue;
                                this.lblTeachInState.ForeColor = Color.White;
                                break;
                            case 5:
                                this.lblTeachInState.BackColor = Color.Yellow;
                                this.lblTeachInState.ForeColor = Color.Black;
                                break;
                            case 7:
                                this.lblTeachInState.BackColor = Color.Red;
                                this.lblTeachInState.ForeColor = Color.White;
                                break;
                            // Any other state, including non-numeric values after ToInt, takes the
                            // control's own colors.
                            default:
                                this.lblTeachInState.BackColor = this.BackColor;
                                this.lblTeachInState.ForeColor = this.ForeColor;
                                break;
                        }
                    }

                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInXAxis.ToString())
                    {
                        // Axis titles come from the item's label text and change only on WriteMode
                        // notifications.
                        if (attribute == SELBERO.BaseUI.Classes.enumVarAttribute.WriteMode)
                        {
                            ((DevExpress.XtraCharts.XYDiagram)chartData.Diagram).AxisX.Title.Text = item.Label;
                        }
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.LabelTeachInYAxis.ToString())
                    {
                        if (attribute == SELBERO.BaseUI.Classes.enumVarAttribute.WriteMode)
                        {
                            ((DevExpress.XtraCharts.XYDiagram)chartData.Diagram).AxisY.Title.Text = item.Label;
                        }
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinData.ToString())
                    {
                        // Live teach-in data is redrawn on each value change.
                        FillTeachinHistogram(item.Value.ToString());
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.MsgTeachInActive.ToString())
                    {
                        m_MsgTeachInActive = item.Label;
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.VarDeviceName.ToString())
                    {
                        m_DeviceName = item.Label;
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinDataLoad.ToString())
                    {
                        // "##RESET##" marks an already-consumed load, so it is not drawn.
                        if (item.Value.ToString() != "##RESET##")
                        {
                            FillTeachinHistogram(item.Value.ToString());

                            // Writing the marker back clears the loaded string. If that write
                            // raises an update, the check above ignores it.
                            base.WriteVariable(SELBERO.BaseUI.enumDataset.Offline, SELBERO.PF.UDCGS.Dtm.VAR.VarTeachinDataLoad.ToString(), "##RESET##");
                        }
                    }
                    else if (item.VariableName == SELBERO.PF.UDCGS.Dtm.VAR.ButtonTeachinStop.ToString())
                    {
                        // Stop-button visibility is the only teach-in-running signal that
                        // PrepareSetInvisible reads.
                        m_TeachinActive = item.IsVisible;
                    }
                }
            }
        }
    }
    #endregion
}
