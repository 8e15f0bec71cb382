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
        
        /// <summary>
        /// First address after the data, e.g. 0x100 with 10 bytes gives 0x10A.
        /// </summary>
        public UInt32 NextAddress
        {
            get { return a_uiAddress + Count; }
        }

        public Byte[] Data
        {
            get { return a_oDataList.ToArray(); }
        }

        public void addData(Byte[] p_abtDataBytes)
        {
            a_oDataList.AddRange(p_abtDataBytes);
        }

        /// <summary>
        /// Splits the data into consecutive records of at most p_uiDataSize bytes, each keeping its
        /// own start address; the last one takes the remainder. Example: address 0x100, 10 bytes,
        /// size 4 gives 0x100 (4), 0x104 (4), 0x108 (2). No data gives an empty list.
        /// </summary>
        public List<DataRecord> splitRecord(UInt32 p_uiDataSize)
        {
            List<DataRecord> a_oReturnList = new List<DataRecord>();
            DataRecord a_oNewRecord;

            // Splitt data record
            for (UInt32 a_uiAddress = Address;
                 a_uiAddress < NextAddress;
                 a_uiAddress += p_uiDataSize)
            {
                a_oNewRecord = new DataRecord(a_uiAddress);
                a_oReturnList.Add(a_oNewRecord);
                if (a_uiAddress + p_uiDataSize < NextAddress)
                {
                    a_oNewRecord.addData(a_oDataList.GetRange((Int32)(a_uiAddress - Address), (Int32)(p_uiDataSize)).ToArray());
                }
                else
                {
                    a_oNewRecord.addData(a_oDataList.GetRange((Int32)(a_uiAddress - Address), (Int32)(NextAddress - a_uiAddress)).ToArray());
                }
            }

            return a_oReturnList;
        }

    }
}
