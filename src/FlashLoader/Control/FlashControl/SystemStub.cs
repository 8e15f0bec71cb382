/*
 * Client proxy that asks a remote object, reached through the ORB client by address and object id,
 * to soft-reset.
 */
using System;
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.FlashLoader.Control.FlashControl
{
    public sealed class SystemStub : RemoteStub
    {
        public SystemStub(EmbeddedORBClient p_oORB, UInt32 p_uiRemoteORBAddress, Byte p_btRemoteObjectId)
            : base(p_oORB, p_uiRemoteORBAddress, p_btRemoteObjectId, 0xA6F94CB3)
        {           
        }

        public void softReset()
        {
            EIOP_DataPacket oEIOPPacket = prepareDataRequest((Int32)eSystemFunctionCodes.eSystemFC_softReset);

            // Send and receive share one ORB lock so no other request can slip in between this
            // request and its response.
            lock (a_oORB)
            {
                sendDataRequest(oEIOPPacket);
                oEIOPPacket = receiveDataResponse();
            }
        }
    }
}
