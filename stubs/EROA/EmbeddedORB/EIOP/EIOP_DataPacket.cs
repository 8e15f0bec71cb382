// Stand-in for the EmbeddedORB library: the data of one message, written and read in order.
using System;
using System.Collections.Generic;
using System.Text;

namespace Selrelix.EROA.EmbeddedORB.EIOP
{
    public class EIOP_DataPacket
    {
        private static ASCIIEncoding as_oEncoding = new ASCIIEncoding();

        private List<byte> a_oData = new List<byte>();

        private int a_iReadPosition = 0;

        public EIOP_DataPacket() { }

        public EIOP_DataPacket(byte[] p_abtData)
        {
            a_oData.AddRange(p_abtData);
        }

        public byte[] getBytes()
        {
            return a_oData.ToArray();
        }

        public void writeByte(Byte p_btValue)
        {
            a_oData.Add(p_btValue);
        }

        public Byte readByte()
        {
            return readByteArray(1)[0];
        }

        public void writeInt(Int32 p_iValue)
        {
            a_oData.AddRange(BitConverter.GetBytes(p_iValue));
        }

        public Int32 readInt()
        {
            return BitConverter.ToInt32(readByteArray(4), 0);
        }

        /// <summary>
        /// Writes exactly p_iCount bytes; a shorter array is padded with zero bytes.
        /// </summary>
        public void writeByteArray(byte[] p_abtData, int p_iCount)
        {
            for (int iCnt = 0; iCnt < p_iCount; iCnt++)
                a_oData.Add(iCnt < p_abtData.Length ? p_abtData[iCnt] : (byte)0);
        }

        public byte[] readByteArray(int p_iCount)
        {
            if (a_iReadPosition + p_iCount > a_oData.Count)
                throw new EmbeddedORBException("EIOP error: packet too short");
            byte[] abtData = a_oData.GetRange(a_iReadPosition, p_iCount).ToArray();
            a_iReadPosition += p_iCount;
            return abtData;
        }

        public void writeString16(String p_osValue) { writeByteArray(as_oEncoding.GetBytes(p_osValue), 16); }

        public String readString16() { return getStringFromBytes(readByteArray(16)); }

        public void writeString8(String p_osValue) { writeByteArray(as_oEncoding.GetBytes(p_osValue), 8); }

        public String readString8() { return getStringFromBytes(readByteArray(8)); }

        /// <summary>
        /// A string of any length: its length first, then its characters.
        /// </summary>
        public void writeString(String p_osValue)
        {
            writeInt(p_osValue.Length);
            writeByteArray(as_oEncoding.GetBytes(p_osValue), p_osValue.Length);
        }

        public String readString()
        {
            return as_oEncoding.GetString(readByteArray(readInt()));
        }

        private static String getStringFromBytes(byte[] p_abtBytes)
        {
            String osValue = as_oEncoding.GetString(p_abtBytes) + '\0';
            return osValue.Substring(0, osValue.IndexOf('\0'));
        }
    }
}
