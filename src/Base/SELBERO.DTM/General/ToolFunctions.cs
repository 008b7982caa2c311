using System;
using System.Globalization;

namespace SELBERO.DTM.General
{
    /// <summary>
    /// Byte, bit and conversion helpers shared by the commands, data items and pages.
    /// </summary>
    public static class ToolFunctions
    {
        /// <summary>
        /// Joins two bytes, high byte first: (0x01, 0x2C) gives 300.
        /// </summary>
        public static int MakeWord(this byte high, byte low)
        {
            return (high << 8) | low;
        }

        /// <summary>
        /// Joins two words, high word first: (0x0012, 0x3456) gives 0x00123456.
        /// </summary>
        public static long MakeDWord(int high, int low)
        {
            return ((long)(high & 0xFFFF) << 16) | (uint)(low & 0xFFFF);
        }

        public static byte HighByte(this int value)
        {
            return (byte)((value >> 8) & 0xFF);
        }

        public static byte LowByte(this int value)
        {
            return (byte)(value & 0xFF);
        }

        /// <summary>
        /// Returns bit bitNo of value as 0 or 1.
        /// </summary>
        public static int GetBit(byte value, byte bitNo)
        {
            return (value >> bitNo) & 1;
        }

        /// <summary>
        /// Returns bits fromBit to toBit of value, both included, shifted down to bit 0.
        /// </summary>
        public static int GetBitRange(this byte value, byte fromBit, byte toBit)
        {
            return (value >> fromBit) & ((1 << (toBit - fromBit + 1)) - 1);
        }

        /// <summary>
        /// Sets bit bitNo of target to bitValue (0 or 1).
        /// </summary>
        public static void PutBit(ref byte target, byte bitNo, byte bitValue)
        {
            if (bitValue != 0)
            {
                target = (byte)(target | (1 << bitNo));
            }
            else
            {
                target = (byte)(target & ~(1 << bitNo));
            }
        }

        /// <summary>
        /// Converts numbers and number texts to int; anything else gives 0.
        /// </summary>
        public static int ToInt(object value)
        {
            if (value == null)
            {
                return 0;
            }
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            double result;
            if (double.TryParse(value.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                && result >= int.MinValue && result <= int.MaxValue)
            {
                return (int)result;
            }
            return 0;
        }

        /// <summary>
        /// Parses an enum member by name or number; text that is not a defined member gives defaultValue.
        /// </summary>
        public static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T result;
            if (text != null && Enum.TryParse(text.Trim(), out result) && Enum.IsDefined(typeof(T), result))
            {
                return result;
            }
            return defaultValue;
        }
    }
}
