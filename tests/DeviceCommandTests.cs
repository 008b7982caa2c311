/*
 * Runs the sensor's command flows (teach-in, alignment aid, analysis recording, transmitter
 * switching, factory reset and locator) by writing the button and value items the pages write. It
 * checks both the simulated sensor's indices and the visibility of the buttons. The constructor
 * connects before each test and waits until the teach-in and trigger states are read as 0, so
 * every test starts online with no flow running. Visible and Online read the item state the pages
 * bind to, and the waits cover the steps the DTM runs on its own threads.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using IoLinkMaster;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.Container;
using SELBERO.DTM;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PF.UDCGS.UI.Display;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device command flows, started as their page buttons start them, against the simulated
    /// sensor.
    /// </summary>
    public class DeviceCommandTests
    {
        private readonly TestContainer m_Container;
        private readonly DtmMain m_Dtm;
        private readonly DtmBo m_Bo;
        private readonly IoLinkMasterChannel m_Channel = new IoLinkMasterChannel(new SimulatedSensor());

        public DeviceCommandTests()
        {
            m_Dtm = TestFrame.NewDtm(out m_Container);
            m_Bo = m_Dtm.Bo();
            ((IDtm2)m_Dtm).SetCommunication(m_Channel);
            // Online once the state watchers have seen their first values.
            TestFrame.WaitFor(() => m_Bo.IsCommunicationSet && Online(VAR.VarTeachInState) == 0 && Online(VAR.VarTriggerState) == 0, "online");
        }

        private SimulatedSensor Sensor
        {
            get { return m_Channel.Sensor; }
        }

        private int Online(VAR var)
        {
            // The cast means this helper works only for items whose ONLINE value is an int.
            return (int)m_Bo.GetDataItem(var).GetValue(DATASET.ONLINE);
        }

        private bool Visible(VAR var)
        {
            return m_Bo.GetDataItem(var).IsVisible;
        }

        private void Click(VAR button)
        {
            // Writing 1 into a button item is how a page reports a click.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)button, 1);
        }

        [Fact]
        public void TeachInRunsStopsAndReadsThresholdsAndHistogram()
        {
            // The teach-in page is hosted in a real container and a shown form, so its threshold
            // labels are bound to the DTM and can be read later.
            ctrlDisplaySensorConfigurationTeachIn page = new ctrlDisplaySensorConfigurationTeachIn { Dock = DockStyle.Fill };
            FDTBaseContainerControl host = new FDTBaseContainerControl { Dock = DockStyle.Fill };
            host.SetWriteMenu(VAR.ControlParameter.ToString());
            host.Controls.Add(page);
            Form form = new Form();
            form.Controls.Add(host);
            form.Show();
            ((IDtmActiveXControl)host).Init(m_Dtm, BaseDTM.FunctionCall(100), "DTM1");
            // These private labels are read by reflection to check what the page shows for the
            // learned thresholds.
            Label upper = (Label)typeof(ctrlDisplaySensorConfigurationTeachIn).GetField("txtUpperThreshold", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            Label lower = (Label)typeof(ctrlDisplaySensorConfigurationTeachIn).GetField("txtLowerThreshold", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

            Click(VAR.ButtonTeachinStart);
            // The buttons swap at once, before any sensor answer, so this is asserted without
            // waiting.
            Assert.False(Visible(VAR.ButtonTeachinStart));
            Assert.True(Visible(VAR.ButtonTeachinStop) && Visible(VAR.ButtonTeachinCancel));
            TestFrame.WaitFor(() => Online(VAR.VarTeachInState) == 4, "teach-in running");
            // The next process data were produced during the teach-in.
            object trend = m_Bo.GetDataItem(VAR.VarTrendData).GetValue(DATASET.ONLINE);
            TestFrame.WaitFor(() => !trend.Equals(m_Bo.GetDataItem(VAR.VarTrendData).GetValue(DATASET.ONLINE)), "amplitude counted");

            Click(VAR.ButtonTeachinStop);

            TestFrame.WaitFor(() => m_Bo.GetDataItem<string>(VAR.VarTeachinData).Value != "", "histogram");
            // The histogram arrives as 256 counts joined by ';', and the index of a count is its
            // amplitude.
            int[] values = m_Bo.GetDataItem<string>(VAR.VarTeachinData).Value.Split(';').Select(int.Parse).ToArray();
            Assert.Equal(256, values.Length);
            // The sensor learned the lowest and highest amplitude it counted.
            Assert.Equal(Sensor[0x43][0], System.Array.FindIndex(values, n => n > 0));
            Assert.Equal(Sensor[0x43][1], System.Array.FindLastIndex(values, n => n > 0));
            Assert.Equal(Sensor[0x43][1], Online(VAR.VarParameterSet4UpperThreshold));
            // The learned upper value reaches only the ONLINE dataset of set 4; the DTM's own
            // value stays 0.
            Assert.Equal(0, m_Bo.GetDataItem<int>(VAR.VarParameterSet4UpperThreshold).Value);
            TestFrame.WaitFor(() => upper.Text == Sensor[0x43][1].ToString() && lower.Text == Sensor[0x43][0].ToString(), "learned values on the page");
            Assert.True(Visible(VAR.ButtonTeachinStart) && !Visible(VAR.ButtonTeachinStop) && !Visible(VAR.ButtonTeachinCancel));
            // A read index of -1 in both datasets marks the histogram read as finished.
            TestFrame.WaitFor(() => Online(VAR.VarTeachinReadIndex) == -1 && m_Bo.GetDataItem<int>(VAR.VarTeachinReadIndex).Value == -1, "finished");

            Click(VAR.ButtonTeachinStart);
            TestFrame.WaitFor(() => Online(VAR.VarTeachInState) == 4, "second teach-in");
            Click(VAR.ButtonTeachinCancel);
            // Cancel swaps the buttons back at once, while the sensor's index 0x4F returns to 0
            // only later.
            Assert.True(Visible(VAR.ButtonTeachinStart) && !Visible(VAR.ButtonTeachinStop) && !Visible(VAR.ButtonTeachinCancel));
            TestFrame.WaitFor(() => Sensor[0x4F][0] == 0, "cancelled");

            // Offline the labels show the DTM's values.
            Assert.True(((IDtm2)m_Dtm).ReleaseCommunication());
            // These are the DTM's values, which stayed 0 because the teach-in only wrote ONLINE
            // values.
            Assert.Equal(new[] { "0", "0" }, new[] { upper.Text, lower.Text });
            form.Dispose();
        }

        [Fact]
        public void DisconnectDuringTeachInAndAlignmentAidAsksAndStopsThem()
        {
            // Both flows run at once, so the release has to ask about each of them.
            Click(VAR.ButtonTeachinStart);
            Click(VAR.ButtonStartAlignmentAid);
            TestFrame.WaitFor(() => Sensor.AlignmentAid && Sensor[0x4F][0] == 4, "running");
            // Answer 0 confirms both questions, so the release goes ahead and stops both flows.
            m_Container.Answer = 0;

            Assert.True(((IDtm2)m_Dtm).PrepareToReleaseCommunication());
            Assert.True(((IDtm2)m_Dtm).ReleaseCommunication());

            // The teach-in question comes first and the alignment-aid question second.
            Assert.Equal(new[] { m_Bo.GetLangString("MsgTeachInActiveDisconnect", null), m_Bo.GetLangString("MsgStopAlignmentAidDisconnect", null) }, m_Container.Dialogs);
            Assert.Equal(0, Sensor[0x4F][0]);
            Assert.False(Sensor.AlignmentAid);
            Assert.True(Visible(VAR.ButtonTeachinStart) && Visible(VAR.ButtonStartAlignmentAid));
        }

        [Fact]
        public void AnalysisRecordsItsFiveBlocksAndCancelStopsIt()
        {
            Click(VAR.ButtonAnalysisTriggerActivate);
            Assert.True(Visible(VAR.ButtonAnalysisTriggerCancel) && !Visible(VAR.ButtonAnalysisTriggerActivate));
            // Saving the analysis is disabled while the recording is armed, and enabled again once
            // the data are complete.
            Assert.False(m_Bo.GetDataItem(VAR.ButtonAnalysisSaveFile).IsEnabledOffline);

            TestFrame.WaitFor(() => m_Bo.GetDataItem<string>(VAR.VarAnalysisData).Value != "", "analysis");
            string[] lines = m_Bo.GetDataItem<string>(VAR.VarAnalysisData).Value.Split('\n');
            // Five blocks of 200 values each; the two sampled values come from the simulator's
            // recording.
            Assert.Equal(5, lines.Length);
            Assert.All(lines, line => Assert.Equal(200, line.Split(';').Length));
            Assert.Equal("250", lines[0].Split(';')[120]);
            Assert.Equal("200", lines[2].Split(';')[0]);
            Assert.True(m_Bo.GetDataItem(VAR.ButtonAnalysisSaveFile).IsEnabledOffline);
            Assert.True(Visible(VAR.ButtonAnalysisTriggerActivate) && !Visible(VAR.ButtonAnalysisTriggerCancel));
            // After the last block the trigger at index 0xE9 is disarmed again, without any
            // cancel.
            TestFrame.WaitFor(() => Sensor[0xE9][0] == 0, "disarmed");

            Click(VAR.ButtonAnalysisTriggerActivate);
            TestFrame.WaitFor(() => Sensor[0xE9][0] == 1, "armed");
            Click(VAR.ButtonAnalysisTriggerCancel);
            Assert.True(Visible(VAR.ButtonAnalysisTriggerActivate) && !Visible(VAR.ButtonAnalysisTriggerCancel));
            // Cancelling an armed recording swaps the buttons at once and writes 0 to index 0xE9.
            TestFrame.WaitFor(() => Sensor[0xE9][0] == 0, "cancelled");
        }

        [Fact]
        public void TransmitterSwitchesProcessDataBitAndIndex104()
        {
            m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl).Value = 0;
            // Bit 0 read at connect shows one button, and the transmitter that was never switched
            // off is not switched on before a release.
            TestFrame.WaitFor(() => !Visible(VAR.ButtonAnalysisTransmitterActivate) && Visible(VAR.ButtonAnalysisTransmitterDeactivate), "one button");
            Assert.True(((IDtm2)m_Dtm).PrepareToReleaseCommunication());
            Assert.DoesNotContain((ushort)0x68, Sensor.Written);

            // Deactivating writes 1 to index 0x68 and sets bit 0 of the output process data;
            // ONLINE VarProcessOutput follows once it is read back.
            Click(VAR.ButtonAnalysisTransmitterDeactivate);
            TestFrame.WaitFor(() => Sensor[0x68][0] == 1, "deactivated");
            Assert.Equal(1, Sensor.OutputProcessData[0]);
            TestFrame.WaitFor(() => Online(VAR.VarProcessOutput) == 1, "read back");
            Assert.True(Visible(VAR.ButtonAnalysisTransmitterActivate) && !Visible(VAR.ButtonAnalysisTransmitterDeactivate));

            Click(VAR.ButtonAnalysisTransmitterActivate);
            TestFrame.WaitFor(() => Sensor[0x68][0] == 0 && Online(VAR.VarProcessOutput) == 0, "activated");
            Assert.Equal(0, Sensor.OutputProcessData[0]);
            Assert.True(!Visible(VAR.ButtonAnalysisTransmitterActivate) && Visible(VAR.ButtonAnalysisTransmitterDeactivate));
        }

        [Fact]
        public void ServiceCommandsAlignmentFactoryResetAndLocator()
        {
            Click(VAR.ButtonStartAlignmentAid);
            TestFrame.WaitFor(() => Sensor.AlignmentAid, "alignment aid");
            Assert.True(Visible(VAR.ButtonStopAlignmentAid) && !Visible(VAR.ButtonStartAlignmentAid));
            Click(VAR.ButtonStopAlignmentAid);
            TestFrame.WaitFor(() => !Sensor.AlignmentAid, "alignment aid stopped");

            // The locator is switched by writing its item directly, 1 for on and 0 for off, and
            // each value is sent to index 0x7F.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarLocatorIndication, 1);
            TestFrame.WaitFor(() => Sensor[0x7F][0] == 1, "locator on");
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarLocatorIndication, 0);
            TestFrame.WaitFor(() => Sensor[0x7F][0] == 0, "locator off");

            // Confirmed: the sensor is reset, the tags go back to their defaults and are read again.
            Sensor[0x40] = new byte[] { 1, 2 };
            // The preset bytes at 0x40 and the changed tag are both undone. The reset restores the
            // sensor, and the upload that follows brings back "***" and the default threshold 200.
            m_Bo.GetDataItem<string>(VAR.VarFunctionTag).Value = "Pump";
            // Answer 0 confirms the reset question.
            m_Container.Answer = 0;
            Click(VAR.ButtonRestoreFactorySettings);
            TestFrame.WaitFor(() => m_Bo.GetDataItem<string>(VAR.VarFunctionTag).Value == "***", "reset and upload");
            Assert.Equal(200, m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value);

            // Refused while a teach-in runs: the failure text of the factory reset is shown.
            Click(VAR.ButtonTeachinStart);
            // While a teach-in runs the sensor refuses the reset, and the error text is
            // MsgRestoreFactorySettingsFail filled with both codes in decimal.
            Click(VAR.ButtonRestoreFactorySettings);
            TestFrame.WaitFor(() => m_Container.Errors.Count == 1, "refusal");
            Assert.Equal(m_Bo.GetLangStringMsg("MsgRestoreFactorySettingsFail", "ErrorCode: 128 AdditionalCode: 54"), m_Container.Errors[0]);
        }

        [Fact]
        public void SettingsSwitchTheItemsThatDependOnThem()
        {
            // Choosing parameter set 4 turns sensor control on in the DTM at once and sends it to
            // index 0x68; choosing set 2 turns it off again.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarSelectedParameterSet, 4);
            Assert.Equal(1, m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl).Value);
            TestFrame.WaitFor(() => Sensor[0x68][0] == 1, "CSC sent");
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarSelectedParameterSet, 2);
            Assert.Equal(0, m_Bo.GetDataItem<int>(VAR.VarCSCSensorControl).Value);
        }
    }
}
