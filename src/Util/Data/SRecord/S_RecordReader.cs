using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

namespace Selrelix.Util.Data.SRecord
{
  class S_RecordReader
  {
    private List<S_Record> a_oS_RecordList = new List<S_Record>();

    public S_RecordReader()
    {
    }

    public void loadFile(string p_osRunFile)
    {
      //Open file
      StreamReader oFileStream = new StreamReader(p_osRunFile, System.Text.Encoding.Default);

      //Clear List
      a_oS_RecordList.Clear();

      //Parse File
      try
      {
        while (!oFileStream.EndOfStream)
        {
          // Each line becomes one record, so a blank or malformed line throws and aborts the whole
          // load.
          a_oS_RecordList.Add(parseRecordString(oFileStream.ReadLine()));
        }
      }
      finally
      {
        oFileStream.Close();
      }

      //Check if first record is for Header
      if (a_oS_RecordList[0].a_enType != S_RecordType.S0)
      {
        // An empty file fails here with an index error before this check is reached.
        throw new Exception("Missing S-Record Header!");
      }

      //Check if record count ist correct
      uint uiRecordCount = 0;
      foreach (S_Record oS_Record in a_oS_RecordList)
      {
        if ((oS_Record.a_enType == S_RecordType.S1) ||
          (oS_Record.a_enType == S_RecordType.S2) ||
          (oS_Record.a_enType == S_RecordType.S3))
        {
          uiRecordCount++;
        }
        else
        {
          // S5 checks only the data records above it, so data after an S5 is not counted by that
          // check.
          if (oS_Record.a_enType == S_RecordType.S5)
          {
            // An S5 record carries the count of S1/S2/S3 records read so far in its address field.
            // Example: 40 data lines, then S5 with address 0x0028.
            if (oS_Record.a_uiAddress != uiRecordCount)
            {
              throw new Exception("Invalid Number of data S-Records!");
            }
          }
        }
      }
    }

    public List<DataRecord> getDataRecords(byte p_btDataSize, S_RecordType p_enRecordType)
    {
      List<DataRecord> oFullRecordList = new List<DataRecord>();
      List<DataRecord> oSplittedRecordList = new List<DataRecord>();
      DataRecord oLastDataRecord = null;

      foreach (S_Record oS_Record in a_oS_RecordList)
      {
        // Only records of the requested type are grouped; other data types in the same file are
        // ignored.
        if (oS_Record.a_enType == p_enRecordType)
        {
          //create Data Recod; join if data is in order
          if (oLastDataRecord == null)
          {
            oLastDataRecord = new DataRecord(oS_Record.a_uiAddress);
            oFullRecordList.Add(oLastDataRecord);
          }
          else
          {
            // A record continues the current block only when its address equals the block's next
            // free address. Example: 0x1000 with 16 bytes joins a record at 0x1010; a gap starts a
            // new block.
            if (oLastDataRecord.NextAddress != oS_Record.a_uiAddress)
            {
              oLastDataRecord = new DataRecord(oS_Record.a_uiAddress);
              oFullRecordList.Add(oLastDataRecord);
            }
          }
          oLastDataRecord.addData(oS_Record.a_abtData);
        }
      }

      //splitt Data in Records
      foreach (DataRecord oDataRecord in oFullRecordList)
      {
        // Contiguous blocks are cut into pieces of at most the given size, keeping file order.
        oSplittedRecordList.AddRange(oDataRecord.splitRecord(p_btDataSize));
      }

      return oSplittedRecordList;

    }

    //<summary>Parse Record-String from S-Record file.</summary>
    //<param name="p_osString">S-Record string.</param>
    //<returns> A S-Record struct holding typ, address count and data.</returns>
    private S_Record parseRecordString(string p_osString)
    {
      S_Record oS_Record = new S_Record();
      byte bAddrLength = 0;

      if (!p_osString.StartsWith("S"))
      {
        throw new Exception("No valid S-Record");
      }
      
      //Type
      oS_Record.a_enType = (S_RecordType)Convert.ToByte(p_osString.Substring(1, 1), 16);
      
      //Count
      oS_Record.a_btCount = Convert.ToByte(p_osString.Substring(2, 2), 16);

      //Length of address space
      if ((oS_Record.a_enType == S_RecordType.S0)||
        (oS_Record.a_enType == S_RecordType.S1)||
        (oS_Record.a_enType == S_RecordType.S5)||
        (oS_Record.a_enType == S_RecordType.S9)) //16bit address space
      {
        // S0, S1, S5 and S9 use 2 address bytes, S2 and S8 use 3, and S3 and S7 use 4; any other
        // type is rejected.
        bAddrLength = 2;
      }
      else
        if ((oS_Record.a_enType == S_RecordType.S2) || (oS_Record.a_enType == S_RecordType.S8)) //24bit address space
        {
          bAddrLength = 3;
        }
        else
          if ((oS_Record.a_enType == S_RecordType.S3) ||
            (oS_Record.a_enType == S_RecordType.S7)) //32bit address space
          {
            bAddrLength = 4;
          }
          else
          {
            throw new Exception("No valid S-Record");
          }          
      
      //Address of data
      oS_Record.a_uiAddress = Convert.ToUInt32(p_osString.Substring(4, bAddrLength*2), 16);
      
      //Data bytes
      oS_Record.a_abtData = new byte[oS_Record.a_btCount - bAddrLength - 1];
      // The count covers address, data and checksum bytes. Example: count 0x13 with a 2-byte
      // address leaves 19-2-1 = 16 data bytes.
      for (int i = 0; i < oS_Record.a_abtData.Length; i++)
      {
        oS_Record.a_abtData[i] = Convert.ToByte(p_osString.Substring(4+2*bAddrLength+i*2, 2), 16);
      }

      //Check if last 2 chars are checksum
      byte bCalcChecksum = oS_Record.a_btCount;
      for (int i = 0; i < bAddrLength; i++)
      {
        // Address bytes are summed least significant first; the order does not affect the byte
        // sum.
        bCalcChecksum = (byte)(bCalcChecksum + (byte)(((oS_Record.a_uiAddress) >> (i*8))&0xFF));
      }
      foreach (byte bData in oS_Record.a_abtData)
      {
        bCalcChecksum += bData;
      }
      // The checksum is the ones' complement of the low byte of the sum over count, address and
      // data. Example: sum 0x3C gives 0xC3.
      bCalcChecksum ^= 0xFF;

      // The last two characters are always treated as the checksum, whatever the line length.
      if ((bCalcChecksum & 0xFF) != Convert.ToByte(p_osString.Substring(p_osString.Length - 2),16))
      {
        throw new Exception("S-Record checksum error!");
      }
      return oS_Record;
    }
  }
}
