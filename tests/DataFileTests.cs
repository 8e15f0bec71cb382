/*
 * A .bta image is built in memory, saved, loaded back and then corrupted to provoke the loader's
 * errors; CRC16 is checked against a fixed value; and S_RecordReader reads text files of
 * hand-built S-records to test joining, splitting and its three error messages. FlashControlTests
 * and FormTests also call saveImage and program or compare its image, so changing its packets or
 * header changes what those tests send. The record helper gives each line a correct count and
 * checksum, so only the lines a test alters afterwards are malformed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Selrelix.Util.Data.ApplicationFile;
using Selrelix.Util.Data.Protection;
using Selrelix.Util.Data.SRecord;
using Xunit;

namespace FlashLoader.Tests
{
    public class DataFileTests
    {
        /// <summary>
        /// A .bta image of three packets, the last one short, saved with ApplicationFile.saveFile.
        /// </summary>
        internal static ApplicationFile saveImage(String p_osPath, byte p_bType)
        {
            ApplicationFile oFile = new ApplicationFile();
            oFile.ApplicationName = "TestApp";
            oFile.ApplicationType = p_bType;
            oFile.ApplicationVersion = "1.2";
            oFile.ApplicationDate = "20261214";
            foreach (int iLength in new[] { 118, 118, 50 })
                oFile.ApplicationDataPackets.Add(Enumerable.Range(iLength, iLength).Select(i => (byte)i).ToArray());
            oFile.saveFile(p_osPath);
            return oFile;
        }

        [Fact]
        public void BtaImageLoadsBackWithSameHeaderAndPackets()
        {
            String osPath = Path.GetTempFileName();
            ApplicationFile oSaved = saveImage(osPath, 3);
            ApplicationFile oLoaded = new ApplicationFile();

            oLoaded.loadFile(osPath);

            Assert.Equal("TestApp", oLoaded.ApplicationName);
            Assert.Equal(3, oLoaded.ApplicationType);
            Assert.Equal("1.2", oLoaded.ApplicationVersion);
            Assert.Equal("20261214", oLoaded.ApplicationDate);
            // xUnit compares the two packet lists element by element and byte by byte, so the
            // count, the order and the content of the packets must all survive the save and the
            // load.
            Assert.Equal(oSaved.ApplicationDataPackets, oLoaded.ApplicationDataPackets);
        }

        [Fact]
        public void BtaImageWithChangedByteOrOtherMagicIsRefused()
        {
            String osPath = Path.GetTempFileName();
            saveImage(osPath, 3);
            byte[] abtImage = File.ReadAllBytes(osPath);

            // Flips the lowest bit of the byte at offset 241 of the saved image and leaves the
            // first byte as it was, so the load gets past the magic check and stops at the CRC
            // check.
            abtImage[41 + 200] ^= 0x01;
            File.WriteAllBytes(osPath, abtImage);
            Assert.Equal("CRC Error in BTA file!", Assert.Throws<Exception>(() => new ApplicationFile().loadFile(osPath)).Message);

            // The flipped bit is still in abtImage, so getting the magic message rather than the
            // CRC one shows that the magic is checked before the CRC.
            abtImage[0] = (byte)'X';
            File.WriteAllBytes(osPath, abtImage);
            Assert.Equal("Invalid BTA file!", Assert.Throws<Exception>(() => new ApplicationFile().loadFile(osPath)).Message);
        }

        [Fact]
        public void Crc16IsCcittAndRunsOnAcrossCalls()
        {
            CRC16 oCRC16 = new CRC16();

            // The two calls feed the nine digits 123456789, whose CRC-16 with polynomial 0x1021
            // and start value 0xFFFF is the well-known 0x29B1. That value only comes out if the
            // second addData continues from the register the first call left.
            oCRC16.addData(Encoding.ASCII.GetBytes("1234"));
            oCRC16.addData(Encoding.ASCII.GetBytes("56789"));

            Assert.Equal(0x29B1, oCRC16.CRC);
        }

        private static String record(char p_cType, int p_iAddressBytes, uint p_uiAddress, params byte[] p_abtData)
        {
            // Takes the low p_iAddressBytes bytes of the address, which BitConverter gives least
            // significant first on little-endian hosts, and reverses them into the big-endian
            // order of an S-record: 0x1000 with two bytes gives 10 00.
            byte[] abtAddress = BitConverter.GetBytes(p_uiAddress).Take(p_iAddressBytes).Reverse().ToArray();
            // The count byte covers the address, the data and the checksum byte itself, hence the
            // + 1.
            byte[] abtBody = new[] { (byte)(p_iAddressBytes + p_abtData.Length + 1) }.Concat(abtAddress).Concat(p_abtData).ToArray();
            // The checksum is the ones' complement of the low byte of the body's sum. For
            // record('9', 2, 0x1000) the body is 03 10 00, the sum is 0x13, the checksum is 0xEC
            // and the line is S9031000EC.
            byte btChecksum = (byte)~abtBody.Sum(b => b);
            return "S" + p_cType + BitConverter.ToString(abtBody).Replace("-", "") + btChecksum.ToString("X2");
        }

        private static S_RecordReader load(params String[] p_asLines)
        {
            String osPath = Path.GetTempFileName();
            File.WriteAllLines(osPath, p_asLines);
            S_RecordReader oReader = new S_RecordReader();
            oReader.loadFile(osPath);
            return oReader;
        }

        private static byte[] bytes(int p_iFirst, int p_iCount)
        {
            return Enumerable.Range(p_iFirst, p_iCount).Select(i => (byte)i).ToArray();
        }

        [Fact]
        public void SRecordsAreJoinedWhereContiguousAndSplitToSize()
        {
            S_RecordReader oReader = load(record('0', 2, 0, 0x41), record('1', 2, 0x1000, bytes(0, 16)),
                record('1', 2, 0x1010, bytes(16, 16)), record('1', 2, 0x2000, bytes(32, 4)),
                record('5', 2, 3), record('9', 2, 0x1000));

            // The records at 0x1000 and 0x1010 touch, so they join into 32 bytes, which the
            // 20-byte limit splits at 0x1000 and 0x1014. The record at 0x2000 has a gap before it
            // and stays alone. The S5 line's count of 3 matches the three S1 lines.
            List<DataRecord> oRecords = oReader.getDataRecords(20, S_RecordType.S1);

            Assert.Equal(new uint[] { 0x1000, 0x1014, 0x2000 }, oRecords.Select(r => r.Address));
            Assert.Equal(bytes(0, 20), oRecords[0].Data);
            Assert.Equal(bytes(20, 12), oRecords[1].Data);
            Assert.Equal(bytes(32, 4), oRecords[2].Data);
        }

        [Fact]
        public void SRecordChecksumHeaderAndCountErrorsAreThrown()
        {
            String osData = record('1', 2, 0x1000, 1, 2, 3);
            // Replaces the last two hex digits, the checksum, with 00; the correct checksum for
            // this body is E3.
            String osBadChecksum = osData.Substring(0, osData.Length - 2) + "00";

            Assert.Equal("S-Record checksum error!", Assert.Throws<Exception>(() => load(record('0', 2, 0), osBadChecksum)).Message);
            Assert.Equal("Missing S-Record Header!", Assert.Throws<Exception>(() => load(osData)).Message);
            // The S5 line claims two data records, but only one S1 line comes before it.
            Assert.Equal("Invalid Number of data S-Records!",
                Assert.Throws<Exception>(() => load(record('0', 2, 0), osData, record('5', 2, 2))).Message);
        }
    }
}
