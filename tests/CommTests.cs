/*
 * Exercises the DTM's online side against a SimulatedSensor that sits behind an
 * IoLinkMasterChannel. Each test builds a fresh DTM and business object with TestFrame.NewDtm and
 * hands the channel over with SetCommunication. After that it drives the DTM the way a frame or
 * GUI would: by writing GUI values, pressing button items, or calling the device data access
 * interface. The DTM answers on its own threads, so each check that follows a request first waits
 * with TestFrame.WaitFor or Settle. Only then does it read ONLINE values, the container's recorded
 * dialogs, errors, opened functions and responses, or the indices the sensor holds and has
 * written.
 */
using System.Linq;
using CWBaseDefinitions;
using IoLinkMaster;
using Jigfdt.Fdt100;
using SELBERO.DTM;
using SELBERO.DTM.Utilities;
using SELBERO.PF.UDCGS.Dtm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Talking to the simulated sensor through the IO-Link master's channel, as the frame drives it.
    /// </summary>
    public class CommTests
    {
        /// <summary>
        /// TestFrame.NewDtm fills this through its out parameter. The tests read its Dialogs,
        /// Errors, Opened, Closed and Responses lists and set its Answer and File to play the
        /// user's part.
        /// </summary>
        private readonly TestContainer m_Container;
        private readonly DtmMain m_Dtm;
        private readonly DtmBo m_Bo;
        /// <summary>
        /// This is created per class instance, and xUnit builds a new instance for each Fact, so
        /// sensor contents never carry over from one test to the next.
        /// </summary>
        private readonly IoLinkMasterChannel m_Channel = new IoLinkMasterChannel(new SimulatedSensor());

        public CommTests()
        {
            m_Dtm = TestFrame.NewDtm(out m_Container);
            m_Bo = m_Dtm.Bo();
        }

        /// <summary>
        /// Gives the tests the simulated device behind the channel, so they can preset index
        /// contents before a read and inspect the bytes and indices written.
        /// </summary>
        private SimulatedSensor Sensor
        {
            get { return m_Channel.Sensor; }
        }

        /// <summary>
        /// Reads an item's ONLINE dataset, which the tests use for values read from the sensor; it
        /// holds "-/-" when nothing has been read, as the disconnect test shows.
        /// </summary>
        private object Online(VAR var)
        {
            return m_Bo.GetDataItem(var).GetValue(DATASET.ONLINE);
        }

        /// <summary>
        /// Hands over the channel and waits until the connect read is answered (its last command
        /// reads the identification).
        /// </summary>
        private void Connect()
        {
            // A true result only means the channel was taken; a refusal or failed connect still
            // arrives later as a dialog, so the wait below is what proves the connect read
            // finished.
            Assert.True(((IDtm2)m_Dtm).SetCommunication(m_Channel));
            // Both conditions are checked because the vendor ID leaving "-/-" shows the
            // identification was read, and IsCommunicationSet shows the DTM kept the channel
            // afterwards.
            TestFrame.WaitFor(() => m_Bo.IsCommunicationSet && (string)Online(VAR.VarIOLinkVendorId) != "-/-", "connect read");
        }

        private void Disconnect()
        {
            // PrepareToReleaseCommunication can return false when the user's answer keeps a
            // running flow, so callers must not leave a teach-in or similar flow active before
            // calling this.
            Assert.True(((IDtm2)m_Dtm).PrepareToReleaseCommunication());
            Assert.True(((IDtm2)m_Dtm).ReleaseCommunication());
        }

        /// <summary>
        /// Waits until the channel has answered everything sent so far.
        /// </summary>
        private void Settle()
        {
            // Takes the read count first, so that only a read finished after the queued request
            // counts as proof that the queue has drained.
            int reads = m_Channel.Reads;
            // This vendor ID read is queued behind everything already requested, so its answer
            // means all earlier transactions have been answered.
            m_Dtm.CommModule.TransactionRequest(m_Bo.GetCmd((int)VAR.VarIOLinkVendorId).GetReadTransaction(m_Dtm.CommModule.CommunicationReference), m_Bo);
            TestFrame.WaitFor(() => m_Channel.Reads > reads, "channel");
            // The short sleep leaves the DTM time to handle the answer after the channel has
            // counted it, because the count alone does not show the result is stored.
            System.Threading.Thread.Sleep(50);
        }

        [Fact]
        public void ConnectAcceptsTheMatchingSensorAndReadsIt()
        {
            Connect();

            // Every value here comes from the default identification of the simulated sensor, as
            // the DTM formats it: the vendor ID as a "0x" hex string, IDs, versions and cycle
            // times as strings, and the sensor cycle time as a float.
            Assert.Equal("Northwind Sensors", Online(VAR.VarDeviceManufacturer));
            Assert.Equal("0x0001", Online(VAR.VarIOLinkVendorIdHex));
            Assert.Equal("1050373", Online(VAR.VarIOLinkDeviceId));
            Assert.Equal("1.1", Online(VAR.VarIOLinkProtocolVersion));
            Assert.Equal("2.3", Online(VAR.VarIOLinkMasterCylceTime));
            Assert.Equal("16", Online(VAR.VarIOLinkDataInput));
            Assert.Equal(2.5f, Online(VAR.VarSensorCycleTime));
            // No dialog at all means the identification check accepted the device and the connect
            // raised no message.
            Assert.Empty(m_Container.Dialogs);
        }

        [Fact]
        public void ConnectRefusesAnotherDeviceAndAFailedConnect()
        {
            // A sensor constructed with other identification bytes does not match this DTM's
            // device. The refusal dialog names its device ID, the channel is not kept, and the
            // communication reference stays null.
            IoLinkMasterChannel other = new IoLinkMasterChannel(new SimulatedSensor(0x00, 0x01, 0x10, 0x07, 0x06));
            ((IDtm2)m_Dtm).SetCommunication(other);
            TestFrame.WaitFor(() => m_Container.Dialogs.Count == 1, "refusal");
            Assert.Contains("device ID 0x100706", m_Container.Dialogs[0]);
            Assert.False(m_Bo.IsCommunicationSet);
            Assert.Null(m_Dtm.CommModule.CommunicationReference);

            // With AcceptConnect false the channel fails the connect itself, which yields a second
            // dialog carrying the MsgConnectFailed text.
            IoLinkMasterChannel empty = new IoLinkMasterChannel(new SimulatedSensor()) { AcceptConnect = false };
            ((IDtm2)m_Dtm).SetCommunication(empty);
            TestFrame.WaitFor(() => m_Container.Dialogs.Count == 2, "connect failed");
            Assert.Contains(m_Bo.GetLangString(VAR.MsgConnectFailed.ToString(), null), m_Container.Dialogs[1]);
            Assert.False(m_Bo.IsCommunicationSet);
        }

        [Fact]
        public void DifferentDataAtConnectAskForTheConnectionFunctionAndItsAnswerIsCarriedOut()
        {
            Connect();
            // A fresh DTM holds 0 where the sensor holds its defaults, so the connect finds
            // different data and opens function 500, the up/download choice that ContainerTests
            // opens as ctrlDisplayUpDownload.
            TestFrame.WaitFor(() => m_Container.Opened.Count == 1, "connection function");
            Assert.Equal(BaseDTM.FunctionCall(500), m_Container.Opened[0]);

            // "" does neither.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarConnectUpdownload, "");
            Settle();
            // The threshold stays at the DTM's own 0, and the sensor records no write, so the
            // empty answer neither uploaded nor downloaded.
            Assert.Equal(0, m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value);
            Assert.Empty(Sensor.Written);

            // UPLOAD copies the sensor's values into the DTM, which turns the threshold into the
            // sensor's 200; Settle then lets the rest of the upload finish before the disconnect.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarConnectUpdownload, "UPLOAD");
            TestFrame.WaitFor(() => m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value == 200, "upload");
            Settle();

            // Same data at the next connect: nothing is asked.
            Disconnect();
            // Opened is cleared so the next connect can be shown to open nothing, now that the DTM
            // and the sensor hold the same data.
            m_Container.Opened.Clear();
            Connect();
            Settle();
            Assert.Empty(m_Container.Opened);

            // Changing output logic to 1 makes the DTM differ from the sensor again, so answering
            // DOWNLOAD must send it; the write is checked at byte 0 of index 0x44.
            m_Bo.GetDataItem<int>(VAR.VarOutputLogic).Value = 1;
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarConnectUpdownload, "DOWNLOAD");
            TestFrame.WaitFor(() => Sensor[0x44][0] == 1, "download");
        }

        [Fact]
        public void LoadingADataFileWhileOnlineComparesItWithTheDevice()
        {
            // The temp file name is the file the container offers to the save and load buttons.
            m_Container.File = System.IO.Path.GetTempFileName();
            Connect();
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarConnectUpdownload, "UPLOAD");
            TestFrame.WaitFor(() => m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value == 200, "upload");
            // The value is changed after the upload, so the saved file holds 150 while the sensor
            // still holds 200.
            m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value = 150;
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.ButtonSaveData, 1);
            // Opened is cleared after the save so that the assertion sees only what loading
            // opened.
            m_Container.Opened.Clear();

            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.ButtonLoadData, 1);

            // Because the loaded 150 differs from the device's 200 while online, loading opens the
            // up/download function exactly once.
            Assert.Equal(new[] { BaseDTM.FunctionCall(500) }, m_Container.Opened);
        }

        [Fact]
        public void UploadAndDownloadAllAndARefusedWrite()
        {
            Connect();
            // These presets are what the upload must bring back: the serial text, and index 0x40
            // as lower 10 and upper 90 of parameter set 1.
            Sensor[0x15] = System.Text.Encoding.UTF8.GetBytes("NS0009999");
            Sensor[0x40] = new byte[] { 10, 90 };

            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.ButtonUpload, 1);
            TestFrame.WaitFor(() => m_Bo.GetDataItem<int>(VAR.VarParameterSet1UpperThreshold).Value == 90, "upload");
            Settle();
            Assert.Equal("NS0009999", Online(VAR.VarDeviceSerial));
            Assert.Equal(10, m_Bo.GetDataItem<int>(VAR.VarParameterSet1LowerThreshold).Value);
            // Items the test did not preset take the simulator's defaults in the upload, for
            // example a skip count of 3 and teach-in state 0.
            Assert.Equal(3, m_Bo.GetDataItem<int>(VAR.VarAverageSkipCount).Value);
            Assert.Equal(0, m_Bo.GetDataItem<int>(VAR.VarTeachInState).Value);

            // Three changes go down in one download: set 2 upper 120, set 3 lower 250, and the
            // location tag.
            m_Bo.GetDataItem<int>(VAR.VarParameterSet2UpperThreshold).Value = 120;
            m_Bo.GetDataItem<int>(VAR.VarParameterSet3LowerThreshold).Value = 250;
            m_Bo.GetDataItem<string>(VAR.VarLocationTag).Value = "Hall 2";
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.ButtonDownload, 1);
            // The sensor refuses one of the writes; the DTM reports it as exactly one error and
            // still writes the others.
            TestFrame.WaitFor(() => m_Container.Errors.Count == 1, "refused write");
            Settle();
            // Index 0x41 gets the new upper 120 next to its unchanged lower 40. Index 0x42 keeps
            // 40 and 200 because the 250 was refused, and the error names it as index 66, which is
            // 0x42.
            Assert.Equal(new byte[] { 40, 120 }, Sensor[0x41]);
            Assert.Equal("Hall 2", System.Text.Encoding.UTF8.GetString(Sensor[0x1A]));
            Assert.Equal(new byte[] { 40, 200 }, Sensor[0x42]);
            Assert.Equal("Index 66: ErrorCode 0x80 AdditionalCode 0x30", m_Container.Errors[0]);
        }

        [Fact]
        public void SingleValueWriteSendsOnlyItsCommand()
        {
            Connect();
            // Cleared so that the list holds only what this test sends.
            Sensor.Written.Clear();

            m_Bo.GetDataItem<int>(VAR.VarWeighting).Value = 70;
            // Writing an item's ID into VarWriteValue sends only that item's command, so the
            // sensor records exactly 0x63 and then 0x44, in the order the writes were made.
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarWriteValue, (int)VAR.VarWeighting);
            m_Bo.GetDataItem<int>(VAR.VarOutputLogic).Value = 1;
            m_Bo.WriteGUIValue(DATASET.DATASET0, (int)VAR.VarWriteValue, (int)VAR.VarOutputLogic);
            Settle();

            Assert.Equal(new ushort[] { 0x63, 0x44 }, Sensor.Written);
            // The weighting lands in byte 2 of index 0x63, and after the write its ONLINE value
            // shows 70 as well.
            Assert.Equal(70, Sensor[0x63][2]);
            Assert.Equal(70, Online(VAR.VarWeighting));
        }

        [Fact]
        public void DeviceDataAccessReadsAndWritesTheSensor()
        {
            // Uses the frame's single-device data access with FDT item-list XML. Each recorded
            // response has two characters in front of its XML, hence Substring(2) wherever one is
            // parsed.
            IDtmSingleDeviceDataAccess access = m_Dtm;
            string ns = "<FDT xmlns=\"x-schema:DTMItemListSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">";
            string serial = ns + "<ItemSelectionList><ItemSelection fdt:id=\"VarDeviceSerial\"/></ItemSelectionList></FDT>";
            string write = ns + "<ItemList><Item fdt:id=\"VarOutputLogic\" fdt:value=\"1\"/><Item fdt:id=\"VarParameterSet3LowerThreshold\" fdt:value=\"250\"/></ItemList></FDT>";

            // Without a connection both requests are answered at once. All three items, one read
            // and two writes, report "failed", and the write leaves the DTM's output logic at 0.
            access.ReadRequest("1", serial);
            access.WriteRequest("2", write);
            Assert.Equal(new[] { "failed", "failed", "failed" }, m_Container.Responses.SelectMany(r => new XmlSeeker(r.Substring(2)).SelectNodes("//x:Item/@fdt:result").Cast<System.Xml.XmlNode>()).Select(n => n.Value));
            Assert.Equal(0, m_Bo.GetDataItem<int>(VAR.VarOutputLogic).Value);

            Connect();
            Sensor[0x15] = System.Text.Encoding.UTF8.GetBytes("NS0009999");
            access.ReadRequest("3", serial);
            TestFrame.WaitFor(() => m_Container.Responses.Count == 3, "read answer");
            access.WriteRequest("4", write);
            TestFrame.WaitFor(() => m_Container.Responses.Count == 4, "write answer");
            // A request cancelled before its answer gets none.
            access.ReadRequest("5", ns + "<ItemSelectionList>" + string.Concat(m_Bo.DataItems.Select(i => "<ItemSelection fdt:id=\"" + i.Name + "\"/>")) + "</ItemSelectionList></FDT>");
            // The first cancel removes the pending request. The second returns false because
            // nothing is left to cancel, and no fifth response is ever recorded.
            Assert.True(access.CancelRequest("5"));
            Assert.False(access.CancelRequest("5"));
            Settle();

            // Responses arrive in request order, so index 2 is the answer to read "3" and index 3
            // the answer to write "4".
            Assert.Equal("NS0009999", new XmlSeeker(m_Container.Responses[2].Substring(2)).SelectSingleNode("//x:Item[@fdt:id='VarDeviceSerial']/@fdt:value").Value);
            XmlSeeker written = new XmlSeeker(m_Container.Responses[3].Substring(2));
            Assert.Equal("ok", written.SelectSingleNode("//x:Item[@fdt:id='VarOutputLogic']/@fdt:result").Value);
            // As in the download test, the sensor refuses 250 for set 3 while output logic is
            // written, reported "ok", and lands at index 0x44.
            Assert.Equal("refused", written.SelectSingleNode("//x:Item[@fdt:id='VarParameterSet3LowerThreshold']/@fdt:result").Value);
            Assert.Equal(1, Sensor[0x44][0]);
            Assert.Equal(4, m_Container.Responses.Count);
        }

        [Fact]
        public void CyclicReadersKeepOnlineValuesCurrent()
        {
            // The bytes are preset before connecting so that the first cyclic reads of index 0xE2
            // already find them.
            Sensor[0xE2] = new byte[] { 0, 0, 0, 5, 0, 1, 50, 10, 33 };
            Connect();
            string first = (string)Online(VAR.VarDistanceText);
            // The distance text has to change with no request from the test, which shows the
            // cyclic readers keep running on their own.
            TestFrame.WaitFor(() => (string)Online(VAR.VarDistanceText) != first, "distance");
            TestFrame.WaitFor(() => (string)Online(VAR.VarCurrentSenorTemperature) == "33°C", "temperature");
            Assert.Contains("|", (string)Online(VAR.VarTrendData));
            Assert.Equal(0, Online(VAR.VarTeachInState));
            Assert.Equal(0, Online(VAR.VarTriggerState));
        }

        [Fact]
        public void DisconnectAsksTheItemsThenReleasesAndResets()
        {
            Connect();
            // Teach-in data is set here so the test can show that the release clears it.
            m_Bo.GetDataItem<string>(VAR.VarTeachinData).Value = "1;2";
            // A running teach-in asks first; the answer "No" keeps the connection.
            m_Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = true;
            m_Container.Answer = 1;
            Assert.False(((IDtm2)m_Dtm).PrepareToReleaseCommunication());
            Assert.True(m_Bo.IsCommunicationSet);
            // Hiding the cancel button again removes the running teach-in condition, so the
            // following Disconnect is not asked and succeeds.
            m_Bo.GetDataItem(VAR.ButtonTeachinCancel).IsVisible = false;

            Disconnect();

            Assert.False(m_Bo.IsCommunicationSet);
            // After the release the comm module refuses any new transaction.
            Assert.False(m_Dtm.CommModule.TransactionRequest(m_Bo.GetCmd((int)VAR.VarDeviceName).GetReadTransaction(null), m_Bo));
            // The release resets identification and cyclic ONLINE values to "-/-" and clears the
            // teach-in data.
            Assert.Equal("-/-", Online(VAR.VarDeviceManufacturer));
            Assert.Equal("-/-", Online(VAR.VarDistanceText));
            Assert.Equal("", m_Bo.GetDataItem<string>(VAR.VarTeachinData).Value);
        }
    }
}
