/*
 * Converts the sensor cycle time between a float item and a 16-bit device word counted in tenths.
 * GetCmdData builds the two bytes to write, and SetCmdData turns a read response back into the
 * float.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.DTM.General;

namespace SELBERO.PF.UDCGS.Cmds
{
    [ComVisible(false)]
    public class IoLinkCmdSensorCycleTime : IoLinkBaseCmd
    {
        public IoLinkCmdSensorCycleTime(BaseBo bo, UInt16 iolinkindex, int var) : base(bo, iolinkindex, var)
        {
        }

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] ret = null;
            CWGenericDataType dt = null;
            ret = new byte[2];
            dt = GetObject(0);
            if (dt != null)
            {
                // Scales to tenths and truncates; the added 0.1 keeps a value such as 2.3, whose
                // product can come out just under 23, at 23. Example: 2.5 gives 25, sent as 0x00,
                // 0x19. Without an item both bytes stay 0.
                int temp = (int)(dt.Float * 10 + 0.1);
                ret[0] = ToolFunctions.HighByte(temp);
                ret[1] = ToolFunctions.LowByte(temp);
            }
            return ret;
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool ret = false;
            if (response != null && response.Length >= 2)
            {
                CWGenericDataType dt = null;
                dt = GetObject(0);
                if (dt != null)
                {
                    // Dividing by 10 undoes the tenths scaling, so a word of 25 gives 2.5; false
                    // is returned when the item is missing.
                    dt.Value = (float)ToolFunctions.MakeWord(response[0], response[1]) / 10.0f;
                    ret = true;
                }
            }
            return ret;
        }
    }
}
