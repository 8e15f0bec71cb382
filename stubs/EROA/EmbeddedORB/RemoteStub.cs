// Stand-in for the EmbeddedORB library: the base of every client proxy for a device object.
using System;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.EROA.EmbeddedORB
{
    public abstract class RemoteStub
    {
        protected EmbeddedORBClient a_oORB;
        private UInt32 a_uiRemoteORBAddress;
        private Byte a_btRemoteObjectId;

        private UInt32 a_uiTypeId;
        internal UInt32 TypeId
        {
            get { return a_uiTypeId; }
        }

        protected RemoteStub(EmbeddedORBClient p_oORB, UInt32 p_uiRemoteORBAddress, Byte p_btRemoteObjectId, UInt32 p_uiTypeId)
        {
            a_oORB = p_oORB;
            a_uiRemoteORBAddress = p_uiRemoteORBAddress;
            a_btRemoteObjectId = p_btRemoteObjectId;
            a_uiTypeId = p_uiTypeId;
        }

        /// <summary>
        /// A request starts with the object id, the type id and the function code; the caller
        /// writes the arguments after them.
        /// </summary>
        protected EIOP_DataPacket prepareDataRequest(Int32 p_iFunctionCode)
        {
            EIOP_DataPacket oData = new EIOP_DataPacket();
            oData.writeByte(a_btRemoteObjectId);
            oData.writeInt((Int32)a_uiTypeId);
            oData.writeInt(p_iFunctionCode);
            return oData;
        }

        protected void sendDataRequest(EIOP_DataPacket p_oData)
        {
            a_oORB.sendMessage(a_uiRemoteORBAddress, eGIOP_MessageType.Request, p_oData);
        }

        protected EIOP_DataPacket receiveDataResponse()
        {
            return a_oORB.receiveMessage(eGIOP_MessageType.Reply).a_oData;
        }

        protected Int32 getIntValue(Int32 p_iFunctionCode)
        {
            EIOP_DataPacket oData = prepareDataRequest(p_iFunctionCode);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(oData); oData = receiveDataResponse(); }
            return oData.readInt();
        }

        protected void setIntValue(Int32 p_iValue, Int32 p_iFunctionCode)
        {
            EIOP_DataPacket oData = prepareDataRequest(p_iFunctionCode);
            oData.writeInt(p_iValue);
            lock (a_oORB.CommunicationInterface)
            { sendDataRequest(oData); oData = receiveDataResponse(); }
        }
    }
}
