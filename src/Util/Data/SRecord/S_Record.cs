/*
 * One S-record: its record type, byte count, address and data bytes.
 */
namespace Selrelix.Util.Data.SRecord
{
    internal enum S_RecordType : byte { S0 = 0, S1 = 1, S2 = 2, S3 = 3, S5 = 5, S7 = 7, S8 = 8, S9 = 9 }

    internal struct S_Record
    {
        public S_RecordType a_enType;
        public byte a_btCount;
        public uint a_uiAddress;
        public byte[] a_abtData;
    }
}
