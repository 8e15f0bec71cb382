/*
 * Reads and writes an application image file made of a fixed header and data packets, with a CRC16
 * over the packet bytes. saveFile writes the header with a six-byte placeholder and streams the
 * packets while summing their size and CRC. It then seeks back to fill in the size and CRC.
 * loadFile checks the magic, reads the header in the same layout, splits the data into 118-byte
 * packets and compares the recomputed CRC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Selrelix.Util.Data.Protection;

namespace Selrelix.Util.Data.ApplicationFile
{
    class ApplicationFile
    {
        /// <summary>
        /// ASCII encoding, so non-ASCII characters in the text fields are written as '?'.
        /// </summary>
        private static ASCIIEncoding as_oEncoding = new ASCIIEncoding();

        public String a_osName;
        public String ApplicationName
        {
            get { return a_osName; }
            set { a_osName = value; }
        }

        public byte a_bType;
        public byte ApplicationType
        {
            get { return a_bType; }
            set { a_bType = value; }
        }

        public String a_osVersion;
        public String ApplicationVersion
        {
            get { return a_osVersion; }
            set { a_osVersion = value; }
        }

        public String a_osDate;
        public String ApplicationDate
        {
            get { return a_osDate; }
            set { a_osDate = value; }
        }

        private List<byte[]> a_oApplicationDataPackets = new List<byte[]>();

        public List<byte[]> ApplicationDataPackets
        {
            get { return a_oApplicationDataPackets; }
        }

        public ApplicationFile() { }


        public void saveFile(String p_osApplicationFile)
        {
            CRC16 oCRC16 = new CRC16();

            StreamWriter oStream = new StreamWriter(p_osApplicationFile);
            BinaryWriter oWriter = new BinaryWriter(oStream.BaseStream);

            UInt32 dataSize = 0;

            try
            {
                // Layout: 3-byte "BTA", 4-byte size, 2-byte CRC, 15-byte name, 1 type byte, 8-byte
                // version and 8-byte date, so packets start at offset 41.
                oWriter.Write(getStringBytes("BTA", 3));
                oWriter.Write(getStringBytes("", 6));
                oWriter.Write(getStringBytes(a_osName, 15));
                oWriter.Write(a_bType);
                oWriter.Write(getStringBytes(a_osVersion, 8));
                oWriter.Write(getStringBytes(a_osDate, 8));

                foreach (byte[] abtBtaPacket in a_oApplicationDataPackets)
                {
                    oWriter.Write(abtBtaPacket);
                    dataSize += (UInt32)abtBtaPacket.Length;
                    oCRC16.addData(abtBtaPacket);
                }
                // Back at offset 3, the placeholder is overwritten with the size and CRC, which
                // loadFile reads back as UInt32 and UInt16.
                oWriter.Seek(3, SeekOrigin.Begin);
                oWriter.Write(dataSize);
                oWriter.Write(oCRC16.CRC);
                oWriter.Flush();
            }
            finally
            {
                oWriter.Close();
            }
        }


        public void loadFile(String p_osApplicationFile)
        {
            CRC16 oCRC16 = new CRC16();

            StreamReader oStream = new StreamReader(p_osApplicationFile);
            BinaryReader oReader = new BinaryReader(oStream.BaseStream);

            UInt32 uiSize = 0;
            UInt16 usCrc = 0;

            try
            {
                // Wrong magic ends the load before the existing packets are cleared.
                if (!as_oEncoding.GetString(oReader.ReadBytes(3)).Equals("BTA"))
                    throw new Exception("Invalid BTA file!");

                a_oApplicationDataPackets.Clear();

                uiSize = oReader.ReadUInt32();
                usCrc = oReader.ReadUInt16();

                a_osName = getStringFromBytes(oReader.ReadBytes(15));
                a_bType = oReader.ReadBytes(1)[0];
                a_osVersion = getStringFromBytes(oReader.ReadBytes(8));
                a_osDate = getStringFromBytes(oReader.ReadBytes(8));

                // The size is read in 118-byte steps: a size of 300 gives reads at 0, 118 and 236,
                // and the last read returns only the 64 bytes that remain.
                for (UInt32 uiDataPos = 0; uiDataPos < uiSize; uiDataPos += 118)
                {
                    byte[] abtData = oReader.ReadBytes(118);
                    a_oApplicationDataPackets.Add(abtData);
                    oCRC16.addData(abtData);
                }
            }
            finally
            {
                oReader.Close();
            }

            // The CRC is compared only after the reader is closed; on a mismatch the packets
            // already loaded stay in the list.
            if (usCrc != oCRC16.CRC)
                throw new Exception("CRC Error in BTA file!");
        }

        /// <summary>
        /// Returns exactly p_bStringSize bytes, truncating or zero-padding the text; "1.2" in 8
        /// bytes becomes three characters followed by five zeros.
        /// </summary>
        private byte[] getStringBytes(String p_osString, byte p_bStringSize)
        {
            byte[] abtString = as_oEncoding.GetBytes(new String('\0', p_bStringSize));
            byte[] abtTemp = as_oEncoding.GetBytes(p_osString);

            for (int iCnt = 0; iCnt < p_bStringSize && iCnt < abtTemp.Length; iCnt++)
                abtString[iCnt] = abtTemp[iCnt];

            return abtString;
        }

        private String getStringFromBytes(byte[] p_abtBytes)
        {
            // Appending a zero guarantees that IndexOf finds one, so the string ends at the first
            // zero byte or at its full length.
            String strTemp = as_oEncoding.GetString(p_abtBytes) + '\0';
            strTemp = strTemp.Substring(0, strTemp.IndexOf('\0'));
            return strTemp;
        }
    }
}
