/*
 * Each command maps the bytes of one ISDU index, or of the process data, to the data items listed
 * in its constructor and back. Reads reach SetCmdData through the base class's SetResponse with
 * the response bytes. Writes call GetCmdData while the base class points GetObject at the data set
 * being written. Positions passed to GetObject follow the order of the var ids given to the base
 * constructor. A missing item (GetObject returns null) is skipped, written as zero, or rejects the
 * read, depending on the command.
 */
using System;
using System.Globalization;
using System.Text;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using SELBERO.PROTOCOL.IOLINK.Communication;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// A text parameter (IO-Link StringT, UTF-8) in one string item; trailing zero bytes are
    /// dropped.
    /// </summary>
    public class IoLinkCmdString : IoLinkBaseCmd
    {
        public IoLinkCmdString(BaseBo bo, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var)
        {
        }

        public IoLinkCmdString(BaseBo bo, int maxlength, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var)
        {
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            CWGenericDataType dt = GetObject(0);
            // With no item for the var id, false is handed back through SetResponse.
            if (dt == null)
            {
                return false;
            }
            // Only trailing zero bytes go: the bytes "AB\0\0" give "AB", while a zero inside the
            // text stays.
            dt.Value = Encoding.UTF8.GetString(response).TrimEnd('\0');
            return true;
        }

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            CWGenericDataType dt = GetObject(0);
            // Without an item an empty byte array is written; otherwise the value's text is
            // encoded as UTF-8.
            return Encoding.UTF8.GetBytes(dt == null ? "" : Convert.ToString(dt.Value));
        }
    }

    /// <summary>
    /// A one-byte parameter, or the first byte of the process data, in one int item.
    /// </summary>
    public class IoLinkCmdByte : IoLinkBaseCmd
    {
        public IoLinkCmdByte(BaseBo bo, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var)
        {
        }

        public IoLinkCmdByte(BaseBo bo, enumIOLinkDirection direction, int var)
            : base(bo, direction, var)
        {
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            CWGenericDataType dt = GetObject(0);
            if (dt == null)
            {
                return false;
            }
            // Only the first response byte is used; further bytes are ignored.
            dt.Value = (int)response[0];
            return true;
        }

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            CWGenericDataType dt = GetObject(0);
            // The cast keeps the low 8 bits in an unchecked context, so an item value of 300 is
            // written as 44.
            return new byte[] { dt == null ? (byte)0 : (byte)dt.Int };
        }
    }

    /// <summary>
    /// Two one-byte values at one index: byte 0 in the first item, byte 1 in the second.
    /// </summary>
    public class IoLinkCmd2Bytes : IoLinkBaseCmd
    {
        public IoLinkCmd2Bytes(BaseBo bo, ushort iolinkindex, Enum varbyte0, Enum varbyte1)
            : base(bo, iolinkindex, Convert.ToInt32(varbyte0), Convert.ToInt32(varbyte1))
        {
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            // Each byte is set on its own, so a missing first item does not stop the second; the
            // read reports success even if both are missing.
            for (int i = 0; i < 2; i++)
            {
                CWGenericDataType dt = GetObject(i);
                if (dt != null)
                {
                    dt.Value = (int)response[i];
                }
            }
            return true;
        }

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            // A byte whose item is missing stays 0 in the written data.
            byte[] data = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                CWGenericDataType dt = GetObject(i);
                if (dt != null)
                {
                    data[i] = (byte)dt.Int;
                }
            }
            return data;
        }
    }

    /// <summary>
    /// One byte whose bits 0..7 are eight 0/1 items (-1: the bit has no item and is written 0).
    /// With inverted, an item shows the bit inverted.
    /// </summary>
    public class IoLinkCmdBitEnumerated1Byte : IoLinkBaseCmd
    {
        private bool m_Inverted;

        public IoLinkCmdBitEnumerated1Byte(BaseBo bo, ushort iolinkindex, int varbit0, int varbit1, int varbit2, int varbit3,
            int varbit4, int varbit5, int varbit6, int varbit7, bool inverted)
            : base(bo, iolinkindex, varbit0, varbit1, varbit2, varbit3, varbit4, varbit5, varbit6, varbit7)
        {
            m_Inverted = inverted;
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            for (byte bit = 0; bit < 8; bit++)
            {
                CWGenericDataType dt = GetObject(bit);
                if (dt != null)
                {
                    // XOR with 1 flips the bit: a set bit shows as 0 when inverted.
                    dt.Value = ToolFunctions.GetBit(response[0], bit) ^ (m_Inverted ? 1 : 0);
                }
            }
            return true;
        }

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            // Starting from 0 makes bits without an item go out as 0.
            byte value = 0;
            for (byte bit = 0; bit < 8; bit++)
            {
                CWGenericDataType dt = GetObject(bit);
                if (dt != null)
                {
                    // Any nonzero item value counts as 1 before inversion, so with inverted an
                    // item of 5 writes the bit as 0.
                    ToolFunctions.PutBit(ref value, bit, (byte)((dt.Int != 0) ^ m_Inverted ? 1 : 0));
                }
            }
            return new byte[] { value };
        }
    }

    /// <summary>
    /// The identification block (direct parameter page 1, 16 bytes) as texts: vendor and device
    /// ID in decimal and hex, protocol revision, minimum and master cycle time in ms, process
    /// data in and out length in bits, and SIO support.
    /// </summary>
    public class IoLinkCmdIdParameter : IoLinkBaseCmd
    {
        /// <summary>
        /// Passes writable false, so this command is only read; GetCmdData is not overridden.
        /// </summary>
        public IoLinkCmdIdParameter(BaseBo bo, ushort iolinkindex, int varvendorid, int varvendoridhex, int vardeviceid, int vardeviceidhex,
            int varprotocolversion, int varmincycletime, int varmastercycletime, int varprocessdatain, int varprocessdataout, int varsiosupport)
            : base(bo, iolinkindex, false, varvendorid, varvendoridhex, vardeviceid, vardeviceidhex, varprotocolversion, varmincycletime,
                  varmastercycletime, varprocessdatain, varprocessdataout, varsiosupport)
        {
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            // Vendor ID is bytes 7 and 8, high byte first: 0x01, 0x2C gives 300.
            long vendor = response[7].MakeWord(response[8]);
            // Device ID is byte 9 as high word and bytes 10 to 11 as low word: 0x12, 0x34, 0x56
            // gives 0x123456, that is 1193046.
            long device = ToolFunctions.MakeDWord(response[9], response[10].MakeWord(response[11]));
            Set(0, vendor.ToString());
            // X4 pads to four digits: 300 shows as 0x012C.
            Set(1, "0x" + vendor.ToString("X4"));
            Set(2, device.ToString());
            Set(3, "0x" + device.ToString("X6"));
            // High nibble is the major revision, low nibble the minor: 0x11 shows as 1.1.
            Set(4, (response[4] >> 4) + "." + (response[4] & 0x0F));
            // Byte 2 feeds the minimum cycle time item and byte 1 the master cycle time item.
            Set(5, CycleTime(response[2]));
            Set(6, CycleTime(response[1]));
            Set(7, ProcessDataBits(response[5]).ToString());
            Set(8, ProcessDataBits(response[6]).ToString());
            // SIO support is read from bit 6 of the process data in byte.
            Set(9, ToolFunctions.GetBit(response[5], 6) == 1 ? "yes" : "no");
            return true;
        }

        private void Set(int position, string text)
        {
            CWGenericDataType dt = GetObject(position);
            if (dt != null)
            {
                dt.Value = text;
            }
        }

        /// <summary>
        /// Bits 7..6 give the time base (0.1 ms, 0.4 ms + 6.4 ms, 1.6 ms + 32 ms), bits 5..0 the
        /// multiplier.
        /// </summary>
        private static string CycleTime(byte code)
        {
            int multiplier = code & 0x3F;
            double ms;
            // A byte shifted right by 6 is 0 to 3, so 2 and 3 both take the default base.
            // Examples: 0x20 is 32 × 0.1 = 3.2, and 0x50 is 6.4 + 16 × 0.4 = 12.8.
            switch (code >> 6)
            {
                case 0: ms = multiplier * 0.1; break;
                case 1: ms = 6.4 + multiplier * 0.4; break;
                default: ms = 32.0 + multiplier * 1.6; break;
            }
            // Invariant culture keeps a point as the decimal separator whatever the system
            // language.
            return ms.ToString("0.0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Bit 7 set: bits 4..0 + 1 bytes; else bits 4..0 bits.
        /// </summary>
        private static int ProcessDataBits(byte code)
        {
            int length = code.GetBitRange(0, 4);
            // 0x87 has bit 7 set and length 7, giving 64 bits; 0x10 gives 16 bits.
            return ToolFunctions.GetBit(code, 7) == 1 ? (length + 1) * 8 : length;
        }
    }
}
