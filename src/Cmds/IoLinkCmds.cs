using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using CWGenericBase;

namespace SELBERO.PF.UDCGS.Cmds
{
    /// <summary>
    /// Command to write the current TeachIn state of the sensor
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdTeachInState : IoLinkBaseCmd
    {
        /// <summary>
        /// Create a new instance of IoLinkCmdTeachInState
        /// </summary>
        /// <param name="bo">Parent container</param>
        public IoLinkCmdTeachInState(BaseBo bo, ushort iolinkindex, int varteachinstate)
            : base(bo, iolinkindex, false, varteachinstate)
        {
        }

        /// <summary>
        /// Method to call when a command from the TeachIn container should be set into variables
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        /// <param name="response">Buffer containing the response data</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool b = false;

            if (response != null)
            {
                // Only the first byte is read; any further bytes are ignored.
                if (response.Length >= 1)
                {
                    CWGenericDataType cg = GetObject(0);
                    if (cg != null)
                    {
                        // Keeps just the bit range (0, 3) of byte 0 and drops the other bits of
                        // that byte.
                        cg.Value = response[0].GetBitRange(0, 3);
                    }
                    b = true;
                }
            }

            return b;
        }
    }

    /// <summary>
    /// Command to write amplitude, state and distance value
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdBulkData : IoLinkBaseCmd
    {
        /// <summary>
        /// These indices give the position of each variable in the order passed to the base
        /// constructor, so they must match the constructor arguments.
        /// </summary>
        private const int CVARAMPLITUDE = 0;
        private const int CVARSTATE = 1;
        private const int CVARTRENDDATA = 2;
        private const int CVARINPUT1 = 3;
        private const int CVARINPUT2 = 4;

        /// <summary>
        /// Create a new instance of IoLinkCmdBulkData
        /// </summary>
        /// <param name="bo">Parent container</param>
        public IoLinkCmdBulkData(BaseBo bo, ushort iolinkindex, int varamplitude, int varstate, int vartrenddata, int varinput1, int varinput2)
            : base(bo, iolinkindex, varamplitude, varstate, vartrenddata, varinput1, varinput2)
        {
        }

        /// <summary>
        /// Method to call when a command from the TeachIn container should be set into variables
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        /// <param name="response">Buffer containing the response data</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool b = false;

            if (response != null)
            {
                // A response needs at least 7 bytes because input 2 sits at offset 6; a shorter
                // buffer leaves every variable unchanged and returns false.
                if (response.Length >= 7)
                {
                    CWGenericDataType cg = null;

                    // Only the two switching inputs at offsets 5 and 6 are stored here; bytes 0 to
                    // 4 are not read.
                    cg = GetObject(CVARINPUT1);
                    if (cg != null)
                    {
                        cg.Value = response[5];
                    }

                    cg = GetObject(CVARINPUT2);
                    if (cg != null)
                    {
                        cg.Value = response[6];
                    }

                    b = true;
                }
            }
            return b;
        }
    }

    /// <summary>
    /// Command to read the temperature monitor values of the sensor
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdTemperatureMonitor : IoLinkBaseCmd
    {
        /// <summary>
        /// These indices follow the order of the constructor arguments, which is the order the
        /// variables are handed to the base class.
        /// </summary>
        private const int CVAROVERTEMPOPHOURS = 0;
        private const int CVAROVERTEMPEXCEEDCOUNTER = 1;
        private const int CVARMAXTEMP = 2;
        private const int CVARMINTEMP = 3;
        private const int CVARCURRENTTEMP = 4;

        /// <summary>
        /// Create a new instance of IoLinkCmdTemperatureMonitor
        /// </summary>
        /// <param name="bo">Parent container</param>
        /// <param name="iolinkindex">Ioindex</param>
        /// <param name="varovertempophours"></param>
        /// <param name="varovertempexceedcounter"></param>
        /// <param name="varmaxtemp"></param>
        /// <param name="varmintemp"></param>
        /// <param name="varcurrenttemp"></param>
        public IoLinkCmdTemperatureMonitor(BaseBo bo, ushort iolinkindex, int varovertempophours, int varovertempexceedcounter, int varmaxtemp, int varmintemp, int varcurrenttemp)
            : base(bo, iolinkindex, varovertempophours, varovertempexceedcounter, varmaxtemp, varmintemp, varcurrenttemp)
        {
        }

        /// <summary>
        /// Method to call when a command from the TeachIn container should be set into variables
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        /// <param name="response">Buffer containing the response data</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool b = false;

            if (response != null)
            {
                // The layout takes 9 bytes: hours 0-3, counter 4-5, then max, min and current
                // temperature at 6, 7 and 8.
                if (response.Length >= 9)
                {
                    CWGenericDataType cg = null;
                    long value;

                    cg = GetObject(CVAROVERTEMPOPHOURS);
                    if (cg != null)
                    {
                        // Bytes 0 to 3 form one 32-bit count, with the word from bytes 0-1 as the
                        // first argument to MakeDWord.
                        value = ToolFunctions.MakeDWord(ToolFunctions.MakeWord(response[0], response[1]), ToolFunctions.MakeWord(response[2], response[3]));
                        // Shown as a whole number with an "h" suffix, for example 1234 becomes
                        // "1234h".
                        cg.Value = value.ToString("0") + "h";
                    }

                    cg = GetObject(CVAROVERTEMPEXCEEDCOUNTER);
                    if (cg != null)
                    {
                        cg.Value = ToolFunctions.MakeWord(response[4], response[5]).ToString();
                    }

                    cg = GetObject(CVARMAXTEMP);
                    if (cg != null)
                    {
                        // The byte is cast to sbyte so temperatures below zero are kept, for
                        // example 0xF6 shows as "-10°C" and not "246°C".
                        cg.Value = ((sbyte)response[6]).ToString() + "°C";
                    }

                    cg = GetObject(CVARMINTEMP);
                    if (cg != null)
                    {
                        cg.Value = ((sbyte)response[7]).ToString() + "°C";
                    }

                    cg = GetObject(CVARCURRENTTEMP);
                    if (cg != null)
                    {
                        cg.Value = ((sbyte)response[8]).ToString() + "°C";
                    }

                    b = true;
                }
            }

            return b;
        }
    }

    /// <summary>
    /// Command to write the filter config of the sensor 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdFilter : IoLinkBaseCmd
    {
        /// <summary>
        /// These indices follow the constructor argument order; subindices 1 to 5 map to indices 0
        /// to 4 in that same order.
        /// </summary>
        private const int CVAREVALUATIONMETHOD = 0;
        private const int CVARMXN = 1;
        private const int CVARWEIGHT = 2;
        private const int CVARDEVIATION = 3;
        private const int CVARSKIPTIME = 4;

        /// <summary>
        /// Create a new instance of IoLinkCmdFilter
        /// </summary>
        /// <param name="bo">Parent container</param>
        public IoLinkCmdFilter(BaseBo bo, ushort iolinkindex, int varevaluationmethod, int varmxn, int varweight, int vardeviation, int varskiptime)
            : base(bo, iolinkindex, varevaluationmethod, varmxn, varweight, vardeviation, varskiptime)
        {
        }

        /// <summary>
        /// Method to gain access to the data which should be send by the command
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] data = null;
            CWGenericDataType cg = null;
            int counter = 0;

            // Subindices 1 to 4 each carry one byte and subindex 5 carries the two-byte skip time;
            // any other value writes the whole 6-byte block.
            switch (iolinksubindex)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    data = new byte[1];
                    break;
                case 5:
                    data = new byte[2];
                    break;
                default:
                    data = new byte[6];
                    // Resetting to 0 makes every block below add its field, so the fields fill the
                    // 6 bytes in order.
                    iolinksubindex = 0;
                    break;
            }

            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                cg = GetObject(CVAREVALUATIONMETHOD);
                if (cg != null)
                {
                    // The value is cut to its low 8 bits by the byte cast; a missing variable
                    // leaves its byte at zero and shifts the later fields forward.
                    data[counter++] = (byte)cg.Int;
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                cg = GetObject(CVARMXN);
                if (cg != null)
                {
                    data[counter++] = (byte)cg.Int;
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                cg = GetObject(CVARWEIGHT);
                if (cg != null)
                {
                    data[counter++] = (byte)cg.Int;
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 4)
            {
                cg = GetObject(CVARDEVIATION);
                if (cg != null)
                {
                    data[counter++] = (byte)cg.Int;
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 5)
            {
                // write the skiptime
                cg = GetObject(CVARSKIPTIME);
                if (cg != null)
                {
                    // High byte first, so a skip time of 300 (0x012C) is sent as 0x01, 0x2C.
                    data[counter++] = cg.Int.HighByte();
                    data[counter++] = cg.Int.LowByte();
                }
            }
            return data;
        }

        /// <summary>
        /// Method to call when a command from the analysis container should be set into variables
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        /// <param name="response">Buffer containing the response data</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool b = false;

            if (response != null)
            {
                // Needs all 6 bytes of the full block; a shorter reply leaves every variable as it
                // was and returns false.
                if (response.Length >= 6)
                {
                    CWGenericDataType cg = null;

                    cg = GetObject(CVAREVALUATIONMETHOD);
                    if (cg != null)
                    {
                        cg.Value = response[0];
                    }

                    cg = GetObject(CVARMXN);
                    if (cg != null)
                    {
                        cg.Value = response[1];
                    }

                    cg = GetObject(CVARWEIGHT);
                    if (cg != null)
                    {
                        cg.Value = response[2];
                    }

                    cg = GetObject(CVARDEVIATION);
                    if (cg != null)
                    {
                        cg.Value = response[3];
                    }

                    cg = GetObject(CVARSKIPTIME);
                    if (cg != null)
                    {
                        // The skip time is rebuilt from bytes 4 and 5, the same two bytes
                        // GetCmdData writes high byte first.
                        cg.Value = response[4].MakeWord(response[5]);
                    }

                    b = true;
                }
            }

            return b;
        }
    }

    /// <summary>
    /// Command to write the current operating hours value of the sensor
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdOperatingHours : IoLinkBaseCmd
    {
        /// <summary>
        /// Index 0 is the only variable passed to the base constructor.
        /// </summary>
        private const int CVAROPERATIONGHOURS = 0;

        /// <summary>
        /// Create a new instance of IoLinkCmdOperatingHours
        /// </summary>
        /// <param name="bo">Parent container</param>
        public IoLinkCmdOperatingHours(BaseBo bo, ushort iolinkindex, int varoperationghours)
            : base(bo, iolinkindex, varoperationghours)
        {
        }

        /// <summary>
        /// Method to call when a command from the measurement container should be set into variables
        /// </summary>
        /// <param name="iolinksubindex">Subindex</param>
        /// <param name="response">Buffer containing the response data</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool b = false;

            if (response != null)
            {
                // Needs all 4 bytes of the 32-bit hour count; a shorter reply leaves the value
                // unchanged and returns false.
                if (response.Length >= 4)
                {
                    CWGenericDataType cg = null;

                    cg = GetObject(CVAROPERATIONGHOURS);
                    if (cg != null)
                    {
                        long value;

                        // Same 32-bit layout as the over-temperature hours, shown with an "h"
                        // suffix, for example 5000 becomes "5000h".
                        value = ToolFunctions.MakeDWord(ToolFunctions.MakeWord(response[0], response[1]), ToolFunctions.MakeWord(response[2], response[3]));
                        cg.Value = value.ToString("0") + "h";
                    }

                    b = true;
                }
            }

            return b;
        }
    }
}
