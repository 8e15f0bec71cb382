/*
 * Holds bytes appended in order from a start address, so NextAddress is the address just past the
 * last byte, and splits them into consecutive records of at most a given size.
 */
using System;
using System.Collections.Generic;

namespace Selrelix.Util.Data.SRecord
{
    class DataRecord
    {
        public DataRecord(UInt32 p_uiAddress)
        {
            a_uiAddress = p_uiAddress;
        }

        private UInt32 a_uiAddress;

        public UInt32 Address
        {
            get { return a_uiAddress; }
        }

        private List<Byte> a_oDataList = new List<byte>();

        public UInt32 Count
        {
            get { return (UInt32)a_oDataList.Count; }
        }
        
        public UInt32 NextAddress
        {
            get { return a_uiAddress + Count; }
        }

        public Byte[] Data
        {
            // ToArray returns a copy, so editing the result leaves the record unchanged.
            get { return a_oDataList.ToArray(); }
        }

        public void addData(Byte[] p_abtDataBytes)
        {
            a_oDataList.AddRange(p_abtDataBytes);
        }

        public List<DataRecord> splitRecord(UInt32 p_uiDataSize)
        {
            List<DataRecord> oReturnList = new List<DataRecord>();
            DataRecord oNewRecord;

            // Splitt data record
            for (UInt32 uiAddress = Address;
                 uiAddress < NextAddress;
                 uiAddress += p_uiDataSize)
            {
                oNewRecord = new DataRecord(uiAddress);
                oReturnList.Add(oNewRecord);
                // E.g. 10 bytes at 0x100 split by 4 give records at 0x100 (4 bytes), 0x104 (4) and
                // 0x108 (2): the last piece takes only what remains. An empty record yields an
                // empty list.
                if (uiAddress + p_uiDataSize < NextAddress)
                {
                    oNewRecord.addData(a_oDataList.GetRange((Int32)(uiAddress - Address), (Int32)(p_uiDataSize)).ToArray());
                }
                else
                {
                    oNewRecord.addData(a_oDataList.GetRange((Int32)(uiAddress - Address), (Int32)(NextAddress - uiAddress)).ToArray());
                }
            }

            return oReturnList;
        }

    }
}
