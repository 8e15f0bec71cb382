/*
 * Parses a string as an unsigned 32-bit number: hex when it contains "0x" in either case, decimal
 * otherwise; bad text or overflow throws.
 */
using System;
using System.Globalization;

namespace Selrelix.Util.Conversion
{
    public class NumberConversion
    {
        public static UInt32 hexStringToInt(string p_osString)
        {
            UInt32 uiValue = 0;
            string osHex = p_osString.ToUpper();

            if (osHex.Contains("0X"))
            {
                // Removes every "0X", e.g. "0x1F" becomes "1F", which parses to 31.
                osHex = osHex.Replace("0X", "");

                uiValue = UInt32.Parse(osHex, NumberStyles.HexNumber);
            }
            else
            {
                uiValue = UInt32.Parse(osHex);
            }

            return uiValue;
        }
    }
}
