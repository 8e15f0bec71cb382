/*
 * A test double for the ORB communication interface that builds each answer at once inside
 * sendMessage and hands it back through receiveMessage. Its public fields script the replies and
 * count the traffic, and flashControl connects the link to an EmbeddedORBClient so that a
 * FlashControl can be driven against it.
 */
using System;
using System.Collections.Generic;
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;
using Selrelix.FlashLoader.Control.FlashControl;

namespace FlashLoader.Tests
{
    /// <summary>
    /// A link that answers at once: hello with a_osIdentification, a lookup of a_osObjectName with
    /// its object, any other name with eEIOP_ERROR_OBJECT_NOT_FOUND, and every request with
    /// a_abtReply, or with an error answer while a_bRefuseRequests is set.
    /// </summary>
    sealed class ScriptedLink : ORB_Communication
    {
        public String a_osIdentification = "BootLoader V850 V2";
        public String a_osObjectName = "FlashLoader";
        public byte[] a_abtReply = new byte[4];
        public bool a_bRefuseRequests = false;
        public int a_iMessages = 0;
        public int a_iRequests = 0;

        private Queue<GIOP_Message> a_oAnswers = new Queue<GIOP_Message>();

        public override int InterfaceTimeout { get; set; }

        public override void sendMessage(GIOP_Message p_oMessage)
        {
            EIOP_DataPacket oData = new EIOP_DataPacket();
            // Error stays the answer type for the not-found and refused branches, which only write
            // an error code.
            eGIOP_MessageType enType = eGIOP_MessageType.Error;

            a_iMessages++;
            if (p_oMessage.a_enType == eGIOP_MessageType.Hello)
            {
                oData.writeString(a_osIdentification);
                enType = eGIOP_MessageType.HelloReply;
            }
            else if (p_oMessage.a_enType == eGIOP_MessageType.Locate && p_oMessage.a_oData.readString().Equals(a_osObjectName))
            {
                oData.writeByte(1);
                oData.writeInt(a_osObjectName.Equals("System") ? unchecked((int)0xA6F94CB3) : 94430919);
                enType = eGIOP_MessageType.LocateReply;
            }
            else if (p_oMessage.a_enType == eGIOP_MessageType.Locate)
                oData.writeInt((int)eEIOP_Error.eEIOP_ERROR_OBJECT_NOT_FOUND);
            else if (a_bRefuseRequests)
                oData.writeInt((int)eEIOP_Error.eEIOP_ERROR_NOT_AVAILABLE);
            else
            {
                oData.writeByteArray(a_abtReply, a_abtReply.Length);
                enType = eGIOP_MessageType.Reply;
            }
            // Only Request messages count here, refused ones included, while a_iMessages counts
            // every message sent.
            a_iRequests += p_oMessage.a_enType == eGIOP_MessageType.Request ? 1 : 0;
            // Answers queue in send order and come back first in, first out, and receiveMessage
            // gives null when none is waiting.
            a_oAnswers.Enqueue(p_oMessage.answer(enType, oData, 1));
        }

        public override GIOP_Message receiveMessage(int p_iTimeout)
        {
            return a_oAnswers.Count > 0 ? a_oAnswers.Dequeue() : null;
        }

        public override void close() { }

        public FlashControl flashControl()
        {
            // The ORB is pointed at this link, so each FlashControl call is answered by the script
            // above.
            EmbeddedORBClient oORB = new EmbeddedORBClient(null, 0);
            oORB.Timeout = 200;
            oORB.CommunicationInterface = this;
            return new FlashControl(oORB);
        }
    }
}
