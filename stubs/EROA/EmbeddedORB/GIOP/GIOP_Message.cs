// Stand-in for the EmbeddedORB library: one frame on the link.
using System;
using Selrelix.EROA.EmbeddedORB.EIOP;

namespace Selrelix.EROA.EmbeddedORB.GIOP
{
    public class GIOP_Message
    {
        /// <summary>
        /// Reaches every device on the link.
        /// </summary>
        public const UInt32 BROADCAST_ADDRESS = 0xFFFFFFFF;

        public UInt32 a_uiDestination;
        public UInt32 a_uiSource;
        public eGIOP_MessageType a_enType;
        /// <summary>
        /// An answer carries the sequence number of its question.
        /// </summary>
        public UInt32 a_uiSequence;
        public EIOP_DataPacket a_oData;

        public GIOP_Message(UInt32 p_uiDestination, UInt32 p_uiSource, eGIOP_MessageType p_enType, UInt32 p_uiSequence, EIOP_DataPacket p_oData)
        {
            a_uiDestination = p_uiDestination;
            a_uiSource = p_uiSource;
            a_enType = p_enType;
            a_uiSequence = p_uiSequence;
            a_oData = p_oData;
        }

        public GIOP_Message answer(eGIOP_MessageType p_enType, EIOP_DataPacket p_oData, UInt32 p_uiSource)
        {
            return new GIOP_Message(a_uiSource, p_uiSource, p_enType, a_uiSequence, p_oData);
        }
    }
}
