// Stand-in for the EmbeddedORB library: the client side of the ORB, which finds devices and their
// objects and carries the stubs' requests over its link.
using System;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.EROA.EmbeddedORB
{
    public class EmbeddedORBClient
    {
        private UInt32 a_uiAddress;
        private UInt32 a_uiSequence = 0;

        private ORB_Communication a_oCommunication;
        public ORB_Communication CommunicationInterface
        {
            get { return a_oCommunication; }
            set
            {
                a_oCommunication = value;
                if (a_bInterfaceTimeoutRelay && a_oCommunication != null)
                    a_oCommunication.InterfaceTimeout = a_iInterfaceTimeout;
            }
        }

        private int a_iTimeout = 1000;
        /// <summary>
        /// How long in ms the client waits for an answer.
        /// </summary>
        public int Timeout
        {
            get { return a_iTimeout; }
            set { a_iTimeout = value; }
        }

        private bool a_bInterfaceTimeoutRelay = false;
        /// <summary>
        /// When true, InterfaceTimeout is handed on to every link set on the client.
        /// </summary>
        public bool InterfaceTimeoutRelay
        {
            get { return a_bInterfaceTimeoutRelay; }
            set { a_bInterfaceTimeoutRelay = value; }
        }

        private int a_iInterfaceTimeout = 1000;
        public int InterfaceTimeout
        {
            get { return a_iInterfaceTimeout; }
            set
            {
                a_iInterfaceTimeout = value;
                CommunicationInterface = a_oCommunication;
            }
        }

        public EmbeddedORBClient(ORB_Communication p_oCommunication, UInt32 p_uiAddress)
        {
            a_uiAddress = p_uiAddress;
            CommunicationInterface = p_oCommunication;
        }

        public ORB_Information hello(UInt32 p_uiAddress, String p_osLocation)
        {
            ORB_Information stInformation;
            EIOP_DataPacket oData = new EIOP_DataPacket();
            oData.writeString(p_osLocation);

            lock (a_oCommunication)
            {
                sendMessage(p_uiAddress, eGIOP_MessageType.Hello, oData);
                GIOP_Message oAnswer = receiveMessage(eGIOP_MessageType.HelloReply);
                stInformation.a_osIdentification = oAnswer.a_oData.readString();
                stInformation.a_uiAddress = oAnswer.a_uiSource;
            }
            return stInformation;
        }

        /// <summary>
        /// Asks the device for the object of that name and builds a stub of p_oStubType for it.
        /// </summary>
        public object locate(UInt32 p_uiAddress, String p_osObjectName, Type p_oStubType)
        {
            try
            {
                EIOP_DataPacket oData = new EIOP_DataPacket();
                oData.writeString(p_osObjectName);

                lock (a_oCommunication)
                {
                    sendMessage(p_uiAddress, eGIOP_MessageType.Locate, oData);
                    oData = receiveMessage(eGIOP_MessageType.LocateReply).a_oData;
                }
                Byte btObjectId = oData.readByte();
                UInt32 uiTypeId = (UInt32)oData.readInt();

                RemoteStub oStub = (RemoteStub)Activator.CreateInstance(p_oStubType, this, p_uiAddress, btObjectId);
                if (oStub.TypeId != uiTypeId)
                    throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_TYPE_MISMATCH);
                return oStub;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to locate " + p_osObjectName + ".", e);
            }
        }

        internal void sendMessage(UInt32 p_uiAddress, eGIOP_MessageType p_enType, EIOP_DataPacket p_oData)
        {
            if (a_oCommunication == null)
                throw new EmbeddedORBException("No communication interface.");
            a_oCommunication.sendMessage(new GIOP_Message(p_uiAddress, a_uiAddress, p_enType, ++a_uiSequence, p_oData));
        }

        /// <summary>
        /// Waits for the answer to the last message sent; an error answer throws.
        /// </summary>
        internal GIOP_Message receiveMessage(eGIOP_MessageType p_enType)
        {
            int iTimeTicks = Environment.TickCount + a_iTimeout;

            while (Environment.TickCount < iTimeTicks)
            {
                GIOP_Message oMessage = a_oCommunication.receiveMessage(iTimeTicks - Environment.TickCount);

                // Late answers to earlier messages are dropped.
                if (oMessage == null || oMessage.a_uiSequence != a_uiSequence)
                    continue;
                if (oMessage.a_enType == eGIOP_MessageType.Error)
                    throw new EmbeddedORBException((eEIOP_Error)oMessage.a_oData.readInt());
                if (oMessage.a_enType == p_enType)
                    return oMessage;
            }
            throw new EmbeddedORBException("No answer within " + a_iTimeout + " ms.");
        }
    }
}
