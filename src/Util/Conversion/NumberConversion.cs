using System;
using System.Globalization;

namespace Selrelix.Util.Conversion
{
    public class NumberConversion
    {
        /// <summary>
        /// With "0x" the rest is parsed as hex, otherwise as decimal; e.g. "0x1F" and "31" both
        /// give 31. Invalid text throws.
        /// </summary>
        public static UInt32 hexStringToInt(string p_osString)
        {
            UInt32 a_uiValue = 0;
            string a_oHex = p_osString;

            a_oHex = a_oHex.ToUpper();
            if (a_oHex.Contains("0X"))
            {
                // Every "0X" is removed, not just a leading one.
                a_oHex = a_oHex.Replace("0X", "");

                a_uiValue = UInt32.Parse(a_oHex, NumberStyles.HexNumber);
            }
            else
            {
                a_uiValue = UInt32.Parse(a_oHex);
            }

            return a_uiValue;
        }
    }
}
