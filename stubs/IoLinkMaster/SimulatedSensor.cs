// Stand-in for the device: a plain simulated IO-Link ultrasonic sensor with the parameters of a
// fresh sensor, input process data that change over time, and output process data.
using System;
using System.Collections.Generic;
using System.Text;

namespace IoLinkMaster
{
    public class SimulatedSensor
    {
        /// <summary>
        /// ISDU ErrorCode of a refused request and its AdditionalCodes.
        /// </summary>
        public const byte CERROR = 0x80, CINDEXNOTAVAILABLE = 0x11, CACCESSDENIED = 0x23, COUTOFRANGE = 0x30,
            CLENGTHOVERRUN = 0x33, CLENGTHUNDERRUN = 0x34;

        private Dictionary<ushort, byte[]> m_Parameters = new Dictionary<ushort, byte[]>();
        private HashSet<ushort> m_ReadOnly = new HashSet<ushort> { 0x10, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x1B, 0x4F, 0xE0, 0xE1, 0xE2, 0xEA, 0xEC };
        private HashSet<ushort> m_Texts = new HashSet<ushort> { 0x10, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1A, 0x1B };
        private DateTime m_Start = DateTime.Now;
        private int m_Block;
        private int[] m_Histogram = new int[256];
        private DateTime m_Armed;

        /// <summary>
        /// Indexes written, in order (system commands included).
        /// </summary>
        public List<ushort> Written = new List<ushort>();

        public SimulatedSensor()
            : this(0x00, 0x01, 0x10, 0x07, 0x05)
        {
        }

        public SimulatedSensor(byte vendorid1, byte vendorid2, byte deviceid1, byte deviceid2, byte deviceid3)
        {
            // Direct parameter page 1: master and minimum cycle time 2.3 ms and 1.0 ms, revision
            // 1.1, process data in 16 bits with SIO, out 8 bits, vendor ID, device ID.
            m_Parameters[0x00] = new byte[] { 0, 0x17, 0x0A, 0x01, 0x11, 0x50, 0x08, vendorid1, vendorid2, deviceid1, deviceid2, deviceid3, 0, 0, 0, 0 };
            Text(0x10, "Northwind Sensors");
            Text(0x12, "UDC-GS");
            Text(0x13, "UDC-GS-30");
            Text(0x14, "Ultrasonic distance sensor");
            Text(0x15, "NS0001234");
            Text(0x16, "HW 1.0");
            Text(0x17, "FW 1.1.0");
            Text(0x18, "***");
            Text(0x19, "***");
            Text(0x1A, "***");
            Text(0x1B, "www.northwind-sensors.example");
            ResetParameters();
            m_Parameters[0x4F] = new byte[1];
            m_Parameters[0xE0] = new byte[] { 0, 0, 0x03, 0xE8 };
            m_Parameters[0xE1] = new byte[] { 1 };
            m_Parameters[0xE2] = new byte[] { 0, 0, 0, 0, 0, 0, 45, 0xF6, 24 };
            m_Parameters[0xEA] = new byte[1];
            m_Parameters[0xEC] = new byte[7];
            OutputProcessData = new byte[1];
        }

        /// <summary>
        /// The parameters the user can change, as a fresh sensor has them.
        /// </summary>
        private void ResetParameters()
        {
            m_Parameters[0x40] = new byte[] { 40, 200 };
            m_Parameters[0x41] = new byte[] { 40, 200 };
            m_Parameters[0x42] = new byte[] { 40, 200 };
            m_Parameters[0x43] = new byte[] { 40, 200 };
            m_Parameters[0x44] = new byte[] { 0 };
            m_Parameters[0x47] = new byte[] { 5, 0 };
            m_Parameters[0x4E] = new byte[] { 0, 10 };
            m_Parameters[0x50] = new byte[] { 0 };
            m_Parameters[0x60] = new byte[] { 1, 0 };
            m_Parameters[0x61] = new byte[] { 0, 25 };
            m_Parameters[0x63] = new byte[] { 1, 3, 50, 10, 0, 100 };
            m_Parameters[0x65] = new byte[] { 0 };
            m_Parameters[0x68] = new byte[] { 0 };
            m_Parameters[0x76] = new byte[] { 0 };
            m_Parameters[0x7F] = new byte[] { 0 };
            m_Parameters[0xE9] = new byte[] { 0 };
        }

        private void Text(ushort index, string text)
        {
            m_Parameters[index] = Encoding.UTF8.GetBytes(text);
        }

        public byte[] this[ushort index]
        {
            get { return m_Parameters[index]; }
            set { m_Parameters[index] = value; }
        }

        public byte[] OutputProcessData { get; set; }

        public bool AlignmentAid { get; private set; }

        /// <summary>
        /// Amplitude (a triangle over 10 s between 20 and 235) and, in byte 1, the output band the
        /// amplitude lies in (bit 0 below the lower threshold, bit 2 above the upper, else bit 1)
        /// and the selected parameter set in bits 4..5. While a teach-in runs, each amplitude
        /// produced is counted into the histogram.
        /// </summary>
        public byte[] InputProcessData
        {
            get
            {
                double phase = (DateTime.Now - m_Start).TotalSeconds % 10.0 / 5.0;
                int amplitude = 20 + (int)(215 * (phase < 1.0 ? phase : 2.0 - phase));
                int set = m_Parameters[0x50][0] & 3;
                byte[] thresholds = m_Parameters[(ushort)(0x40 + set)];
                int output = amplitude < thresholds[0] ? 1 : amplitude > thresholds[1] ? 4 : 2;
                if (m_Parameters[0x4F][0] == 4)
                    m_Histogram[amplitude]++;
                return new byte[] { (byte)amplitude, (byte)(output | set << 4) };
            }
        }

        /// <summary>
        /// Answers an ISDU read: the data, or the error codes.
        /// </summary>
        public byte[] Read(ushort index, out byte error, out byte additional)
        {
            error = additional = 0;
            byte[] data;
            if (index == 0x67)
                return HistogramBlock();
            if (index == 0xED)
                return AnalysisBlock();
            if (index == 0xEA)
                m_Parameters[0xEA][0] = (byte)(m_Parameters[0xE9][0] == 0 ? 0 : DateTime.Now - m_Armed < TimeSpan.FromSeconds(1) ? 1 : 3);
            if (m_Parameters.TryGetValue(index, out data))
                return (byte[])data.Clone();
            error = CERROR;
            additional = CINDEXNOTAVAILABLE;
            return null;
        }

        /// <summary>
        /// Takes an ISDU write, or refuses it: unknown or read-only index, wrong length, a lower
        /// threshold above the upper one.
        /// </summary>
        public void Write(ushort index, byte[] data, out byte error, out byte additional)
        {
            error = CERROR;
            additional = 0;
            byte[] old;
            if (index == 0x02)
                additional = SystemCommand(data[0]);
            else if (index == 0x67)
                m_Block = 0;
            else if (index == 0xEB)
                m_Block = data[0];
            else if (!m_Parameters.TryGetValue(index, out old))
                additional = CINDEXNOTAVAILABLE;
            else if (index == 0 || m_ReadOnly.Contains(index))
                additional = CACCESSDENIED;
            else if (!m_Texts.Contains(index) && data.Length != old.Length)
                additional = data.Length > old.Length ? CLENGTHOVERRUN : CLENGTHUNDERRUN;
            else if (index >= 0x40 && index <= 0x43 && data[0] > data[1])
                additional = COUTOFRANGE;
            else
                m_Parameters[index] = data;
            // A trigger mode arms the analysis (state 1); its recording is there (state 3) a second later.
            if (index == 0xE9 && additional == 0)
                m_Armed = DateTime.Now;
            if (additional == 0)
            {
                error = 0;
                Written.Add(index);
            }
        }

        /// <summary>
        /// The next 16 words of the 256-value teach-in histogram (the count of each amplitude); a
        /// write to 0x67 starts again at the first block.
        /// </summary>
        private byte[] HistogramBlock()
        {
            byte[] block = new byte[32];
            for (int i = 0; i < 16; i++)
            {
                int value = Math.Min(0xFFFF, m_Histogram[m_Block * 16 + i]);
                block[2 * i] = (byte)(value >> 8);
                block[2 * i + 1] = (byte)value;
            }
            m_Block = (m_Block + 1) % 16;
            return block;
        }

        /// <summary>
        /// Analysis block m_Block (selected at 0xEB), 200 values: raw and evaluated echo amplitude,
        /// upper and lower threshold of the selected set, and the output state.
        /// </summary>
        private byte[] AnalysisBlock()
        {
            byte[] thresholds = m_Parameters[(ushort)(0x40 + (m_Parameters[0x50][0] & 3))];
            byte[] block = new byte[200];
            for (int i = 0; i < 200; i++)
            {
                int echo = Math.Max(0, 250 - 3 * Math.Abs(i - 120));
                int[] values = { echo, echo * 9 / 10, thresholds[1], thresholds[0], echo > thresholds[1] ? 1 : 0 };
                block[i] = (byte)values[m_Block % 5];
            }
            return block;
        }

        /// <summary>
        /// Runs a system command (index 2); returns 0 or the AdditionalCode of a refusal. Teach-in:
        /// start (0xA7) clears the histogram and runs it (state 4), stop (0xA8) ends it (state 3) and
        /// sets set 4's thresholds to the lowest and highest amplitude counted, cancel (0xAF) goes
        /// back to idle (0). A factory reset (0x81) is refused while a teach-in runs.
        /// </summary>
        private byte SystemCommand(byte command)
        {
            byte[] teach = m_Parameters[0x4F];
            switch (command)
            {
                case 0x81:
                    if (teach[0] == 4)
                        return 0x36;
                    ResetParameters();
                    break;
                case 0xA7:
                    m_Histogram = new int[256];
                    teach[0] = 4;
                    break;
                case 0xA8:
                    teach[0] = 3;
                    int lower = Array.FindIndex(m_Histogram, n => n > 0), upper = Array.FindLastIndex(m_Histogram, n => n > 0);
                    if (lower >= 0)
                        m_Parameters[0x43] = new byte[] { (byte)lower, (byte)upper };
                    break;
                case 0xAF: teach[0] = 0; break;
                case 0xB0: AlignmentAid = true; break;
                case 0xB1: AlignmentAid = false; break;
                default: return 0x35;
            }
            return 0;
        }
    }
}
