/*
 * Each test decodes a hand-built device response without any channel. Answer takes a command's
 * read transaction from the BO, lets the IO-Link XML converter parse an FDT document into it, and
 * hands it to the BO's OnTransactionResponse; Online then reads the decoded value from the ONLINE
 * data set. Write checks go the other way: they set data items and read the DataRequest bytes of
 * the command's write transaction.
 */
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.Cmds;
using SELBERO.PF.UDCGS.Dtm;
using SELBERO.PROTOCOL.IOLINK.Communication;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The commands decode device responses built as their comments describe, and build the
    /// write data from the data set.
    /// </summary>
    public class CmdTests
    {
        private readonly DtmBo m_Bo;

        public CmdTests()
        {
            TestContainer container;
            // xUnit creates a new instance for every test, so each test starts from its own new
            // DTM and data set.
            m_Bo = TestFrame.NewDtm(out container).Bo();
        }

        /// <summary>
        /// Answers the command's read with data, as the channel would, through the BO.
        /// </summary>
        private void Answer(VAR var, string element, string hex)
        {
            TransactionInfo info = m_Bo.GetCmd((int)var).GetReadTransaction(null);
            info.Type = TRANSACTION_TYPE.ReadOnly;
            new IOLinkXMLConverter("").ParseTransactionResponse(info, "<FDT><" + element + " data=\"" + hex + "\"/></FDT>");
            // The info object the converter has just filled is the one handed to the BO, so the
            // parsed data reach the command that built the read transaction.
            m_Bo.OnTransactionResponse(info);
        }

        private object Online(VAR var)
        {
            return m_Bo.GetDataItem(var).GetValue(DATASET.ONLINE);
        }

        private byte[] WriteData(VAR var)
        {
            return ((IOLinkWriteTransactionInfo)m_Bo.GetCmd((int)var).GetWriteTransaction(null)).DataRequest;
        }

        [Fact]
        public void ProcessDataGivesAmplitudeOutputsAndTrendRecord()
        {
            // Amplitude 0x7B, single output (bit 1), parameter set bits 4..5 = 2.
            Answer(VAR.VarOutputStateSingle, "ProcessDataReadResponse", "7B22");

            // 0x7B is 123, so the distance text is the amplitude in decimal; 0x22 has bit 1 set,
            // the single output, and 2 in bits 4..5.
            Assert.Equal("123", Online(VAR.VarDistanceText));
            Assert.Equal(0, Online(VAR.VarOutputStateAir));
            Assert.Equal(2, Online(VAR.VarOutputStateSingle));
            Assert.Equal(0, Online(VAR.VarOutputStateDouble));
            // The trend record is a millisecond timestamp followed by the fields 1, 3 and 123,
            // where 123 is the amplitude.
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}\|1\|3\|123$", (string)Online(VAR.VarTrendData));

            // Output logic 1 (DTM data set) inverts the output bits: now air and double are on.
            m_Bo.GetDataItem<int>(VAR.VarOutputLogic).Value = 1;
            Answer(VAR.VarOutputStateSingle, "ProcessDataReadResponse", "7B22");
            Assert.Equal(1, Online(VAR.VarOutputStateAir));
            // With the logic inverted, the output bits 010 become 101. Air reads bit 0 as 1,
            // double reads 5, and the first trend field turns from 1 to -1.
            Assert.Equal(5, Online(VAR.VarOutputStateDouble));
            Assert.EndsWith("|-1|3|123", (string)Online(VAR.VarTrendData));
        }

        [Fact]
        public void FilterReadsAndWritesItsSixByteBlock()
        {
            // The bytes are 02 for the evaluation method, 03 for the skip count, 1E for weighting
            // 30, 0A for deviation 10 and 012C for skip time 300, so the skip time is a big-endian
            // word in bytes 4 and 5.
            Answer(VAR.VarWeighting, "IsduReadResponse", "02031E0A012C");

            Assert.Equal(2, Online(VAR.VarEvaluationMethod));
            Assert.Equal(3, Online(VAR.VarAverageSkipCount));
            Assert.Equal(30, Online(VAR.VarWeighting));
            Assert.Equal(10, Online(VAR.VarAllowedDeviation));
            Assert.Equal(300, Online(VAR.VarSkipTime));

            m_Bo.GetDataItem<int>(VAR.VarSkipTime).Value = 0x0102;
            m_Bo.GetDataItem<int>(VAR.VarWeighting).Value = 7;
            // Bytes 0, 1 and 3 are 0, not the 2, 3 and 10 just read online, so the write data are
            // built from the data set that Value sets, not from the online values.
            Assert.Equal(new byte[] { 0, 0, 7, 0, 1, 2 }, WriteData(VAR.VarWeighting));
        }

        [Fact]
        public void TemperatureMonitorGivesHoursCounterAndTemperatures()
        {
            // Of the nine bytes, 000004D2 is 1234 hours and 0007 is the counter 7. One byte each
            // follows: maximum 0x46 = 70, minimum 0xF6 = -10 read as a signed byte, and current
            // 0x19 = 25.
            Answer(VAR.VarMaxTemperatureSeen, "IsduReadResponse", "000004D2000746F619");

            Assert.Equal("1234h", Online(VAR.VarOverTemperatureOperationHours));
            Assert.Equal("7", Online(VAR.VarMaxTemperatureExceededCounter));
            Assert.Equal("70°C", Online(VAR.VarMaxTemperatureSeen));
            Assert.Equal("-10°C", Online(VAR.VarMinTemperatureSeen));
            Assert.Equal("25°C", Online(VAR.VarCurrentSenorTemperature));
        }

        [Fact]
        public void SensorCycleTimeIsScaledOnce()
        {
            // 0x0019 is 25, which shows as 2.5, a single division by 10.
            Answer(VAR.VarSensorCycleTime, "IsduReadResponse", "0019");

            Assert.Equal(2.5f, Online(VAR.VarSensorCycleTime));

            m_Bo.GetDataItem<float>(VAR.VarSensorCycleTime).Value = 30.0f;
            // Writing 30.0 multiplies by 10 once, and 300 is 0x012C, high byte first.
            Assert.Equal(new byte[] { 0x01, 0x2C }, WriteData(VAR.VarSensorCycleTime));
        }
    }
}
