/*
 * Puts each display page into an FDTBaseContainerControl on a real, shown WinForms form, with the
 * DTM set up for UDC-GS and given a TestContainer as its frame, then checks what the page shows
 * and what its edits write. Pages are reached through their private fields by reflection. Values
 * are pushed in through the data items of data set 0 or of ONLINE, and edits are made by setting a
 * text and raising Leave or by picking a combo item. Two tests attach a simulated sensor through
 * an IO-Link master channel and wait, pumping messages, for the communication thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using DevExpress.XtraCharts;
using IoLinkMaster;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.DTM;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.DataItems;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.UDCGS.UI.Controls;
using SELBERO.PF.UDCGS.UI.Display;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each page of src/UI/Display in a container on a shown form, on a DTM set up for the UDC-GS.
    /// </summary>
    public class UIPageTests : IDisposable
    {
        /// <summary>
        /// A new form, frame, DTM and host are made for each test, since xUnit creates a new
        /// instance per test; Dispose frees the form and with it the host and page added to it.
        /// </summary>
        private Form m_Form = new Form();
        private TestContainer m_Frame = new TestContainer();
        private DtmMain m_Dtm = new DtmMain();
        private FDTBaseContainerControl m_Host = new FDTBaseContainerControl { Dock = DockStyle.Fill, VariableHelpfile = "VarHelpFile" };

        public UIPageTests()
        {
            ((IDtm2)m_Dtm).Environment2("tag", m_Frame, "");
            // Environment2 runs first, so the DTM has the test frame for its dialogs, file answers
            // and documents once a page is opened.
            m_Dtm.InitNew("UDC-GS");
        }

        public void Dispose()
        {
            m_Form.Dispose();
        }

        private BaseBo Bo
        {
            // BOModule is the DtmBo seen through its BaseBo type, which is enough for items,
            // language texts and DataPath.
            get { return m_Dtm.BOModule; }
        }

        /// <summary>
        /// Adds the page to the host, sets the write menu and initialises the host with function
        /// 100, the Configuration entry; only then is the host added to the form and shown, which
        /// creates the window handles.
        /// </summary>
        private T Open<T>() where T : Control, new()
        {
            T page = new T { Dock = DockStyle.Fill };
            m_Host.SetWriteMenu(VAR.ControlParameter.ToString());
            m_Host.Controls.Add(page);
            // Set up before it is shown, as the frame does: a control hidden at set-up has no window yet.
            ((IDtmActiveXControl)m_Host).Init(m_Dtm, BaseDTM.FunctionCall(100), "tag");
            m_Form.Controls.Add(m_Host);
            m_Form.Show();
            return page;
        }

        /// <summary>
        /// Reads a private instance field by name; GetField returns null for an unknown name, so a
        /// renamed field fails with a NullReferenceException rather than an assertion.
        /// </summary>
        private static T F<T>(object page, string field)
        {
            return (T)page.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        private DataItem Item(VAR id)
        {
            return Bo.GetDataItem(id);
        }

        /// <summary>
        /// Reads data set 0, where page edits land, not the ONLINE values that the device side
        /// sets.
        /// </summary>
        private object Value(VAR id)
        {
            return Item(id).GetValue(DATASET.DATASET0);
        }

        private string Text(VAR id)
        {
            return Bo.GetLangString(id.ToString(), null);
        }

        private static string[] Texts(Control control)
        {
            // Texts of the child controls in the order of the Controls collection; for a variable
            // control the tests expect the value first and the caption second.
            return control.Controls.Cast<Control>().Select(c => c.Text).ToArray();
        }

        private static void Type(Control editor, string text)
        {
            // Setting Text alone commits nothing; invoking the protected OnLeave by reflection
            // raises Leave as moving the focus away would, and the page takes the edit then.
            editor.Text = text;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { EventArgs.Empty });
        }

        private static void Choose(ctrlVariableControl control, int value)
        {
            // Single fails if the control holds no or several combo boxes, and the item is found
            // by its Id rather than its position, so the order of the choices does not matter.
            ComboBox list = control.Controls.OfType<ComboBox>().Single();
            list.SelectedItem = list.Items.Cast<SELBERO.BaseUI.Classes.EnumItem>().Single(i => i.Id == value);
        }

        private void Help(Control page, string button, string file)
        {
            // Checks the path of the last opened document only, so several calls in a row each
            // check one button.
            F<BaseButton>(page, button).PerformClick();
            Assert.Equal(Path.Combine(Bo.DataPath, "html/" + file), m_Frame.Documents.Last());
        }

        private string DataFile(VAR id, string value)
        {
            string file = Path.GetTempFileName();
            // Writes one line in the form id;"value" followed by CRLF, with the value unescaped,
            // so callers pass values without quotes; the path also becomes the container's file
            // dialog answer.
            System.IO.File.WriteAllText(file, id + ";\"" + value + "\"\r\n");
            return m_Frame.File = file;
        }

        private static double[] Ys(ChartControl chart, string series)
        {
            // The first Y value of each point, in point order.
            return chart.Series[series].Points.Select(p => p.Values[0]).ToArray();
        }

        [Fact]
        public void InformationSensorShowsDeviceValuesWithTheirLabels()
        {
            ctrlDisplayInformationSensor page = Open<ctrlDisplayInformationSensor>();
            ctrlDTMVariableControl firmware = F<ctrlDTMVariableControl>(page, "ctrlVarFirmwareRevision");

            // Set after the page is open, so the page must follow a change to the ONLINE value;
            // the variable control then shows 2.1, its caption and an empty third text.
            Item(VAR.VarFirmwareRevision).SetValue(DATASET.ONLINE, "2.1");

            Assert.True(firmware.Visible);
            Assert.Equal(new[] { "2.1", Text(VAR.VarFirmwareRevision), "" }, Texts(firmware));
            Assert.Contains(Text(VAR.LabelProductDetails), Texts(F<ctrlDTMVariableControl>(page, "ctrlVarProductDetails")));
            Assert.Equal(Text(VAR.LabelTemperatureMonitor), F<BaseLabel>(page, "lblTemperatureMonitor").Text);
        }

        [Fact]
        public void OnlineViewShowsTheDeviceValuesNotTheOfflineOnes()
        {
            ctrlDisplayOnlineView page = Open<ctrlDisplayOnlineView>();

            // Both data sets get a distance text; the label must take 123 from ONLINE and ignore 7
            // from data set 0, and only the single-output LED takes the state value 2.
            Item(VAR.VarDistanceText).SetValue(DATASET.DATASET0, "7");
            Item(VAR.VarDistanceText).SetValue(DATASET.ONLINE, "123");
            Item(VAR.VarOutputStateSingle).SetValue(DATASET.ONLINE, 2);

            Assert.Equal("123", F<BaseLabel>(page, "lblDistance").Text);
            Assert.Equal(new[] { 0, 2, 0 }, new[] { "ctrlLEDAir", "ctrlLEDSingle", "ctrlLEDDouble" }.Select(n => F<ctrlLED>(page, n).Value));
            Assert.NotNull(F<BasePictureBox>(page, "picLogo").Image);
            Help(page, "btHelp", "OnlineView.html");
        }

        [Fact]
        public void EvaluationEditsWriteTheValueAndTheFieldsFollowTheMethod()
        {
            ctrlDisplaySensorConfigurationEvaluation page = Open<ctrlDisplaySensorConfigurationEvaluation>();
            ctrlDTMVariableControl skip = F<ctrlDTMVariableControl>(page, "ctrlVarSkipTime");

            // Method 2 is chosen before the skip time is typed; with it the skip time is shown in
            // ms and the average skip count hidden, as the print report in FileTests also leaves
            // that variable out.
            Choose(F<ctrlDTMVariableControl>(page, "ctrlVarEvaluationMethod"), 2);
            Type(skip.Controls.OfType<TextBox>().Single(), "150");

            Assert.Equal(2, Value(VAR.VarEvaluationMethod));
            Assert.Equal(150, Value(VAR.VarSkipTime));
            Assert.True(skip.Visible && !F<ctrlDTMVariableControl>(page, "ctrlVarAverageSkipCount").Visible);
            Assert.Contains("ms", Texts(skip));
            // Each Help call checks only the latest document, so the second help button can be
            // checked before the first.
            Help(page, "btHelp2", "SensorConfigurationEvaluation2.html");
            Help(page, "btHelp", "SensorConfigurationEvaluation.html");
        }

        [Fact]
        public void LocalControlsShowTheProgrammingButtonsReadFromTheDevice()
        {
            ctrlDisplaySensorConfigurationLocalControls page = Open<ctrlDisplaySensorConfigurationLocalControls>();

            ctrlDTMVariableControl button = F<ctrlDTMVariableControl>(page, "ctrlVarProgrammingButton1");

            // Data set 0 gets 1 and ONLINE gets 2; the button must show the choice text for 2, or
            // the number itself when the language file has no such choice, so it shows the
            // device's value.
            Item(VAR.VarInputParameterSelect1).SetValue(DATASET.DATASET0, 1);
            Item(VAR.VarInputParameterSelect1).SetValue(DATASET.ONLINE, 2);

            Assert.Equal(new[] { Bo.GetLangChoices("VarInputParameterSelect1").Where(c => c.Key == 2).Select(c => c.Value).DefaultIfEmpty("2").Single(), Text(VAR.VarInputParameterSelect1), "" }, Texts(button));
            Assert.Equal(Text(VAR.LabelLocalControlStatus), F<BaseLabel>(page, "lblLocalControlStatus").Text);
        }

        [Fact]
        public void SynchronisationChoiceWritesTheModeAndSendsItOnline()
        {
            ctrlDisplaySensorConfigurationSychronisation page = Open<ctrlDisplaySensorConfigurationSychronisation>();
            SimulatedSensor sensor = new SimulatedSensor();
            ((IDtm2)m_Dtm).SetCommunication(new IoLinkMasterChannel(sensor));
            // The channel connects on another thread; WaitFor pumps messages until the business
            // object reports communication set.
            TestFrame.WaitFor(() => Bo.IsCommunicationSet, "online");

            Choose(F<ctrlDTMVariableControl>(page, "ctrlVarSynchronizationMode"), 1);
            // Choosing mode 1 must send it online: the test waits until the simulated sensor holds
            // 1 in the first byte at index 0x65, and VarWriteValue then holds the id of the
            // variable last written.
            TestFrame.WaitFor(() => sensor[0x65][0] == 1, "the single value sent");

            Assert.Equal(1, Value(VAR.VarSynchronizationMode));
            Assert.Equal((int)VAR.VarSynchronizationMode, Value(VAR.VarWriteValue));
        }

        [Fact]
        public void OutputsOfferTheChoicesAndWriteTheChosenOne()
        {
            ctrlDisplaySensorOutputConfiguration page = Open<ctrlDisplaySensorOutputConfiguration>();
            ctrlDTMVariableControl logic = F<ctrlDTMVariableControl>(page, "ctrlVarOutputLogic");

            // A choice counts as a local edit: the value 1 lands in data set 0 and is marked to be
            // written.
            Choose(logic, 1);

            Assert.Equal(1, Value(VAR.VarOutputLogic));
            Assert.True(Item(VAR.VarOutputLogic).ToBeWritten);
            // Caption and choices are the texts of the shipped language file.
            Assert.Equal(new[] { "Inverted (active low)", "Output logic", "" }, Texts(logic));
            Assert.Equal(new[] { "Normal", "Inverted (active low)" }, logic.Controls.OfType<ComboBox>().Single().Items.Cast<object>().Select(i => i.ToString()));
        }

        [Fact]
        public void ServiceButtonsStartTheirItems()
        {
            ctrlDisplaySensorService page = Open<ctrlDisplaySensorService>();
            Item(VAR.VarOutputLogic).SetValue(DATASET.DATASET0, 1);
            // Answer 0 makes every dialog return button 0, so the reset goes ahead without a user;
            // it sets the output logic from 1 back to 0.
            m_Frame.Answer = 0;

            F<BaseButton>(page, "btResetToFactoryDefaults").PerformClick();
            // Starting the alignment aid swaps the start and stop buttons, locks the locator
            // indication choice and sets the page's message to the stop text.
            F<BaseButton>(page, "btStartAlignmentAid").PerformClick();

            Assert.Equal(0, Value(VAR.VarOutputLogic));
            Assert.False(F<BaseButton>(page, "btStartAlignmentAid").Visible);
            Assert.True(F<BaseButton>(page, "btStopAlignmentAid").Visible);
            Assert.False(F<ctrlDTMVariableControl>(page, "ctrlVarLocatorIndication").Controls.OfType<ComboBox>().Single().Enabled);
            Assert.Equal(Text(VAR.MsgStopAlignmentAid), F<string>(page, "m_MsgAlignmentAid"));
        }

        [Fact]
        public void TeachInDrawsTheHistogramAndALoadedFileEachTimeItIsLoaded()
        {
            ctrlDisplaySensorConfigurationTeachIn page = Open<ctrlDisplaySensorConfigurationTeachIn>();
            ChartControl chart = F<ChartControl>(page, "chartData");
            // 256 bins, all 0 but bin 40 at 300; the chart must draw 11 points with 300 at point
            // 5, and a later 7 in bin 255 still shows as the maximum, so the drawing reaches the
            // last bin.
            string[] bins = Enumerable.Repeat("0", 256).ToArray();
            bins[40] = "300";

            ((DataItem<string>)Item(VAR.VarTeachinData)).Value = string.Join(";", bins);
            // The drawn points are kept, then the data is cleared and the same bins loaded from a
            // file; the chart must match, and again after the data is set to 0 and the file loaded
            // a second time.
            double[] drawn = Ys(chart, "Amplitude");
            ((DataItem<string>)Item(VAR.VarTeachinData)).Value = "";
            DataFile(VAR.VarTeachinData, string.Join(";", bins));
            F<BaseButton>(page, "btHistogramLoad").WriteValue();
            double[] loaded = Ys(chart, "Amplitude");
            ((DataItem<string>)Item(VAR.VarTeachinData)).Value = "0";
            F<BaseButton>(page, "btHistogramLoad").WriteValue();

            Assert.Equal(300, drawn[5]);
            Assert.Equal(11, drawn.Length);
            Assert.Equal(drawn, loaded);
            Assert.Equal(drawn, Ys(chart, "Amplitude"));
            bins[40] = "0";
            bins[255] = "7";
            ((DataItem<string>)Item(VAR.VarTeachinData)).Value = string.Join(";", bins);
            Assert.Equal(7, Ys(chart, "Amplitude").Max());
            Assert.Equal(Text(VAR.LabelTeachInXAxis), ((XYDiagram)chart.Diagram).AxisX.Title.Text);
            // Starting teach-in swaps the start and stop buttons; device state 3 shows its
            // language text on a light green label.
            F<BaseButton>(page, "btStartTeachIn").PerformClick();
            Assert.True(F<BaseButton>(page, "btStopTeachIn").Visible && !F<BaseButton>(page, "btStartTeachIn").Visible);
            Item(VAR.VarTeachInState).SetValue(DATASET.ONLINE, 3);
            Assert.Equal(Bo.GetLangChoices("VarTeachInState").Single(c => c.Key == 3).Value, F<BaseLabel>(page, "lblTeachInState").Text);
            Assert.Equal(System.Drawing.Color.LightGreen, F<BaseLabel>(page, "lblTeachInState").BackColor);
        }

        [Fact]
        public void ThresholdsEditTheSetsAndMarkTheSetInUse()
        {
            ctrlDisplaySensorConfigurationThreshold page = Open<ctrlDisplaySensorConfigurationThreshold>();

            // Types straight into the upper threshold box of set 2, then picks set 1.
            Type(F<BaseTextBox>(page, "txtUpperSet2"), "120");
            Choose(F<ctrlDTMVariableControl>(page, "ctrlVarSelectedParameterSet"), 1);
            // Hysteresis has no choices: it is typed, and a text that is no number is refused.
            TextBox hysteresis = F<ctrlDTMVariableControl>(page, "ctrlVarOutputHysterese").Controls.OfType<TextBox>().Single();
            // 7 is taken and written, while "abc" is refused, leaving the value at 7 and putting 7
            // back into the box.
            Type(hysteresis, "7");
            Type(hysteresis, "abc");

            Assert.Equal(7, Value(VAR.VarOutputHysterese));
            Assert.Equal("7", hysteresis.Text);
            Assert.Equal((int)VAR.VarOutputHysterese, Value(VAR.VarWriteValue));
            Assert.Equal(120, Value(VAR.VarParameterSet2UpperThreshold));
            // The chosen value 1 bolds the label of set 2 and not that of set 1, so the choice
            // counts sets from 0.
            Assert.Equal(1, Value(VAR.VarSelectedParameterSet));
            Assert.True(F<BaseLabel>(page, "lblSet2").Font.Bold);
            Assert.False(F<BaseLabel>(page, "lblSet1").Font.Bold);
            Assert.Equal(Text(VAR.LabelParameterSet2), F<BaseLabel>(page, "lblSet2").Text);
        }

        [Fact]
        public void SensorInformationShowsIdentityFromTheDeviceAndTagsFromTheDataSet()
        {
            ctrlDisplaySensorInformation page = Open<ctrlDisplaySensorInformation>();

            // The serial number is read from ONLINE while the location tag comes from data set 0.
            Item(VAR.VarDeviceSerial).SetValue(DATASET.ONLINE, "S-1");
            Item(VAR.VarLocationTag).SetValue(DATASET.DATASET0, "Hall 2");

            Assert.Equal(new[] { "S-1", Text(VAR.VarDeviceSerial), "" }, Texts(F<ctrlDTMVariableControl>(page, "ctrlVarSerialNumber")));
            Assert.Contains("Hall 2", Texts(F<ctrlDTMVariableControl>(page, "ctrlVarTag")));
        }

        [Fact]
        public void TrendPlotsTheRecordsFedToTrendData()
        {
            ctrlDisplaySensorObservationTrend page = Open<ctrlDisplaySensorObservationTrend>();
            ChartControl chart = F<ChartControl>(page, "chartData");
            // Timestamps use the invariant yyyy/MM/dd HH:mm:ss.fff form, two seconds apart; each
            // record is time|state|parameter set|amplitude, as the values 1, 2 and 80 of the first
            // record in the series show.
            string first = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
            string second = DateTime.Now.AddSeconds(2).ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);

            Item(VAR.VarTrendData).SetValue(DATASET.ONLINE, first + "|1|2|80");
            Item(VAR.VarTrendData).SetValue(DATASET.ONLINE, second + "|2|3|90");
            // Checking the box writes VarTrendState 1; the State and Amplitude series show while
            // ParameterSet stays hidden, and the State axis label at index 2 carries the choice
            // text for 2.
            F<BaseCheckBox>(page, "chkTrendState").Checked = true;

            Assert.Equal(new double[] { 80, 90 }, Ys(chart, "Amplitude"));
            Assert.Equal(new double[] { 1, 2 }, Ys(chart, "State"));
            Assert.Equal(new double[] { 2, 3 }, Ys(chart, "ParameterSet"));
            Assert.Equal(1, Value(VAR.VarTrendState));
            Assert.True(chart.Series["State"].Visible && chart.Series["Amplitude"].Visible && !chart.Series["ParameterSet"].Visible);
            Assert.Equal(Bo.GetLangChoices("VarTrendState").Single(c => c.Key == 2).Value, ((SwiftPlotSeriesView)chart.Series["State"].View).AxisY.CustomLabels[2].Name);
        }

        [Fact]
        public void AnalysisDrawsItsDataAndALoadedFileEachTimeItIsLoaded()
        {
            ctrlDisplaySensorAnalysis page = Open<ctrlDisplaySensorAnalysis>();
            ChartControl chart = F<ChartControl>(page, "chartData");

            ((DataItem<string>)Item(VAR.VarAnalysisData)).Value = "1;2;3\n4;5\n6\n7\n0;1";
            double[] state = Ys(chart, "State");
            DataFile(VAR.VarAnalysisData, "9;8\n7\n6\n5\n2");
            F<BaseButton>(page, "btLoadFile").WriteValue();
            double[] loaded = Ys(chart, "RawAmplitude");
            ((DataItem<string>)Item(VAR.VarAnalysisData)).Value = "";
            F<BaseButton>(page, "btLoadFile").WriteValue();

            Assert.Equal(new double[] { 0, 1 }, state);
            Assert.Equal(new double[] { 9, 8 }, loaded);
            Assert.Equal(loaded, Ys(chart, "RawAmplitude"));
            Assert.Equal(new double[] { 2 }, Ys(chart, "State"));
            Assert.Equal(Text(VAR.LabelAnalysisRawAmplitude), chart.Series["RawAmplitude"].LegendText);
        }

        [Fact]
        public void AButtonShownByAChangeFromAnotherThreadGetsItsWindowOnThePageThread()
        {
            // ProcessOutput is set to 0 before opening, so the activate button starts hidden.
            Item(VAR.VarProcessOutput).SetValue(DATASET.ONLINE, 0);
            ctrlDisplaySensorAnalysis page = Open<ctrlDisplaySensorAnalysis>();
            BaseButton activate = F<BaseButton>(page, "btTransmitterActivate");
            Assert.False(activate.Visible);

            // Setting 1 on a separate thread makes the change arrive off the page's thread;
            // WaitFor pumps messages so a marshalled update can run, and the button must end up
            // with a handle owned by the test thread.
            System.Threading.Thread device = new System.Threading.Thread(() => Item(VAR.VarProcessOutput).SetValue(DATASET.ONLINE, 1));
            device.Start();
            device.Join();
            TestFrame.WaitFor(() => activate.Visible, "Activate transmitter shown");

            Assert.True(activate.IsHandleCreated);
            Assert.False(activate.InvokeRequired);
        }
        [Fact]
        public void OnlineTheTrendFollowsTheDeviceAndSavesWhatItShows()
        {
            ctrlDisplaySensorObservationTrend page = Open<ctrlDisplaySensorObservationTrend>();
            ChartControl chart = F<ChartControl>(page, "chartData");
            BaseButton save = F<BaseButton>(page, "btSave");
            // Offline the trend has nothing to save, so the button starts disabled.
            Assert.False(save.Enabled);

            ((IDtm2)m_Dtm).SetCommunication(new IoLinkMasterChannel(new SimulatedSensor()));
            // Waits until the live trend has at least two points and the distance label has left
            // its -/- placeholder.
            TestFrame.WaitFor(() => chart.Series["Amplitude"].Points.Count >= 2 && F<BaseLabel>(page, "lblDistance").Text != "-/-", "live trend");
            // A fresh file is the save dialog's answer, and the point count is taken just before
            // saving so the file can be compared with what is shown.
            m_Frame.File = Path.GetTempFileName();
            int shown = chart.Series["Amplitude"].Points.Count;
            save.PerformClick();
            string saved = File.ReadAllText(m_Frame.File);
            ((IDtm2)m_Dtm).ReleaseCommunication();

            Assert.Contains("VarTrendData;", saved);
            // Each record holds three bars, so n records split into 3n + 1 parts and integer
            // division by 3 gives n: two records give 7 parts, and 7 / 3 = 2.
            Assert.Equal(shown, saved.Split('|').Length / 3);
            // After ReleaseCommunication the chart is empty, the distance is back to -/- and
            // saving is disabled again.
            Assert.Empty(chart.Series["Amplitude"].Points);
            Assert.Equal("-/-", F<BaseLabel>(page, "lblDistance").Text);
            Assert.False(save.Enabled);
        }

    }
}
