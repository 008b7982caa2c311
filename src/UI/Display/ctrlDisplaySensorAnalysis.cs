/*
 * A WinForms display control that plots sensor analysis data on a DevExpress line chart with five
 * series (raw and evaluated amplitude, upper and lower threshold, state). Its trigger,
 * transmitter, load, save and help controls are bound to device variables by name. After device
 * initialisation it registers offline data items that all report to UIDatatItem_Update, which
 * moves each update onto the UI thread and routes it by variable name. Label items set axis
 * titles, legend texts and state-axis labels, while analysis data strings go through
 * FillAnalysisHistogram into chart points. A real connection change clears the chart, and hiding
 * the control writes the transmitter-activate button while the transmitter is flagged as
 * deactivated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.GenericControl;
using SELBERO.BaseUI.General;
using SELBERO.DTM.General;
using SELBERO.PF.BaseUi.UI.Display;
using SELBERO.PF.UDCGS.Dtm;

namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplaySensorAnalysis : ctrlBaseDisplayControl
    {
        private IContainer components;
        private ctrlVariableControl ctrlVarTriggerMode;
        private BaseButton btLoadFile;
        private BaseButton btSaveFile;
        private BaseButton btHelp;
        private BaseLabel lblTriggerState;
        private BaseButton btTriggerActivate;
        private BaseButton btTriggerCancel;
        private BaseButton btTransmitterActivate;
        private BaseButton btTransmitterDeactivate;

        /// <summary>
        /// Last connection state seen, so the chart is cleared only when the state actually flips
        /// and not on every repeated notification.
        /// </summary>
        private bool m_Connected;
        /// <summary>
        /// Copied from the IsVisible attribute of the transmitter-activate button variable; true
        /// while that button is visible, which PrepareSetInvisible reads as the transmitter being
        /// deactivated.
        /// </summary>
        private bool m_TransmitterDeactivated;
        private ToolTip toolTip;
        private ChartControl chartData;
        private BaseProgressBar progressReadAnalysis;

        public ctrlDisplaySensorAnalysis()
            : base(VAR.MenuSensorAnalysis.ToString())
        {
            // Must come before the bindings below, because it creates every control whose
            // VariableName is set here.
            InitializeComponent();

            HelpContextId = @"html\SensorAnalysis.html";

            //                                                                  *** Help ***
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            // The help page itself is named by HelpContextId above; the click handler is provided
            // by the base control.
            btHelp.Click += btHelp_Click;
            //                                                                  *** Dropdown lists ***
            ctrlVarTriggerMode.VariableName = VAR.VarTriggerMode.ToString();
            //                                                                  *** Buttons ***
            btLoadFile.VariableName = VAR.ButtonAnalysisLoadFile.ToString();
            btSaveFile.VariableName = VAR.ButtonAnalysisSaveFile.ToString();
            // Trigger activate and cancel share the designer location (4, 45), so at any time the
            // user sees whichever of the pair is visible.
            btTriggerActivate.VariableName = VAR.ButtonAnalysisTriggerActivate.ToString();
            btTriggerCancel.VariableName = VAR.ButtonAnalysisTriggerCancel.ToString();
            //                                                                  *** Label ***
            lblTriggerState.VariableName = VAR.VarTriggerState.ToString();
            //                                                                  *** Buttons ***
            btTransmitterActivate.VariableName = VAR.ButtonAnalysisTransmitterActivate.ToString();
            // Like the trigger pair, both transmitter buttons sit at the same location (4, 76).
            btTransmitterDeactivate.VariableName = VAR.ButtonAnalysisTransmitterDeactivate.ToString();
            //                                                                  *** Read progress ***
            progressReadAnalysis.BringToFront();
            progressReadAnalysis.VariableName = VAR.VarAnalysisReadIndex.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorAnalysis));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel3 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel5 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView5 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel6 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView6 = new DevExpress.XtraCharts.LineSeriesView();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlVarTriggerMode = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.btLoadFile = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSaveFile = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblTriggerState = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btTriggerActivate = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btTriggerCancel = new SELBERO.BaseUI.GenericControl.BaseButton();

            this.btTransmitterActivate = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btTransmitterDeactivate = new SELBERO.BaseUI.GenericControl.BaseButton();

            this.chartData = new DevExpress.XtraCharts.ChartControl();

            this.progressReadAnalysis = new SELBERO.BaseUI.GenericControl.BaseProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            this.SuspendLayout();

            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.BackColor = System.Drawing.Color.White;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.e_Dynamic;
            this.btHelp.Location = new System.Drawing.Point(607, 4);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 147;
            this.btHelp.TabStop = false;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlVarTriggerMode
            // 
            this.ctrlVarTriggerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarTriggerMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarTriggerMode.Location = new System.Drawing.Point(3, 9);
            this.ctrlVarTriggerMode.Name = "ctrlVarTriggerMode";
            this.ctrlVarTriggerMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.e_NothingWhenVariableIsReadOnly;
            this.ctrlVarTriggerMode.ShowToBeWrittenState = false;
            this.ctrlVarTriggerMode.Size = new System.Drawing.Size(340, 26);
            this.ctrlVarTriggerMode.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.e_OnlyWhenWriteMode;
            this.ctrlVarTriggerMode.TabIndex = 0;
            this.ctrlVarTriggerMode.Text = "#Trigger Mode#";
            this.ctrlVarTriggerMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarTriggerMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.e_WriteAfterCycleAndUpdate;
            // 
            // btLoadFile
            // 
            this.btLoadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoadFile.BackColor = System.Drawing.Color.White;
            this.btLoadFile.Location = new System.Drawing.Point(489, 4);
            this.btLoadFile.Name = "btLoadFile";
            this.btLoadFile.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoadFile.Size = new System.Drawing.Size(112, 33);
            this.btLoadFile.TabIndex = 148;
            this.btLoadFile.TabStop = false;
            this.btLoadFile.Text = "#Load File#";
            this.btLoadFile.UseVisualStyleBackColor = false;
            this.btLoadFile.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btSaveFile
            // 
            this.btSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSaveFile.BackColor = System.Drawing.Color.White;
            this.btSaveFile.Location = new System.Drawing.Point(371, 4);
            this.btSaveFile.Name = "btSaveFile";
            this.btSaveFile.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSaveFile.Size = new System.Drawing.Size(112, 33);
            this.btSaveFile.TabIndex = 149;
            this.btSaveFile.TabStop = false;
            this.btSaveFile.Text = "#Save File#";
            this.btSaveFile.UseVisualStyleBackColor = false;
            this.btSaveFile.ValueColor = System.Drawing.Color.Empty;
            // 
            // lblTriggerState
            // 
            this.lblTriggerState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTriggerState.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.lblTriggerState.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggerState.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.EnumText;
            this.lblTriggerState.Location = new System.Drawing.Point(183, 45);
            this.lblTriggerState.Name = "lblTriggerState";
            this.lblTriggerState.Size = new System.Drawing.Size(312, 23);
            this.lblTriggerState.TabIndex = 156;
            this.lblTriggerState.Text = "#Display in graphic#";
            this.lblTriggerState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTriggerState.UseMnemonic = false;
            this.lblTriggerState.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.e_WriteAfterCycleAndUpdate;
            // 
            // btTriggerActivate
            // 
            this.btTriggerActivate.BackColor = System.Drawing.Color.White;
            this.btTriggerActivate.Location = new System.Drawing.Point(4, 45);
            this.btTriggerActivate.Name = "btTriggerActivate";
            this.btTriggerActivate.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTriggerActivate.Size = new System.Drawing.Size(162, 25);
            this.btTriggerActivate.TabIndex = 157;
            this.btTriggerActivate.TabStop = false;
            this.btTriggerActivate.Text = "#ActivateTrigger#";
            this.btTriggerActivate.UseVisualStyleBackColor = false;
            this.btTriggerActivate.ValueColor = System.Drawing.Color.Empty;
            // 
            // btTriggerCancel
            // 
            this.btTriggerCancel.BackColor = System.Drawing.Color.White;
            this.btTriggerCancel.Location = new System.Drawing.Point(4, 45);
            this.btTriggerCancel.Name = "btTriggerCancel";
            this.btTriggerCancel.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTriggerCancel.Size = new System.Drawing.Size(162, 25);
            this.btTriggerCancel.TabIndex = 158;
            this.btTriggerCancel.TabStop = false;
            this.btTriggerCancel.Text = "#CancelTrigger#";
            this.btTriggerCancel.UseVisualStyleBackColor = false;
            this.btTriggerCancel.ValueColor = System.Drawing.Color.Empty;
            // 
            // btTransmitterActivate
            // 
            this.btTransmitterActivate.BackColor = System.Drawing.Color.White;
            this.btTransmitterActivate.Location = new System.Drawing.Point(4, 76);
            this.btTransmitterActivate.Name = "btTransmitterActivate";
            this.btTransmitterActivate.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTransmitterActivate.Size = new System.Drawing.Size(162, 25);
            this.btTransmitterActivate.TabIndex = 159;
            this.btTransmitterActivate.TabStop = false;
            this.btTransmitterActivate.Text = "#ActivateTransmitter#";
            this.btTransmitterActivate.UseVisualStyleBackColor = false;
            this.btTransmitterActivate.ValueColor = System.Drawing.Color.Empty;
            // 
            // btTransmitterDeactivate
            // 
            this.btTransmitterDeactivate.BackColor = System.Drawing.Color.White;
            this.btTransmitterDeactivate.Location = new System.Drawing.Point(4, 76);
            this.btTransmitterDeactivate.Name = "btTransmitterDeactivate";
            this.btTransmitterDeactivate.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTransmitterDeactivate.Size = new System.Drawing.Size(162, 25);
            this.btTransmitterDeactivate.TabIndex = 160;
            this.btTransmitterDeactivate.TabStop = false;
            this.btTransmitterDeactivate.Text = "#DeactivateTransmitter#";
            this.btTransmitterDeactivate.UseVisualStyleBackColor = false;
            this.btTransmitterDeactivate.ValueColor = System.Drawing.Color.Empty;
            // 
            // chartData
            // 
            this.chartData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chartData.CrosshairOptions.HighlightPoints = false;
            this.chartData.CrosshairOptions.ShowCrosshairLabels = false;
            this.chartData.CrosshairOptions.ShowGroupHeaders = false;
            this.chartData.CrosshairOptions.ShowOnlyInFocusedPane = false;
            xyDiagram1.AxisX.Range.Auto = false;
            xyDiagram1.AxisX.Range.MaxValueSerializable = "200";
            xyDiagram1.AxisX.Range.MinValueSerializable = "0";
            xyDiagram1.AxisX.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisX.Range.ScrollingRange.MaxValueSerializable = "200";
            xyDiagram1.AxisX.Range.ScrollingRange.MinValueSerializable = "0";
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Title.Visible = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Label.Angle = 270;
            xyDiagram1.AxisY.Range.Auto = false;
            xyDiagram1.AxisY.Range.MaxValueSerializable = "255";
            xyDiagram1.AxisY.Range.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisY.Range.ScrollingRange.MaxValueSerializable = "255";
            xyDiagram1.AxisY.Range.ScrollingRange.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            secondaryAxisY1.AxisID = 0;
            customAxisLabel1.AxisValueSerializable = "0";
            customAxisLabel1.Name = "AIR";
            customAxisLabel2.AxisValueSerializable = "1";
            customAxisLabel2.Name = "SINGLE";
            customAxisLabel3.AxisValueSerializable = "2";
            customAxisLabel3.Name = "DOUBLE";
            secondaryAxisY1.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel1,
            customAxisLabel2,
            customAxisLabel3});
            secondaryAxisY1.Label.Angle = 90;
            secondaryAxisY1.Name = "State";
            secondaryAxisY1.Range.Auto = false;
            secondaryAxisY1.Range.MaxValueSerializable = "2.1";
            secondaryAxisY1.Range.MinValueSerializable = "-0.1";
            secondaryAxisY1.Range.ScrollingRange.Auto = false;
            secondaryAxisY1.Range.ScrollingRange.MaxValueSerializable = "2.1";
            secondaryAxisY1.Range.ScrollingRange.MinValueSerializable = "-0.1";
            secondaryAxisY1.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisY1.Range.SideMarginsEnabled = true;
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1});
            this.chartData.Diagram = xyDiagram1;
            this.chartData.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
            this.chartData.Location = new System.Drawing.Point(5, 109);
            this.chartData.Name = "chartData";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel1.LineVisible = true;
            series1.Label = pointSeriesLabel1;
            series1.Name = "EvalAmplitude";
            series1.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            lineSeriesView1.Color = System.Drawing.Color.Blue;
            lineSeriesView1.LineStyle.Thickness = 1;
            series1.View = lineSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel2.LineVisible = true;
            series2.Label = pointSeriesLabel2;
            series2.Name = "RawAmplitude";
            series2.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series2.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            lineSeriesView2.Color = System.Drawing.Color.DarkGray;
            lineSeriesView2.LineStyle.Thickness = 1;
            series2.View = lineSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel3.LineVisible = true;
            series3.Label = pointSeriesLabel3;
            series3.Name = "UpperThreshold";
            series3.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series3.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            lineSeriesView3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(167)))), ((int)(((byte)(150)))));
            lineSeriesView3.LineStyle.Thickness = 1;
            series3.View = lineSeriesView3;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel4.LineVisible = true;
            series4.Label = pointSeriesLabel4;
            series4.Name = "LowerThreshold";
            series4.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series4.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            lineSeriesView4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            lineSeriesView4.LineStyle.Thickness = 1;
            series4.View = lineSeriesView4;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel5.LineVisible = true;
            series5.Label = pointSeriesLabel5;
            series5.Name = "State";
            series5.SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            series5.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            lineSeriesView5.AxisYName = "State";
            lineSeriesView5.Color = System.Drawing.Color.Gold;
            lineSeriesView5.LineStyle.Thickness = 1;
            series5.View = lineSeriesView5;
            this.chartData.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4,
            series5};
            pointSeriesLabel6.LineVisible = true;
            this.chartData.SeriesTemplate.Label = pointSeriesLabel6;
            this.chartData.SeriesTemplate.View = lineSeriesView6;
            this.chartData.Size = new System.Drawing.Size(635, 269);
            this.chartData.TabIndex = 170;
            this.chartData.TabStop = false;
            // 
            // progressReadAnalysis
            // 
            this.progressReadAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressReadAnalysis.Location = new System.Drawing.Point(5, 351);
            this.progressReadAnalysis.Maximum = 5;
            this.progressReadAnalysis.Name = "progressReadAnalysis";
            this.progressReadAnalysis.Size = new System.Drawing.Size(635, 27);
            this.progressReadAnalysis.TabIndex = 171;
            // 
            // ctrlDisplaySensorAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.progressReadAnalysis);
            this.Controls.Add(this.chartData);
            this.Controls.Add(this.lblTriggerState);
            this.Controls.Add(this.btSaveFile);
            this.Controls.Add(this.btLoadFile);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.ctrlVarTriggerMode);
            this.Controls.Add(this.btTriggerCancel);
            this.Controls.Add(this.btTriggerActivate);
            this.Controls.Add(this.btTransmitterDeactivate);
            this.Controls.Add(this.btTransmitterActivate);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorAnalysis";
            this.Size = new System.Drawing.Size(643, 381);

            this.Controls.SetChildIndex(this.btTransmitterActivate, 0);
            this.Controls.SetChildIndex(this.btTransmitterDeactivate, 0);
            this.Controls.SetChildIndex(this.btTriggerActivate, 0);
            this.Controls.SetChildIndex(this.btTriggerCancel, 0);
            this.Controls.SetChildIndex(this.ctrlVarTriggerMode, 0);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.btLoadFile, 0);
            this.Controls.SetChildIndex(this.btSaveFile, 0);
            this.Controls.SetChildIndex(this.lblTriggerState, 0);
            this.Controls.SetChildIndex(this.chartData, 0);
            this.Controls.SetChildIndex(this.progressReadAnalysis, 0);

            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).EndInit();

            this.ResumeLayout(false);
        }
        #endregion

        #region Internal class methods

        /// <summary>
        /// Fill the analysis histogram
        /// </summary>
        /// <param name="value">Analaysis data string ('\n' separate the different lines)</param>
        private void FillAnalysisHistogram(string value)
        {
            // Split the data in 5 lines
            List<string> lines = new List<string>();
            // Five slots are pre-filled with empty strings so every series gets a line even when
            // the data holds fewer; missing lines clear their series.
            for (int i = 0; i < 5; i++)
            {
                lines.Add("");
            }

            // An empty string leaves all five lines empty, which clears every series;
            // OnConnectionStatusChange relies on this.
            if (value != "")
            {
                string[] words = value.Split('\n');
                int nbLines = words.Length;
                // Lines beyond the fifth are ignored.
                if (nbLines > 5)
                {
                    nbLines = 5;
                }
                // Fill data in lines
                for (int i = 0; i < nbLines; i++)
                {
                    lines[i] = words[i];
                }
            }

            for (int s = 0; s < 5; s++)
            {
                Series currSerie = null;
                // Line index maps to series: 0 RawAmplitude, 1 EvalAmplitude, 2 UpperThreshold, 3
                // LowerThreshold, 4 State. For example "10;20\n30" gives RawAmplitude points
                // (0,10),(1,20), EvalAmplitude (0,30), and leaves the other three series empty.
                switch (s)
                {
                    case 0: // RawAmplitude
                        currSerie = chartData.Series["RawAmplitude"];
                        break;
                    case 1: // EvalAmplitude
                        currSerie = chartData.Series["EvalAmplitude"];
                        break;
                    case 2: // UpperThreshold
                        currSerie = chartData.Series["UpperThreshold"];
                        break;
                    case 3: // LowerThreshold
                        currSerie = chartData.Series["LowerThreshold"];
                        break;
                    case 4: // State
                        currSerie = chartData.Series["State"];
                        break;
                }
                // Remove all points if exist
                if (currSerie.Points.Count > 0)
                {
                    currSerie.Points.Clear();
                }
                // If data is not empty
                if (lines[s] != "")
                {
                    // Values within a line are separated by ';' and capped at 200 points, matching
                    // the fixed X axis range 0 to 200.
                    string[] words = lines[s].Split(';');
                    int nbValues = words.Length;
                    if (nbValues > 200)
                    {
                        nbValues = 200;
                    }
                    for (int i = 0; i < nbValues; i++)
                    {
                        // Each value is plotted against its position in the line; the primary Y
                        // axis is fixed at 0 to 255, and State values land on the secondary axis,
                        // whose labels sit at 0, 1 and 2.
                        int val = ToolFunctions.ToInt(words[i]);
                        currSerie.Points.Add(new SeriesPoint(i, new double[] { val }));
                    }
                }
            }
        }

        #endregion Internal class methods

        #region Override methods

        /// <summary>
        /// Prepare to set invisible the display control.
        /// (Deactivates transmitter if necessary)
        /// </summary>
        /// <returns>TRUE of the display control can be set invisible</returns>
        public override bool PrepareSetInvisible()
        {
            // Nothing is written unless the base control agrees to be hidden.
            bool ok = base.PrepareSetInvisible();
            if (ok)
            {
                if (m_TransmitterDeactivated)
                {
                    // Writes the activate button's variable so that, before the control is hidden,
                    // the transmitter is not left in the state the activate button is shown for.
                    btTransmitterActivate.WriteValue();
                }
            }

            return ok;
        }

        /// <summary>
        /// Called when a device have been selected and initialized
        /// </summary>
        protected override void OnInitialised()
        {
            // The base initialisation runs first, before this control's own data items are
            // registered.
            base.OnInitialised();

            // Every registration is on the offline dataset and shares one handler, which tells the
            // items apart by variable name and attribute.
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarAnalysisData.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisXAxis.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisYAxis.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisRawAmplitude.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisEvalAmplitude.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisUpperThreshold.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisLowerThreshold.ToString(), UIDatatItem_Update, enumVarAttribute.Label);
            // The state label is registered for both its Label and its EnumList, so the handler
            // can receive either attribute for this item.
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.LabelAnalysisState.ToString(), UIDatatItem_Update, enumVarAttribute.Label, enumVarAttribute.EnumList);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarAnalysisDataLoad.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
            // Only the IsVisible attribute is watched here; it drives m_TransmitterDeactivated.
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.ButtonAnalysisTransmitterActivate.ToString(), UIDatatItem_Update, enumVarAttribute.IsVisible);
        }

        /// <summary>
        /// Called when the connection status changes (connected/disconnected)
        /// </summary>
        /// <param name="connected">TRUE if we are connected; FALSE otherwise</param>
        protected override void OnConnectionStatusChange(bool connected)
        {
            base.OnConnectionStatusChange(connected);
            // Compares with the stored state, so only a real connect or disconnect wipes the
            // plotted data.
            if (m_Connected != connected)
            {
                m_Connected = connected;
                FillAnalysisHistogram("");
            }
        }

        /// <summary>
        /// Called when an item has been updated.
        /// </summary>
        /// <param name="item">Updated item</param>
        /// <param name="attribute">Updated item attribute</param>
        private void UIDatatItem_Update(UIDataItem item, enumVarAttribute attribute)
        {
            // Updates can arrive after disposal, including ones queued through BeginInvoke, so
            // they are dropped then.
            if (!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    // Re-posts the same call to the UI thread asynchronously and returns; the
                    // chart is then touched only from the thread that owns it.
                    this.BeginInvoke(new SELBERO.BaseUI.General.Action<UIDataItem, enumVarAttribute>(UIDatatItem_Update), item, attribute);
                }
                else
                {
                    if (item.VariableName == VAR.LabelAnalysisXAxis.ToString())
                    {
                        if (attribute == enumVarAttribute.Label)
                        {
                            ((XYDiagram)this.chartData.Diagram).AxisX.Title.Text = item.Label;
                        }
                    }
                    else if (item.VariableName == VAR.LabelAnalysisYAxis.ToString())
                    {
                        if (attribute == enumVarAttribute.Label)
                        {
                            ((XYDiagram)this.chartData.Diagram).AxisY.Title.Text = item.Label;
                        }
                    }
                    else if (item.VariableName == VAR.LabelAnalysisRawAmplitude.ToString())
                    {
                        // No attribute check is needed for these legend items, because only their
                        // Label attribute was registered.
                        this.chartData.Series["RawAmplitude"].LegendText = item.Label;
                    }
                    else if (item.VariableName == VAR.LabelAnalysisEvalAmplitude.ToString())
                    {
                        this.chartData.Series["EvalAmplitude"].LegendText = item.Label;
                    }
                    else if (item.VariableName == VAR.LabelAnalysisUpperThreshold.ToString())
                    {
                        this.chartData.Series["UpperThreshold"].LegendText = item.Label;
                    }
                    else if (item.VariableName == VAR.LabelAnalysisLowerThreshold.ToString())
                    {
                        this.chartData.Series["LowerThreshold"].LegendText = item.Label;
                    }
                    else if (item.VariableName == VAR.LabelAnalysisState.ToString())
                    {
                        if (attribute == enumVarAttribute.Label)
                        {
                            this.chartData.Series["State"].LegendText = item.Label;
                        }
                        else if (attribute == enumVarAttribute.EnumList)
                        {
                            // The State series view is tied to the secondary axis "State", so this
                            // is the axis carrying the custom labels at 0, 1 and 2.
                            AxisYBase axisY = ((LineSeriesView)this.chartData.Series["State"].View).AxisY;
                            foreach (EnumItem enumItem in item.EnumItemList)
                            {
                                foreach (CustomAxisLabel label in axisY.CustomLabels)
                                {
                                    // An enum item renames the custom label whose axis value
                                    // equals its Id; items with no matching label change nothing.
                                    if (ToolFunctions.ToInt(label.AxisValue) == enumItem.Id)
                                    {
                                        label.Name = enumItem.Text;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (item.VariableName == VAR.VarAnalysisData.ToString())
                    {
                        // Live analysis data replaces the whole chart each time it changes.
                        FillAnalysisHistogram(item.Value.ToString());
                    }
                    else if (item.VariableName == VAR.VarAnalysisDataLoad.ToString())
                    {
                        // Loaded data is plotted once, then the variable is set back to the
                        // "##RESET##" marker; if that write raises another update for this
                        // variable, this check makes it do nothing.
                        if (item.Value.ToString() != "##RESET##")
                        {
                            FillAnalysisHistogram(item.Value.ToString());
                            WriteVariable(enumDataset.Offline, VAR.VarAnalysisDataLoad.ToString(), ("##RESET##"));
                        }
                    }
                    else if (item.VariableName == VAR.ButtonAnalysisTransmitterActivate.ToString())
                    {
                        // A visible activate button is taken to mean the transmitter is currently
                        // deactivated.
                        m_TransmitterDeactivated = item.IsVisible;
                    }
                }
            }
        }

        #endregion
    }
}
