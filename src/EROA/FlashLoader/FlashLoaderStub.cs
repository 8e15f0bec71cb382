/*
 * Client-side proxy for a remote flash loader object reached through the embedded ORB. Each
 * operation builds a request packet tagged with a code from eFlashLoaderFunctionCodes and appends
 * any arguments. It then sends the packet and reads the reply while holding the lock on the ORB's
 * communication interface, so one thread's request and response cannot interleave with another
 * thread's. Results are decoded from the reply in the order the remote side writes them, and
 * operations without a result still wait for the reply before returning.
 */
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.EmbeddedORB.EIOP;

using System;
using System.Runtime.InteropServices;

#pragma warning disable 3001
namespace EROA.FlashLoader
{
    /// <summary>
    /// All traffic goes through the RemoteStub helpers prepareDataRequest, sendDataRequest and
    /// receiveDataResponse.
    /// </summary>
    public sealed class FlashLoaderStub:RemoteStub
    {
        /// <summary>
        /// Binds the stub to one object id on the ORB at the given address; the constant is passed
        /// to the base unchanged.
        /// </summary>
        public FlashLoaderStub(EmbeddedORBClient p_oORB, UInt32 p_uiRemoteORBAddress, byte p_btRemoteObjectId):
            base(p_oORB, p_uiRemoteORBAddress, p_btRemoteObjectId, 94430919)
        { }

        /// <summary>
        /// Each property read is one remote call through getIntValue, so every access costs a round
        /// trip and nothing is cached.
        /// </summary>
        public Int32 SerialNr{get{return getIntValue((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_get_SerialNr);}}

        public Int32 AreaNumber{get{return getIntValue((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_get_AreaNumber);}}

        public Int32 ActiveArea
        {
            get{return getIntValue((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_get_ActiveArea);}
            // Setting sends the value under its own set code; reading it back is a separate
            // request.
            set{setIntValue(value, (Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_set_ActiveArea);}
        }

        public sApplicationData getApplicationData()
        {
            sApplicationData application_data;
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_getApplicationData);
            // The send and the receive sit in one lock so that the response read here is the one
            // for this request.
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }

            // Fields are read in wire order: the name with readString16, then version and date
            // with readString8, matching the order and forms verifyApplication writes.
            application_data.Name = data.readString16();
            application_data.Version = data.readString8();
            application_data.Date = data.readString8();
            return application_data;
        }

        public void enterFlashMode()
        {
            EIOP_DataPacket data;

            // The reply is received to keep the exchange paired, but its content is not used.
            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_enterFlashMode);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        public Int32 getStatus()
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_getStatus);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }

            // The status is one 32-bit integer; FlashControl.Status splits it into two 16-bit
            // halves.
            return data.readInt();
        }

        public void eraseApplication()
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_eraseApplication);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        /// <summary>
        /// The block is written with a fixed length of 118, the same packet size
        /// ApplicationFile.loadFile reads from a file.
        /// </summary>
        public void writeApplication([MarshalAs(UnmanagedType.LPArray, SizeConst=118)]Byte[] p_abtApplicationData)
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_writeApplication);
            data.writeByteArray(p_abtApplicationData, 118);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        [return:MarshalAs(UnmanagedType.LPArray, SizeConst=6)]
        public Byte[] getMacAddress()
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_getMacAddress);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }

            return data.readByteArray(6);
        }

        /// <summary>
        /// The authorisation string follows the six MAC bytes; setApplicationTypes and setSerialNr
        /// use the same value-then-authorisation order.
        /// </summary>
        public void setMacAddress([MarshalAs(UnmanagedType.LPArray, SizeConst=6)]Byte[] p_abtMacAddress, String p_osAuthorisation)
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_setMacAddress);
            data.writeByteArray(p_abtMacAddress, 6);
            data.writeString16(p_osAuthorisation);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        [return:MarshalAs(UnmanagedType.LPArray, SizeConst=12)]
        public Byte[] getApplicationTypes()
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_getApplicationTypes);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }

            // The reply carries exactly 12 type bytes.
            return data.readByteArray(12);
        }

        public void setApplicationTypes([MarshalAs(UnmanagedType.LPArray, SizeConst=12)]Byte[] p_abtAppTypes, String p_osAuthorisation)
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_setApplicationTypes);
            data.writeByteArray(p_abtAppTypes, 12);
            data.writeString16(p_osAuthorisation);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        public void verifyApplication(sApplicationData p_stAppData)
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_verifyApplication);
            data.writeString16(p_stAppData.Name);
            data.writeString8(p_stAppData.Version);
            data.writeString8(p_stAppData.Date);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        public void setSerialNr(Int32 p_iSerialNr, String p_osAuthorisation)
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_setSerialNr);
            data.writeInt(p_iSerialNr);
            data.writeString16(p_osAuthorisation);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        public void startApplication()
        {
            EIOP_DataPacket data;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_startApplication);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
        }

        /// <summary>
        /// Fetches one area by index; FlashControl.FlashAreas calls this for indexes 0 up to
        /// AreaNumber - 1. The reply holds the name, then the size.
        /// </summary>
        public AreaInfo getAreaInfo(Int32 p_iAreaIndex)
        {
            EIOP_DataPacket data;
            AreaInfo area_info;

            data = prepareDataRequest((Int32)eFlashLoaderFunctionCodes.eFlashLoaderFC_getAreaInfo);
            data.writeInt(p_iAreaIndex);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(data); data = receiveDataResponse(); }
            area_info.Name = data.readString16();
            area_info.Size = data.readInt();
            return area_info;
        }
   }
}
