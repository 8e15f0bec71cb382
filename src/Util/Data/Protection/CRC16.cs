using System;

namespace Selrelix.Util.Data.Protection
{
    /// <summary>
    /// CRC-16 CCITT (polynomial 0x1021, start value 0xFFFF), running on across addData calls.
    /// </summary>
    class CRC16
    {
        private UInt16 a_usCRC = 0xFFFF;

        public UInt16 CRC
        {
            get { return a_usCRC; }
        }

        public void addData(byte[] p_abtData)
        {
            foreach (byte btData in p_abtData)
            {
                a_usCRC ^= (UInt16)(btData << 8);
                for (int iBit = 0; iBit < 8; iBit++)
                    a_usCRC = (UInt16)((a_usCRC & 0x8000) != 0 ? (a_usCRC << 1) ^ 0x1021 : a_usCRC << 1);
            }
        }
    }
}
