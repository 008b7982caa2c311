/*
 * Shows a live time trend of three sensor channels (state, parameter set and amplitude) in a
 * swift-plot chart, and lets the user save, reload and clear it. Records arrive as pipe-separated
 * strings through UIDatatItem_Update, which moves onto the UI thread and passes them to
 * AddDataToTrend. That method parses a timestamp and three values, thins live data by the chosen
 * cycle time, adds one point per series and, in follow mode, slides the X window forward. Accepted
 * records are kept in m_TrendList, which btSave_Click joins with newlines and the load branch
 * splits again. ClearTrend resets the points, the list and a two-minute X window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using System.Runtime.InteropServices;

using SELBERO.DTM.General;
using SELBERO.PF.UDCGS.Dtm; 

using SELBERO.BaseUI;
using SELBERO.BaseUI.General;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.UI.Display;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.UDCGS.UI.Controls;



using DevExpress.XtraCharts;

namespace SELBERO.PF.UDCGS.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplaySensorObservationTrend : ctrlBaseDisplayControl
    {
        /// <summary>
        /// Binds each child control to its device variable by name, then prepares the chart.
        /// </summary>
        public ctrlDisplaySensorObservationTrend() :
            base(VAR.MenuSensorObserveTrend.ToString())
        {
            InitializeComponent();

            //---------------------------------------------------------
            // Help
            //---------------------------------------------------------
            HelpContextId = "html\\SensorObservationTrend.html";
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new EventHandler(btHelp_Click);


            chkTrendMeasurementValue.VariableName = VAR.VarTrendAmplitude.ToString();
            chkTrendState.VariableName = VAR.VarTrendState.ToString();
            chkTrendParameterSet.VariableName = VAR.VarTrendParameterSet.ToString();

            btDelete.VariableName = VAR.ButtonTrendClear.ToString();

            btSave.VariableName = VAR.ButtonTrendSave.ToString();
            btOpen.VariableName = VAR.ButtonTrendOpen.ToString();

            chkFollowMode.VariableName = VAR.VarTrendFollowMode.ToString();
            // Follow mode and cycle time are written as soon as they change, so the trend reacts
            // without a separate apply step.
            chkFollowMode.WriteValueMode = enumWriteValueMode.Immediate;

            ctrlVarMeasureCycle.VariableName = VAR.VarTrendCycleTime.ToString();
            ctrlVarMeasureCycle.ShowEnumItems = enumSDKShowEnumItems.Labelliste;
            ctrlVarMeasureCycle.WriteValueMode = enumWriteValueMode.Immediate;

            lblDistance.VariableName = VAR.VarDistanceText.ToString();

            ctrlLEDOutputStateAir.VariableName = VAR.VarOutputStateAir.ToString();
            ctrlLEDOutputStateSingle.VariableName = VAR.VarOutputStateSingle.ToString();
            ctrlLEDOutputStateDouble.VariableName = VAR.VarOutputStateDouble.ToString();

            btSave.Click += new EventHandler(btSave_Click);

            // The list must exist before InitChart, because InitChart calls ClearTrend, which
            // clears m_TrendList.
            m_TrendList = new List<string>();
            InitChart();
        }

        /// <summary>
        /// Curve names must equal the Name of the series created in InitializeComponent, because
        /// every lookup goes through chartData.Series[name].
        /// </summary>
        private const string CCURVE_AMPLITUDE = "Amplitude";
        private const string CCURVE_STATE = "State";
        private const string CCURVE_PARAMETERSET = "ParameterSet";

        private const string CYAXIS_AMPLITUDE = "Amplitude";
        private const string CYAXIS_STATE = "State";
        private const string CYAXIS_PARAMETERSET = "ParameterSet";
        /// <summary>
        /// Number of value fields that follow the timestamp in one trend record.
        /// </summary>
        private const int CANZCURVES = 3;

        private System.Windows.Forms.Panel panelDistance;
        private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutputStateAir;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblDistance;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingStart;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingSettings;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.BaseUI.GenericControl.BaseCheckBox chkTrendMeasurementValue;
        private SELBERO.BaseUI.GenericControl.BaseCheckBox chkTrendParameterSet;
        private SELBERO.BaseUI.GenericControl.BaseCheckBox chkTrendState;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingStop;
        private SELBERO.BaseUI.GenericControl.BaseButton btOpen;
        private SELBERO.BaseUI.GenericControl.BaseButton btSave;
        private SELBERO.BaseUI.GenericControl.BaseCheckBox chkFollowMode;
        private System.Windows.Forms.Panel panelButtons;
        /// <summary>
        /// Last live record string that was processed; an identical string arriving again is not
        /// plotted twice.
        /// </summary>
        private string m_LastTrendData = "";
        /// <summary>
        /// Set after a file load, so the next live record clears the loaded trend before it is
        /// plotted.
        /// </summary>
        private bool m_DataFromFile = false;
        /// <summary>
        /// Minimum spacing in ms between plotted live samples; 200 applies until a cycle time value
        /// arrives.
        /// </summary>
        private int m_TimeIntervall = 200;
        /// <summary>
        /// Timestamp of the last accepted live sample; resetting it to MinValue lets the next
        /// sample through the interval check.
        /// </summary>
        private DateTime m_LastUpdate = DateTime.MinValue;
        /// <summary>
        /// Stays 0 until the first positive range value has been applied to the amplitude Y axis.
        /// </summary>
        private int m_MeasurementDistance = 0;
        private List<string> m_TrendList;
        private ChartControl chartData;
        private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutputStateDouble;
        private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutputStateSingle;
        private SELBERO.BaseUI.GenericControl.BaseButton btDelete;
        private System.Windows.Forms.Timer timerHintUnload;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblLoggingActiveHint;
        private SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl ctrlVarMeasureCycle;
        private System.Windows.Forms.Timer timerLoggingStop;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout. The chart gets three secondary Y axes with fixed ranges (amplitude
        /// 0..1200, state -0.5..2.5 with labels at 0, 1 and 2, parameter set 0.8..4.2 with labels
        /// at 1 to 4), a seconds-based date-time X axis, and series hidden until their variables
        /// switch them on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorObservationTrend));
            DevExpress.XtraCharts.SwiftPlotDiagram swiftPlotDiagram1 = new DevExpress.XtraCharts.SwiftPlotDiagram();
            DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY swiftPlotDiagram1SecondaryAxisY1 = new DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY();
            DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY swiftPlotDiagram1SecondaryAxisY2 = new DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel3 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY swiftPlotDiagram1SecondaryAxisY3 = new DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel5 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel6 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel7 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel8 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView1 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView2 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView3 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView4 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView5 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            this.panelDistance = new System.Windows.Forms.Panel();
            this.ctrlLEDOutputStateDouble = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
            this.ctrlLEDOutputStateSingle = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
            this.ctrlLEDOutputStateAir = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
            this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.ctrlVarMeasureCycle = new SELBERO.PF.UDCGS.UI.Controls.ctrlDTMVariableControl();
            this.btDelete = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.chkTrendMeasurementValue = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.btOpen = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSave = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.chkTrendParameterSet = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.chkFollowMode = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.chkTrendState = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoggingStop = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoggingStart = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoggingSettings = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.timerHintUnload = new System.Windows.Forms.Timer(this.components);
            this.lblLoggingActiveHint = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.timerLoggingStop = new System.Windows.Forms.Timer(this.components);
            this.chartData = new DevExpress.XtraCharts.ChartControl();
            this.panelDistance.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView5)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDistance
            // 
            this.panelDistance.Controls.Add(this.ctrlLEDOutputStateDouble);
            this.panelDistance.Controls.Add(this.ctrlLEDOutputStateSingle);
            this.panelDistance.Controls.Add(this.ctrlLEDOutputStateAir);
            this.panelDistance.Controls.Add(this.lblDistance);
            this.panelDistance.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDistance.Location = new System.Drawing.Point(0, 332);
            this.panelDistance.Name = "panelDistance";
            this.panelDistance.Size = new System.Drawing.Size(733, 51);
            this.panelDistance.TabIndex = 153;
            // 
            // ctrlLEDOutputStateDouble
            // 
            this.ctrlLEDOutputStateDouble.BackColor = System.Drawing.Color.Transparent;
            this.ctrlLEDOutputStateDouble.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.ctrlLEDOutputStateDouble.Location = new System.Drawing.Point(333, 5);
            this.ctrlLEDOutputStateDouble.Name = "ctrlLEDOutputStateDouble";
            this.ctrlLEDOutputStateDouble.Rectangular = true;
            this.ctrlLEDOutputStateDouble.ShowBorder = false;
            this.ctrlLEDOutputStateDouble.Size = new System.Drawing.Size(31, 41);
            this.ctrlLEDOutputStateDouble.TabIndex = 3;
            this.ctrlLEDOutputStateDouble.TabStop = false;
            this.ctrlLEDOutputStateDouble.Value = 0;
            // 
            // ctrlLEDOutputStateSingle
            // 
            this.ctrlLEDOutputStateSingle.BackColor = System.Drawing.Color.Transparent;
            this.ctrlLEDOutputStateSingle.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.ctrlLEDOutputStateSingle.Location = new System.Drawing.Point(296, 5);
            this.ctrlLEDOutputStateSingle.Name = "ctrlLEDOutputStateSingle";
            this.ctrlLEDOutputStateSingle.Rectangular = true;
            this.ctrlLEDOutputStateSingle.ShowBorder = false;
            this.ctrlLEDOutputStateSingle.Size = new System.Drawing.Size(31, 41);
            this.ctrlLEDOutputStateSingle.TabIndex = 2;
            this.ctrlLEDOutputStateSingle.TabStop = false;
            this.ctrlLEDOutputStateSingle.Value = 0;
            // 
            // ctrlLEDOutputStateAir
            // 
            this.ctrlLEDOutputStateAir.BackColor = System.Drawing.Color.Transparent;
            this.ctrlLEDOutputStateAir.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.ctrlLEDOutputStateAir.Location = new System.Drawing.Point(259, 5);
            this.ctrlLEDOutputStateAir.Name = "ctrlLEDOutputStateAir";
            this.ctrlLEDOutputStateAir.Rectangular = true;
            this.ctrlLEDOutputStateAir.ShowBorder = false;
            this.ctrlLEDOutputStateAir.Size = new System.Drawing.Size(31, 41);
            this.ctrlLEDOutputStateAir.TabIndex = 1;
            this.ctrlLEDOutputStateAir.TabStop = false;
            this.ctrlLEDOutputStateAir.Value = 0;
            // 
            // lblDistance
            // 
            this.lblDistance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(177)))), ((int)(((byte)(192)))));
            this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDistance.Dataset = SELBERO.BaseUI.enumDataset.Online;
            this.lblDistance.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDistance.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Full;
            this.lblDistance.Location = new System.Drawing.Point(25, 5);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(228, 41);
            this.lblDistance.TabIndex = 0;
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDistance.UseMnemonic = false;
            this.lblDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.White;
            this.panelButtons.Controls.Add(this.ctrlVarMeasureCycle);
            this.panelButtons.Controls.Add(this.btDelete);
            this.panelButtons.Controls.Add(this.chkTrendMeasurementValue);
            this.panelButtons.Controls.Add(this.btOpen);
            this.panelButtons.Controls.Add(this.btSave);
            this.panelButtons.Controls.Add(this.chkTrendParameterSet);
            this.panelButtons.Controls.Add(this.chkFollowMode);
            this.panelButtons.Controls.Add(this.chkTrendState);
            this.panelButtons.Controls.Add(this.btHelp);
            this.panelButtons.Controls.Add(this.btLoggingStop);
            this.panelButtons.Controls.Add(this.btLoggingStart);
            this.panelButtons.Controls.Add(this.btLoggingSettings);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 1);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(733, 68);
            this.panelButtons.TabIndex = 160;
            // 
            // ctrlVarMeasureCycle
            // 
            this.ctrlVarMeasureCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarMeasureCycle.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarMeasureCycle.LabelWidth = 90;
            this.ctrlVarMeasureCycle.Location = new System.Drawing.Point(127, 5);
            this.ctrlVarMeasureCycle.Name = "ctrlVarMeasureCycle";
            this.ctrlVarMeasureCycle.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Labelliste;
            this.ctrlVarMeasureCycle.ShowToBeWrittenState = false;
            this.ctrlVarMeasureCycle.Size = new System.Drawing.Size(212, 26);
            this.ctrlVarMeasureCycle.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.PIN;
            this.ctrlVarMeasureCycle.TabIndex = 0;
            this.ctrlVarMeasureCycle.Text = "#MeasureCycle#";
            this.ctrlVarMeasureCycle.UnitsValue = "Units";
            this.ctrlVarMeasureCycle.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarMeasureCycle.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btDelete
            // 
            this.btDelete.BackColor = System.Drawing.Color.White;
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.LabelUsage = SELBERO.BaseUI.enumLabelUsage.OnlyLabel;
            this.btDelete.Location = new System.Drawing.Point(93, 3);
            this.btDelete.Name = "btDelete";
            this.btDelete.OnlyLabelObserver = true;
            this.btDelete.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDelete.Size = new System.Drawing.Size(28, 28);
            this.btDelete.TabIndex = 168;
            this.btDelete.TabStop = false;
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.ValueColor = System.Drawing.Color.Empty;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // chkTrendMeasurementValue
            // 
            this.chkTrendMeasurementValue.BackColor = System.Drawing.Color.White;
            this.chkTrendMeasurementValue.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendMeasurementValue.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTrendMeasurementValue.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendMeasurementValue.Location = new System.Drawing.Point(5, 42);
            this.chkTrendMeasurementValue.Name = "chkTrendMeasurementValue";
            this.chkTrendMeasurementValue.ShowToBeWrittenState = false;
            this.chkTrendMeasurementValue.Size = new System.Drawing.Size(145, 20);
            this.chkTrendMeasurementValue.TabIndex = 1;
            this.chkTrendMeasurementValue.Text = "Amplitude";
            this.chkTrendMeasurementValue.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendMeasurementValue.UseVisualStyleBackColor = false;
            this.chkTrendMeasurementValue.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btOpen
            // 
            this.btOpen.BackColor = System.Drawing.Color.White;
            this.btOpen.Image = ((System.Drawing.Image)(resources.GetObject("btOpen.Image")));
            this.btOpen.LabelUsage = SELBERO.BaseUI.enumLabelUsage.OnlyLabel;
            this.btOpen.Location = new System.Drawing.Point(63, 3);
            this.btOpen.Name = "btOpen";
            this.btOpen.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btOpen.Size = new System.Drawing.Size(28, 28);
            this.btOpen.TabIndex = 164;
            this.btOpen.TabStop = false;
            this.btOpen.UseVisualStyleBackColor = false;
            this.btOpen.ValueColor = System.Drawing.Color.Empty;
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.White;
            this.btSave.Image = ((System.Drawing.Image)(resources.GetObject("btSave.Image")));
            this.btSave.LabelUsage = SELBERO.BaseUI.enumLabelUsage.OnlyLabel;
            this.btSave.Location = new System.Drawing.Point(34, 3);
            this.btSave.Name = "btSave";
            this.btSave.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSave.Size = new System.Drawing.Size(28, 28);
            this.btSave.TabIndex = 162;
            this.btSave.TabStop = false;
            this.btSave.UseVisualStyleBackColor = false;
            this.btSave.ValueColor = System.Drawing.Color.Empty;
            // 
            // chkTrendParameterSet
            // 
            this.chkTrendParameterSet.BackColor = System.Drawing.Color.White;
            this.chkTrendParameterSet.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendParameterSet.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTrendParameterSet.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendParameterSet.Location = new System.Drawing.Point(296, 42);
            this.chkTrendParameterSet.Name = "chkTrendParameterSet";
            this.chkTrendParameterSet.ShowToBeWrittenState = false;
            this.chkTrendParameterSet.Size = new System.Drawing.Size(251, 20);
            this.chkTrendParameterSet.TabIndex = 3;
            this.chkTrendParameterSet.Text = "Parameter set";
            this.chkTrendParameterSet.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendParameterSet.UseVisualStyleBackColor = false;
            this.chkTrendParameterSet.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // chkFollowMode
            // 
            this.chkFollowMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkFollowMode.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.chkFollowMode.Image = ((System.Drawing.Image)(resources.GetObject("chkFollowMode.Image")));
            this.chkFollowMode.LabelUsage = SELBERO.BaseUI.enumLabelUsage.OnlyLabel;
            this.chkFollowMode.Location = new System.Drawing.Point(5, 3);
            this.chkFollowMode.Name = "chkFollowMode";
            this.chkFollowMode.Size = new System.Drawing.Size(28, 28);
            this.chkFollowMode.TabIndex = 163;
            this.chkFollowMode.TabStop = false;
            this.chkFollowMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkFollowMode.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkFollowMode.UseVisualStyleBackColor = false;
            // 
            // chkTrendState
            // 
            this.chkTrendState.BackColor = System.Drawing.Color.White;
            this.chkTrendState.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendState.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTrendState.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendState.Location = new System.Drawing.Point(156, 42);
            this.chkTrendState.Name = "chkTrendState";
            this.chkTrendState.ShowToBeWrittenState = false;
            this.chkTrendState.Size = new System.Drawing.Size(134, 20);
            this.chkTrendState.TabIndex = 2;
            this.chkTrendState.Text = "State";
            this.chkTrendState.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendState.UseVisualStyleBackColor = false;
            this.chkTrendState.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.BackColor = System.Drawing.Color.White;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumLabelUsage.OnlyLabel;
            this.btHelp.Location = new System.Drawing.Point(690, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(40, 40);
            this.btHelp.TabIndex = 150;
            this.btHelp.TabStop = false;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btLoggingStop
            // 
            this.btLoggingStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingStop.BackColor = System.Drawing.Color.White;
            this.btLoggingStop.Image = ((System.Drawing.Image)(resources.GetObject("btLoggingStop.Image")));
            this.btLoggingStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoggingStop.Location = new System.Drawing.Point(374, 2);
            this.btLoggingStop.Name = "btLoggingStop";
            this.btLoggingStop.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingStop.Size = new System.Drawing.Size(178, 40);
            this.btLoggingStop.TabIndex = 156;
            this.btLoggingStop.TabStop = false;
            this.btLoggingStop.Text = "#Stop logging#";
            this.btLoggingStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoggingStop.UseVisualStyleBackColor = false;
            this.btLoggingStop.ValueColor = System.Drawing.Color.Empty;
            this.btLoggingStop.Visible = false;
            // 
            // btLoggingStart
            // 
            this.btLoggingStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingStart.BackColor = System.Drawing.Color.White;
            this.btLoggingStart.Image = ((System.Drawing.Image)(resources.GetObject("btLoggingStart.Image")));
            this.btLoggingStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoggingStart.Location = new System.Drawing.Point(374, 3);
            this.btLoggingStart.Name = "btLoggingStart";
            this.btLoggingStart.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingStart.Size = new System.Drawing.Size(178, 40);
            this.btLoggingStart.TabIndex = 152;
            this.btLoggingStart.TabStop = false;
            this.btLoggingStart.Text = "#Start logging#";
            this.btLoggingStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoggingStart.UseVisualStyleBackColor = false;
            this.btLoggingStart.ValueColor = System.Drawing.Color.Empty;
            this.btLoggingStart.Visible = false;
            // 
            // btLoggingSettings
            // 
            this.btLoggingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingSettings.BackColor = System.Drawing.Color.White;
            this.btLoggingSettings.Location = new System.Drawing.Point(553, 2);
            this.btLoggingSettings.Name = "btLoggingSettings";
            this.btLoggingSettings.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingSettings.Size = new System.Drawing.Size(135, 40);
            this.btLoggingSettings.TabIndex = 151;
            this.btLoggingSettings.TabStop = false;
            this.btLoggingSettings.Text = "#Settings for data logging#";
            this.btLoggingSettings.UseVisualStyleBackColor = false;
            this.btLoggingSettings.ValueColor = System.Drawing.SystemColors.Control;
            this.btLoggingSettings.Visible = false;
            // 
            // timerHintUnload
            // 
            this.timerHintUnload.Interval = 1500;
            this.timerHintUnload.Tick += new System.EventHandler(this.timerHintUnload_Tick);
            // 
            // lblLoggingActiveHint
            // 
            this.lblLoggingActiveHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoggingActiveHint.BackColor = System.Drawing.SystemColors.Info;
            this.lblLoggingActiveHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLoggingActiveHint.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoggingActiveHint.Location = new System.Drawing.Point(0, 72);
            this.lblLoggingActiveHint.Name = "lblLoggingActiveHint";
            this.lblLoggingActiveHint.Size = new System.Drawing.Size(730, 54);
            this.lblLoggingActiveHint.TabIndex = 166;
            this.lblLoggingActiveHint.Text = "#MeasureCycle#";
            this.lblLoggingActiveHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoggingActiveHint.UseHandling = true;
            this.lblLoggingActiveHint.UseMnemonic = false;
            this.lblLoggingActiveHint.UseValidity = false;
            this.lblLoggingActiveHint.Visible = false;
            this.lblLoggingActiveHint.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // timerLoggingStop
            // 
            this.timerLoggingStop.Interval = 1000;
            this.timerLoggingStop.Tick += new System.EventHandler(this.timerLoggingStop_Tick);
            // 
            // chartData
            // 
            this.chartData.CrosshairOptions.HighlightPoints = false;
            this.chartData.CrosshairOptions.ShowCrosshairLabels = false;
            this.chartData.CrosshairOptions.ShowGroupHeaders = false;
            this.chartData.CrosshairOptions.ShowOnlyInFocusedPane = false;
            swiftPlotDiagram1.AxisX.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Second;
            swiftPlotDiagram1.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Second;
            swiftPlotDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
            swiftPlotDiagram1.AxisX.DateTimeOptions.FormatString = "hh:mm:ss";
            swiftPlotDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram1.AxisX.Range.SideMarginsEnabled = true;
            swiftPlotDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1.AxisY.Range.AlwaysShowZeroLevel = false;
            swiftPlotDiagram1.AxisY.Range.Auto = false;
            swiftPlotDiagram1.AxisY.Range.MaxValueSerializable = "10.01";
            swiftPlotDiagram1.AxisY.Range.MinValueSerializable = "2.69";
            swiftPlotDiagram1.AxisY.Range.ScrollingRange.Auto = false;
            swiftPlotDiagram1.AxisY.Range.ScrollingRange.MaxValueSerializable = "20";
            swiftPlotDiagram1.AxisY.Range.ScrollingRange.MinValueSerializable = "-10";
            swiftPlotDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram1.AxisY.Range.SideMarginsEnabled = true;
            swiftPlotDiagram1.AxisY.Visible = false;
            swiftPlotDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1.EnableAxisXScrolling = true;
            swiftPlotDiagram1.EnableAxisXZooming = true;
            swiftPlotDiagram1SecondaryAxisY1.Alignment = DevExpress.XtraCharts.AxisAlignment.Near;
            swiftPlotDiagram1SecondaryAxisY1.AxisID = 0;
            swiftPlotDiagram1SecondaryAxisY1.Label.Angle = 270;
            swiftPlotDiagram1SecondaryAxisY1.Name = "Amplitude";
            swiftPlotDiagram1SecondaryAxisY1.Range.Auto = false;
            swiftPlotDiagram1SecondaryAxisY1.Range.MaxValueSerializable = "1200";
            swiftPlotDiagram1SecondaryAxisY1.Range.MinValueSerializable = "0";
            swiftPlotDiagram1SecondaryAxisY1.Range.ScrollingRange.Auto = false;
            swiftPlotDiagram1SecondaryAxisY1.Range.ScrollingRange.MaxValueSerializable = "1200";
            swiftPlotDiagram1SecondaryAxisY1.Range.ScrollingRange.MinValueSerializable = "0";
            swiftPlotDiagram1SecondaryAxisY1.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY1.Range.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY1.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            swiftPlotDiagram1SecondaryAxisY1.Title.Text = "Amplitude";
            swiftPlotDiagram1SecondaryAxisY1.Title.Visible = true;
            swiftPlotDiagram1SecondaryAxisY1.Visible = false;
            swiftPlotDiagram1SecondaryAxisY1.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1SecondaryAxisY2.AxisID = 1;
            customAxisLabel1.AxisValueSerializable = "0";
            customAxisLabel1.Name = "Double";
            customAxisLabel2.AxisValueSerializable = "1";
            customAxisLabel2.Name = "Single";
            customAxisLabel3.AxisValueSerializable = "2";
            customAxisLabel3.Name = "Air";
            swiftPlotDiagram1SecondaryAxisY2.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel1,
            customAxisLabel2,
            customAxisLabel3});
            swiftPlotDiagram1SecondaryAxisY2.Label.Angle = 90;
            swiftPlotDiagram1SecondaryAxisY2.Name = "State";
            swiftPlotDiagram1SecondaryAxisY2.Range.Auto = false;
            swiftPlotDiagram1SecondaryAxisY2.Range.MaxValueSerializable = "2.5";
            swiftPlotDiagram1SecondaryAxisY2.Range.MinValueSerializable = "-0.5";
            swiftPlotDiagram1SecondaryAxisY2.Range.ScrollingRange.Auto = false;
            swiftPlotDiagram1SecondaryAxisY2.Range.ScrollingRange.MaxValueSerializable = "2.5";
            swiftPlotDiagram1SecondaryAxisY2.Range.ScrollingRange.MinValueSerializable = "-0.5";
            swiftPlotDiagram1SecondaryAxisY2.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY2.Range.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY2.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            swiftPlotDiagram1SecondaryAxisY2.Title.Text = "State";
            swiftPlotDiagram1SecondaryAxisY2.Title.Visible = true;
            swiftPlotDiagram1SecondaryAxisY2.Visible = false;
            swiftPlotDiagram1SecondaryAxisY2.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1SecondaryAxisY3.AxisID = 2;
            customAxisLabel5.AxisValueSerializable = "1";
            customAxisLabel5.Name = "Set 1";
            customAxisLabel6.AxisValueSerializable = "2";
            customAxisLabel6.Name = "Set 2";
            customAxisLabel7.AxisValueSerializable = "3";
            customAxisLabel7.Name = "Set 3";
            customAxisLabel8.AxisValueSerializable = "4";
            customAxisLabel8.Name = "Set 4";
            swiftPlotDiagram1SecondaryAxisY3.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel5,
            customAxisLabel6,
            customAxisLabel7,
            customAxisLabel8});
            swiftPlotDiagram1SecondaryAxisY3.Label.Angle = 90;
            swiftPlotDiagram1SecondaryAxisY3.Name = "Parameter set";
            swiftPlotDiagram1SecondaryAxisY3.Range.Auto = false;
            swiftPlotDiagram1SecondaryAxisY3.Range.MaxValueSerializable = "4.2";
            swiftPlotDiagram1SecondaryAxisY3.Range.MinValueSerializable = "0.8";
            swiftPlotDiagram1SecondaryAxisY3.Range.ScrollingRange.Auto = false;
            swiftPlotDiagram1SecondaryAxisY3.Range.ScrollingRange.MaxValueSerializable = "4.2";
            swiftPlotDiagram1SecondaryAxisY3.Range.ScrollingRange.MinValueSerializable = "0.8";
            swiftPlotDiagram1SecondaryAxisY3.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY3.Range.SideMarginsEnabled = true;
            swiftPlotDiagram1SecondaryAxisY3.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            swiftPlotDiagram1SecondaryAxisY3.Title.Text = "Parameter set";
            swiftPlotDiagram1SecondaryAxisY3.Title.Visible = true;
            swiftPlotDiagram1SecondaryAxisY3.Visible = false;
            swiftPlotDiagram1SecondaryAxisY3.VisibleInPanesSerializable = "-1";
            swiftPlotDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SwiftPlotDiagramSecondaryAxisY[] {
            swiftPlotDiagram1SecondaryAxisY1,
            swiftPlotDiagram1SecondaryAxisY2,
            swiftPlotDiagram1SecondaryAxisY3});
            this.chartData.Diagram = swiftPlotDiagram1;
            this.chartData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartData.Legend.Visible = false;
            this.chartData.Location = new System.Drawing.Point(0, 69);
            this.chartData.Name = "chartData";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.Name = "Amplitude";
            swiftPlotSeriesView1.AxisYName = "Amplitude";
            series1.View = swiftPlotSeriesView1;
            series1.Visible = false;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series2.Name = "State";
            swiftPlotSeriesView2.AxisYName = "State";
            series2.View = swiftPlotSeriesView2;
            series2.Visible = false;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series3.Name = "ParameterSet";
            swiftPlotSeriesView3.AxisYName = "Parameter set";
            series3.View = swiftPlotSeriesView3;
            series3.Visible = false;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series4.Name = "Dummy";
            series4.View = swiftPlotSeriesView4;
            this.chartData.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4};
            this.chartData.SeriesTemplate.View = swiftPlotSeriesView5;
            this.chartData.Size = new System.Drawing.Size(733, 263);
            this.chartData.TabIndex = 4;
            this.chartData.Scroll += new DevExpress.XtraCharts.ChartScrollEventHandler(this.chartData_Scroll);
            this.chartData.Zoom += new DevExpress.XtraCharts.ChartZoomEventHandler(this.chartData_Zoom);
            // 
            // ctrlDisplaySensorObservationTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.chartData);
            this.Controls.Add(this.lblLoggingActiveHint);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelDistance);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorObservationTrend";
            this.Size = new System.Drawing.Size(733, 383);
            this.Controls.SetChildIndex(this.panelDistance, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.lblLoggingActiveHint, 0);
            this.Controls.SetChildIndex(this.chartData, 0);
            this.panelDistance.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1SecondaryAxisY3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartData)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Colours the three curves and their axes; ClearTrend then sets the starting X window.
        /// </summary>
        private void InitChart()
        {
            //--------------------------------------------
            // Series initialisieren
            //--------------------------------------------
            InitSeries(CCURVE_AMPLITUDE, Color.FromArgb(0,153,255));
            InitSeries(CCURVE_STATE, Color.FromArgb(0,102,0));
            InitSeries(CCURVE_PARAMETERSET, Color.FromArgb(255,0,255));

            ClearTrend();
        }

        /// <summary>
        /// Gives the series, its Y axis line, title and tick labels the same colour, so each curve
        /// can be matched to its own axis.
        /// </summary>
        private void InitSeries(string name, Color color)
        {
            Series series = chartData.Series[name];
            SwiftPlotDiagramAxisYBase axisy = ((SwiftPlotSeriesView)series.View).AxisY;
            series.View.Color = color;
            axisy.Color = color;
            axisy.Title.TextColor = color;
            axisy.Label.TextColor = color;
        }

        /// <summary>
        /// Replaces the Y axis title of the named series with the label text supplied by the
        /// device.
        /// </summary>
        private void SetAxisLabel(string name, string label)
        {
            Axis2D axisy = ((SwiftPlotSeriesView)chartData.Series[name].View).AxisY;
            axisy.Title.Text = label;
        }

        /// <summary>
        /// Renames custom axis labels from an enum list: each item's Id is matched against a
        /// label's AxisValue. For example, State Id 1 renames the label at 1. Items with no label
        /// at their Id are ignored, and the break stops at the first match.
        /// </summary>
        private void SetAxisValues(string name, List<EnumItem> list)
        {
            SwiftPlotDiagramAxisYBase axisy = ((SwiftPlotSeriesView)chartData.Series[name].View).AxisY;
            foreach (EnumItem item in list)
            {
                foreach (CustomAxisLabel label in ((Axis2D)axisy).CustomLabels)
                {
                    if (ToolFunctions.ToInt(label.AxisValue) == item.Id)
                    {
                        label.Name = item.Text;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides a series together with its Y axis, so a hidden curve leaves no empty axis
        /// behind.
        /// </summary>
        private void SetSeriesVisible(string name, bool visible)
        {
            Series series = chartData.Series[name];
            SwiftPlotDiagramAxisYBase axisy = ((SwiftPlotSeriesView)series.View).AxisY;
            series.Visible = visible;
            ((Axis2D)axisy).Visible = visible;
        }

        private void UpdateYAxis(string seriesname)
        {
        }

        /// <summary>
        /// Parses one record "timestamp|state|parameterSet|amplitude" and plots it. The timestamp
        /// must match yyyy/MM/dd HH:mm:ss.fff exactly. Returns the parsed time, or MinValue if
        /// there are fewer than four fields or the time does not parse. The time is returned even
        /// when the sample is skipped by the interval check.
        /// </summary>
        private DateTime AddDataToTrend(string data, bool fromfile)
        {
            DateTime result = DateTime.MinValue;

            string[] datafield = data.Split('|');
            if (datafield.Length >= 4)
            {
                result = DateTime.MinValue;
                try
                {
                    result = DateTime.ParseExact(datafield[0], "yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                }
                catch { }
                // A failed parse leaves result at MinValue, so unparsable records are dropped
                // here.
                if (result > DateTime.MinValue)
                {
                    bool success = true;
                    // File data skips thinning, so every stored record is drawn.
                    if (!fromfile)
                    {
                        // A record stamped exactly at m_LastUpdate skips the spacing check and is
                        // plotted.
                        if (m_LastUpdate != result)
                        {
                            TimeSpan time = result.Subtract(m_LastUpdate);
                            // Example: with m_TimeIntervall 1000, a sample 400 ms after the last
                            // accepted one is dropped, while one 1000 ms or more later is accepted
                            // and becomes the new reference.
                            if (time.TotalMilliseconds >= m_TimeIntervall)
                            {
                                m_LastUpdate = result;
                            }
                            else
                            {
                                success = false;
                            }
                        }
                    }

                    if(success)
                    { 
                        // Field 1 feeds State, field 2 feeds ParameterSet and field 3 feeds
                        // Amplitude, in that order. If a later field fails to parse, the earlier
                        // series already hold their points, but the record is not added to
                        // m_TrendList.
                        for(int i = 1; i <= CANZCURVES; i++)
                        {
                            string seriesname = "";
                            switch(i)
                            {
                                case 1:
                                    seriesname = CCURVE_STATE;
                                    break;
                                case 2:
                                    seriesname = CCURVE_PARAMETERSET;
                                    break;
                                case 3:
                                    seriesname = CCURVE_AMPLITUDE;
                                    break;
                                default:
                                    success = false;
                                    break;
                            }
                            if (!success) 
                                break;
                            double value = 0.0;
                            try
                            {
                                value = double.Parse(datafield[i], CultureInfo.InvariantCulture.NumberFormat);
                            }
                            catch
                            {
                                success = false;
                                break;
                            }
                            Series series = chartData.Series[seriesname];
                            series.Points.Add(new SeriesPoint(result, value));

                            // Follow mode keeps the newest sample in view by sliding the whole X
                            // window once a sample reaches its right edge.
                            if (this.chkFollowMode.Checked)
                            {
                                SwiftPlotDiagramAxisXBase axisx = ((SwiftPlotSeriesView)series.View).AxisX;
                                TimeSpan axisdelta = ((DateTime)axisx.Range.MaxValue) - ((DateTime)axisx.Range.MinValue);
                                // The lead is about 1/24 of the visible span. Example: a
                                // two-minute window is 120000 ms, and 0.041666 × 120000 truncates
                                // to 4999 ms, so the new maximum sits about 5 s past the sample.
                                int delay = (int)(0.041666 * axisdelta.TotalMilliseconds);
                                DateTime newmax = result.AddMilliseconds(delay);
                                if (((DateTime)axisx.Range.MaxValue) <= result)
                                {
                                    // Min and max move by the same delta, so the window keeps its
                                    // width while it scrolls.
                                    TimeSpan delta = newmax - ((DateTime)axisx.Range.MaxValue);
                                    try
                                    {
                                        axisx.Range.MaxValue = newmax;
                                        axisx.Range.ScrollingRange.MaxValue = newmax;
                                        axisx.Range.MinValue = ((DateTime)axisx.Range.MinValue) + delta; // min rückt nach
                                    }
                                    catch {}
                                }
                            }
                        }
                        if (success)
                        {
                            // Only records that produced all three points are kept, so a saved
                            // trend reloads the same points.
                            m_TrendList.Add(data);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Removes all points and the saved-record list, and sets the visible and scrollable X
        /// range of each series to now through now plus two minutes.
        /// </summary>
        private void ClearTrend()
        {
            chartData.Series[CCURVE_AMPLITUDE].Points.Clear();
            chartData.Series[CCURVE_STATE].Points.Clear();
            chartData.Series[CCURVE_PARAMETERSET].Points.Clear();
            DateTime dminmax = DateTime.Now;
            SwiftPlotDiagramAxisXBase axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_AMPLITUDE].View).AxisX;
            axisx.Range.ScrollingRange.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            axisx.Range.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_STATE].View).AxisX;
            axisx.Range.ScrollingRange.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            axisx.Range.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_PARAMETERSET].View).AxisX;
            axisx.Range.ScrollingRange.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            axisx.Range.SetMinMaxValues(dminmax, dminmax.AddMinutes(2));
            m_TrendList.Clear();
        }

        /// <summary>
        /// Losing the connection discards the plotted points and the record list.
        /// </summary>
        protected override void OnConnectionStatusChange(bool connected)
        {
            base.OnConnectionStatusChange(connected);
            if (!connected)
            {
                ClearTrend();
            }
        }

        public override bool PrepareSetInvisible()
        {
            return base.PrepareSetInvisible();
        }

        /// <summary>
        /// Keeps the distance panel at the bottom edge: of the control when it is taller than the
        /// scroll minimum, otherwise of the scroll area. Example: height 383 with a 51-pixel panel
        /// gives Top 332.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (panelDistance != null)
            {
                if (this.Height > this.AutoScrollMinSize.Height)
                    panelDistance.Top = (this.Height - panelDistance.Height);
                else
                    panelDistance.Top = (this.AutoScrollMinSize.Height - panelDistance.Height);
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Subscribes to the trend variables. Only the live trend data comes from the online
        /// dataset; settings and the file-load channel come from the offline dataset.
        /// </summary>
        protected override void OnInitialised()
        {
            base.OnInitialised();
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarTrendAmplitude.ToString(), UIDatatItem_Update, enumVarAttribute.Value, enumVarAttribute.Label);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarTrendState.ToString(), UIDatatItem_Update, enumVarAttribute.Value, enumVarAttribute.Label, enumVarAttribute.EnumList);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarTrendParameterSet.ToString(), UIDatatItem_Update, enumVarAttribute.Value, enumVarAttribute.Label, enumVarAttribute.EnumList);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarTrendCycleTime.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(enumDataset.Online, VAR.VarTrendData.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarTrendDataLoad.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
            DisplayManager.AddUIDataItem(enumDataset.Offline, VAR.VarRangeMax.ToString(), UIDatatItem_Update, enumVarAttribute.Value);
        }

        /// <summary>
        /// Single dispatcher for all subscribed variables. Calls from other threads are re-posted
        /// with BeginInvoke so that chart and controls are changed only on the UI thread. Disposed
        /// controls ignore late updates.
        /// </summary>
        private void UIDatatItem_Update(UIDataItem item, enumVarAttribute attribute)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new SELBERO.BaseUI.General.Action<UIDataItem, enumVarAttribute>(UIDatatItem_Update), item, attribute);
                return;
            }

            if (item.VariableName == VAR.VarTrendAmplitude.ToString())
            {
                switch (attribute)
                {
                    case enumVarAttribute.Value:
                        // A non-zero value shows the curve. The value 1 also resets the interval
                        // reference, so the first sample after enabling is plotted at once.
                        int Value = ToolFunctions.ToInt(item.Value);
                        SetSeriesVisible(CCURVE_AMPLITUDE, (Value != 0));
                        UpdateYAxis(CCURVE_AMPLITUDE);
                        if (Value == 1)
                        {
                            m_LastUpdate = DateTime.MinValue;
                        }
                        break;
                    case enumVarAttribute.Label:
                        SetAxisLabel(CCURVE_AMPLITUDE, item.Label);
                        break;
                    default:
                        break;
                }
            }
            else if (item.VariableName == VAR.VarTrendState.ToString())
            {
                switch (attribute)
                {
                    case enumVarAttribute.Value:
                        int Value = ToolFunctions.ToInt(item.Value);
                        SetSeriesVisible(CCURVE_STATE, (Value != 0));
                        UpdateYAxis(CCURVE_STATE);
                        if (Value == 1)
                        {
                            m_LastUpdate = DateTime.MinValue;
                        }
                        break;
                    case enumVarAttribute.Label:
                        SetAxisLabel(CCURVE_STATE, item.Label);
                        break;
                    case enumVarAttribute.EnumList:
                        SetAxisValues(CCURVE_STATE, item.EnumItemList);
                        break;
                    default:
                        break;
                }
            }
            else if (item.VariableName == VAR.VarTrendParameterSet.ToString())
            {
                switch (attribute)
                {
                    case enumVarAttribute.Value:
                        int Value = ToolFunctions.ToInt(item.Value);
                        SetSeriesVisible(CCURVE_PARAMETERSET, (Value != 0));
                        UpdateYAxis(CCURVE_PARAMETERSET);
                        if (Value == 1)
                        {
                            m_LastUpdate = DateTime.MinValue;
                        }
                        break;
                    case enumVarAttribute.Label:
                        SetAxisLabel(CCURVE_PARAMETERSET, item.Label);
                        break;
                    case enumVarAttribute.EnumList:
                        SetAxisValues(CCURVE_PARAMETERSET, item.EnumItemList);
                        break;
                    default:
                        break;
                }
            }
            else if (item.VariableName == VAR.VarTrendCycleTime.ToString())
            {
                // Maps the selected list index to a spacing in ms: 0 to 9 cover 100 ms up to one
                // hour, and any other index gives 0, which disables thinning. The reference is
                // reset so the new spacing applies from the next sample.
                int index = ToolFunctions.ToInt(item.Value);
                switch (index)
                {
                    case 0:
                        m_TimeIntervall = 100;
                        break;
                    case 1:
                        m_TimeIntervall = 250;
                        break;
                    case 2:
                        m_TimeIntervall = 500;
                        break;
                    case 3:
                        m_TimeIntervall = 1000;
                        break;
                    case 4:
                        m_TimeIntervall = 10 * 1000;
                        break;
                    case 5:
                        m_TimeIntervall = 20 * 1000;
                        break;
                    case 6:
                        m_TimeIntervall = 60 * 1000;
                        break;
                    case 7:
                        m_TimeIntervall = 10 * 60 * 1000;
                        break;
                    case 8:
                        m_TimeIntervall = 30 * 60 * 1000;
                        break;
                    case 9:
                        m_TimeIntervall = 3600 * 1000;
                        break;
                    default:
                        m_TimeIntervall = 0;
                        break;
                }
                m_LastUpdate = DateTime.MinValue;
            }
            else if (item.VariableName == VAR.VarTrendData.ToString())
            {
                string Value = item.Value.ToString();
                // Live data after a file load first clears the loaded points, so file and live
                // samples are not mixed.
                if (m_DataFromFile)
                {
                    m_DataFromFile = false;
                    ClearTrend();
                }
                // The value may be reported again unchanged; comparing with the last string keeps
                // one record from being plotted twice.
                if (Value != m_LastTrendData)
                {
                    m_LastTrendData = Value;
                    AddDataToTrend(Value, false);
                }
            }
            else if (item.VariableName == VAR.VarTrendDataLoad.ToString())
            {
                string Value = item.Value.ToString();
                if (Value != "")
                {
                    // Writing an empty string back consumes the load request, so the same content
                    // is not loaded again; an empty value is ignored by the check above.
                    WriteVariable(enumDataset.Offline, VAR.VarTrendDataLoad.ToString(), "");
                    // Records are newline-separated, matching the format btSave_Click writes.
                    string[] values = Value.Split('\n');
                    DateTime DMIN = DateTime.MinValue;
                    DateTime DMAX = DateTime.MinValue;
                    DateTime DLAST = DateTime.MinValue;

                    m_DataFromFile = true;
                    this.ClearTrend();
                    foreach (string item1 in values)
                    {
                        // DMIN is the first and DMAX the last parseable timestamp in file order,
                        // so the X range assumes records are stored chronologically.
                        DLAST = AddDataToTrend(item1, true);
                        if (DLAST != DateTime.MinValue)
                        {
                            if (DMIN == DateTime.MinValue)
                                DMIN = DLAST;
                            DMAX = DLAST;
                        }
                    }
                    // Fits the visible and scrollable X range of each series to the loaded time
                    // span. If no line had a valid timestamp, the range stays as ClearTrend left
                    // it.
                    if ((DMIN != DateTime.MinValue) && (DMAX != DateTime.MinValue))
                    {
                        SwiftPlotDiagramAxisXBase axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_AMPLITUDE].View).AxisX;
                        axisx.Range.MinValue = DMIN;
                        axisx.Range.MaxValue = DMAX;
                        axisx.Range.ScrollingRange.MinValue = DMIN;
                        axisx.Range.ScrollingRange.MaxValue = DMAX;
                        axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_STATE].View).AxisX;
                        axisx.Range.MinValue = DMIN;
                        axisx.Range.MaxValue = DMAX;
                        axisx.Range.ScrollingRange.MinValue = DMIN;
                        axisx.Range.ScrollingRange.MaxValue = DMAX;
                        axisx = ((SwiftPlotSeriesView)chartData.Series[CCURVE_PARAMETERSET].View).AxisX;
                        axisx.Range.MinValue = DMIN;
                        axisx.Range.MaxValue = DMAX;
                        axisx.Range.ScrollingRange.MinValue = DMIN;
                        axisx.Range.ScrollingRange.MaxValue = DMAX;
                    }
                }
            }
            else if (item.VariableName == VAR.VarRangeMax.ToString())
            {
                // der Abstand am Anfang der Trenddiagrams wird nur einmal ausgelesen,
                // alle weiteren Änderungen werden nicht beachtet!
                int measurementDistance = ToolFunctions.ToInt(item.Value);
                // Zero or negative values are ignored, and only the first positive value sets the
                // amplitude axis maximum.
                if (measurementDistance > 0 && m_MeasurementDistance == 0)
                {
                    m_MeasurementDistance = measurementDistance;
                    Axis2D axis = ((SwiftPlotSeriesView)chartData.Series[CCURVE_AMPLITUDE].View).AxisY;
                    axis.Range.MaxValue = (double)measurementDistance;
                }
            }
        }

        /// <summary>
        /// Zooming turns off follow mode, so new samples do not move the window away from the
        /// user's view.
        /// </summary>
        private void chartData_Zoom(object sender, ChartZoomEventArgs e)
        {
            this.chkFollowMode.Checked = false;
        }

        /// <summary>
        /// Scrolling turns off follow mode for the same reason as zooming.
        /// </summary>
        private void chartData_Scroll(object sender, ChartScrollEventArgs e)
        {
            this.chkFollowMode.Checked = false;
        }

        /// <summary>
        /// Joins the accepted records with "\n", with no trailing separator, and writes them to the
        /// trend data variable under the write menu name. A cleared trend writes an empty string.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string item in this.m_TrendList)
            {
                if (builder.Length > 0)
                {
                    builder.Append("\n");
                }
                builder.Append(item);
            }
            WriteVariable(enumDataset.Offline, DisplayManager.WriteMenuName, VAR.VarTrendData.ToString(), builder.ToString());
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            ClearTrend();
        }

        /// <summary>
        /// One-shot timer: it disables itself and hides the logging hint label on its first tick.
        /// </summary>
        private void timerHintUnload_Tick(object sender, EventArgs e)
        {
            try
            {
                timerHintUnload.Enabled = false;
                lblLoggingActiveHint.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// Alternates on each tick of the logging-stop timer to choose which stop image to show.
        /// </summary>
        private bool m_LoggingStopHiglight = false;

        /// <summary>
        /// Swaps the stop button between its normal and grey images on each tick, so with the 1000
        /// ms interval the button blinks once every two seconds.
        /// </summary>
        private void timerLoggingStop_Tick(object sender, EventArgs e)
        {
            m_LoggingStopHiglight = !m_LoggingStopHiglight;
            if (m_LoggingStopHiglight)
            {
                this.btLoggingStop.Image = SELBERO.PF.UDCGS.Properties.Resources.Stop;
            }
            else
            {
                this.btLoggingStop.Image = SELBERO.PF.UDCGS.Properties.Resources.StopGray;
            }
        }
    }
}
