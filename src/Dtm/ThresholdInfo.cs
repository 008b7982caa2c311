/*
 * Holds one threshold curve, parsed either from a raw byte record or from its pipe-separated
 * Hashkey text, so a curve can be stored as a string and rebuilt later. Either constructor leaves
 * every value 0, all offsets 0 and Hashkey empty when its input is too short. GetThreshold picks
 * one of the ten offsets by beam width.
 */
using System;
using System.Text;

using SELBERO.DTM.General;

namespace SELBERO.PF.UDCGS.Dtm
{
    public class ThresholdInfo
    {
        public readonly int SlopeNear = 0;
        public readonly int DistanceNear = 0;
        public readonly int SlopeFar = 0;
        public readonly int DistanceFar = 0;
        public readonly int[] ThresholdOffset;
        public readonly int Sensitivity = 0;

        public readonly string Hashkey = "";

        public ThresholdInfo(byte[] data)
        {
            ThresholdOffset = new int[10];
            // The short layout is 17 bytes: SlopeNear, two bytes of DistanceNear, SlopeFar, two
            // bytes of DistanceFar, ten offset bytes and Sensitivity.
            if (data.Length >= 17)
            {
              
                int pos = 0;
                SlopeNear = data[pos++];
                DistanceNear = ToolFunctions.MakeWord(data[pos], data[pos + 1]);
                pos += 2;
                // Longer records carry an extra byte after DistanceNear and another after
                // SlopeFar, and pass the two DistanceFar bytes to MakeWord in the opposite order;
                // this layout reads 19 bytes.
                if (data.Length > 17) pos++;
                SlopeFar = data[pos++];
                if (data.Length > 17)
                {
                    pos++;
                    DistanceFar = ToolFunctions.MakeWord(data[pos + 1], data[pos]);
                }
                else
                {
                    DistanceFar = ToolFunctions.MakeWord(data[pos], data[pos + 1]);
                }

                pos += 2;

                for (int i = 0; i < 10; i++)
                {
                    ThresholdOffset[i] = data[pos++];
                }
                Sensitivity = data[pos++];
                // Hashkey joins the 15 values with '|' in the order the string constructor reads
                // them back; for example, slopes 1 and 3, distances 200 and 400, ten offsets of 5
                // and sensitivity 9 give 1|200|3|400|5|5|5|5|5|5|5|5|5|5|9.
                System.Text.StringBuilder hashkey = new StringBuilder();
                hashkey.Append(SlopeNear.ToString());
                hashkey.Append("|");
                hashkey.Append(DistanceNear.ToString());
                hashkey.Append("|");
                hashkey.Append(SlopeFar.ToString());
                hashkey.Append("|");
                hashkey.Append(DistanceFar.ToString());
                hashkey.Append("|");
                for (int i = 0; i < 10; i++)
                {
                    hashkey.Append(ThresholdOffset[i].ToString());
                    hashkey.Append("|");
                }
                hashkey.Append(Sensitivity.ToString());
                Hashkey = hashkey.ToString();
            }
        }

        public ThresholdInfo(string data)
        {
            string[] items = data.Split('|');
            ThresholdOffset = new int[10];
            // At least 15 fields are needed; extra fields are not parsed but remain in Hashkey,
            // which keeps the input text unchanged.
            if (items.Length >= 15)
            {
                int pos = 0;
                this.Hashkey = data;
                SlopeNear = ToolFunctions.ToInt(items[pos++]);
                DistanceNear = ToolFunctions.ToInt(items[pos++]);
                SlopeFar = ToolFunctions.ToInt(items[pos++]);
                DistanceFar = ToolFunctions.ToInt(items[pos++]);

                for (int i = 0; i < 10; i++)
                {
                    ThresholdOffset[i] = ToolFunctions.ToInt(items[pos++]);
                }
                Sensitivity = ToolFunctions.ToInt(items[pos++]);
            }
        }

        public int GetThreshold(int beamwidth)
        {
            int result = 0;
            // Integer division maps beam widths 10 to 109 to offset indices 0 to 9; for example,
            // 35 becomes 3 and then 2, which selects ThresholdOffset[2]. Widths below 10 or from
            // 110 up return 0.
            beamwidth = (beamwidth/10);
            beamwidth = beamwidth - 1;
            if (beamwidth >= 0 && beamwidth < 10)
            {
                result = ThresholdOffset[beamwidth];
            }
            return result;
        }
    }
}
