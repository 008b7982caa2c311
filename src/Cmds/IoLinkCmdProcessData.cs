/*
 * Turns a two-byte process data response into three output state items, an amplitude item and one
 * text trend record. SetCmdData reads the output logic setting first, because that setting decides
 * whether each output bit is inverted before the state items are written. The output bits are then
 * handled in the order double, single, air, followed by the parameter set and the amplitude. The
 * finished record goes to the trend item. The constructor passes the six variable ids to the base
 * in the same order that the CVAR constants index them.
 */
using System;
using System.Text;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.DTM.General;
using System.Globalization;
using System.Windows.Forms;
using SELBERO.PF.UDCGS.Dtm.DataItems;
using SELBERO.DTM.Cmds;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PF.UDCGS.Cmds
{
    /// <summary>
    /// Decodes two input bytes. Byte 0 is the amplitude. In byte 1, bits 0..2 are the air, single
    /// and double outputs, and bits 4..5 are the parameter set.
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdProcessData : IoLinkBaseCmd
    {
        /// <summary>
        /// Indexes into the variable ids given to the constructor, in the order of its parameters,
        /// used with GetObject to reach each data item.
        /// </summary>
        private const int CVARAMPLITUDE = 0;
        private const int CVARSTATEAIR = 1;
        private const int CVARSTATESINGLE = 2;
        private const int CVARSTATEDOUBLE = 3;
        private const int CVARTRENDDATA = 4;
        private const int CVAROUTPUTLOGIC = 5;

        #region Constructor

        public IoLinkCmdProcessData(BaseBo bo, enumIOLinkDirection direction,
            int varamplitude, int varstateair, int varstatesingle, int varstatedouble, int vartrenddata, int varoutputlogic)
            : base(bo, direction, varamplitude, varstateair, varstatesingle, varstatedouble, vartrenddata, varoutputlogic)
        {
        }

        #endregion //Constructor

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool ret = false;
            // A missing or shorter response leaves every item untouched and returns false.
            if (response != null && response.Length >= 2)
            {
                CWGenericDataType dt = null;
                CWGenericDataType dtT = null;
                StringBuilder trend = new StringBuilder();
                DateTime now = DateTime.Now;
                int amplitude = 0;
                // Index of the single active output for the trend record: 2 for double, 1 for
                // single, 0 for air; it stays -1 when no output is active.
                int out1 = -1;
                // Trend record is "time|output|parameter set|amplitude"; the time uses the
                // invariant culture so records look the same on every system.
                trend.Append(now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture));

                dtT = GetObject(CVARTRENDDATA);

                int temp = 0;
                int valcnt = 0;
                bool outputlogichigh = false;

                // Read before any bit is decoded: when the output logic item holds 1, every output
                // bit is inverted; a missing item or any other value keeps the bits as read.
                dt = GetObject(CWBaseDefinitions.DATASET.DATASET0, CVAROUTPUTLOGIC);
                if (dt != null)
                {
                    if (dt.Int == 1)
                    {
                        outputlogichigh = true;
                    }
                }

                trend.Append("|");
                temp = ToolFunctions.GetBit(response[1], (byte)2);
                if (outputlogichigh)
                {
                    // Flips a 0/1 bit, so with inverted logic a cleared bit counts as an active
                    // output.
                    temp = (temp + 1) % 2;
                }
                dt = GetObject(CVARSTATEDOUBLE);
                if (dt != null)
                {
                    if (temp != 0)
                    {
                        // An active double output is stored as 5 and an inactive one as 0; single
                        // and air below use 2 and 1 instead of 5.
                        dt.Value = 5;
                    }
                    else
                    {
                        dt.Value = 0;
                    }
                }
                // The count and index are updated even when the state item is missing, so the
                // trend record does not depend on the items.
                if (temp != 0)
                {
                    valcnt++;
                    out1 = 2;
                }                

                temp = ToolFunctions.GetBit(response[1], (byte)1);
                if (outputlogichigh)
                {
                    temp = (temp + 1) % 2;
                }
                dt = GetObject(CVARSTATESINGLE);
                if (dt != null)
                {
                    if (temp != 0)
                    {
                        dt.Value = 2;
                    }
                    else
                    {
                        dt.Value = 0;
                    }
                }
                if (temp != 0)
                {
                    valcnt++;
                    out1 = 1;
                }

                temp = ToolFunctions.GetBit(response[1], (byte)0);
                if (outputlogichigh)
                {
                    temp = (temp + 1) % 2;
                }
                dt = GetObject(CVARSTATEAIR);
                if (dt != null)
                {
                    if (temp != 0)
                    {
                        dt.Value = 1;
                    }
                    else
                    {
                        dt.Value = 0;
                    }
                }
                if (temp != 0)
                {
                    valcnt++;
                    out1 = 0;
                }

                // Only a single active output is written to the record; with none or several it
                // gets -1. Example: byte 1 = 0x02 with normal logic sets only bit 1, so valcnt is
                // 1 and out1 is 1; with inverted logic the same byte makes double and air active,
                // valcnt is 2 and the record gets -1.
                if (valcnt == 1)
                {
                    trend.Append(out1.ToString());
                }
                else
                {
                    trend.Append("-1");
                }
                trend.Append("|");
                // The parameter set bits 0..3 are stored as 1..4.
                int parameterset = ToolFunctions.GetBitRange(response[1], (byte)4, (byte)5) + 1;
                trend.Append(parameterset.ToString());
                // Byte 0 is taken as an unsigned 0..255 value, so 0x2A gives 42, and it becomes
                // the last field of the record.
                amplitude = response[0];
                dt = GetObject(CVARAMPLITUDE);
                if (dt != null)
                {
                    dt.Value = amplitude;
                }
                trend.Append("|");
                trend.Append(amplitude.ToString());
                // The trend item receives the whole record, shaped like time|1|2|42; without a
                // trend item the other items are still updated.
                if (dtT != null)
                {
                    dtT.Value = trend;
                }
                // True whenever the response was long enough, even if some items were not found.
                ret = true;
            }
            return ret;
        }
    }
}
