// Stand-in for the EmbeddedORB library: the base of every link to a device.
using System;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.EROA.EmbeddedORB.Communication
{
    public abstract class ORB_Communication
    {
        /// <summary>
        /// Read timeout of the link in ms.
        /// </summary>
        public abstract int InterfaceTimeout { get; set; }

        public abstract void sendMessage(GIOP_Message p_oMessage);

        /// <summary>
        /// Waits up to p_iTimeout ms for a frame; null when none came.
        /// </summary>
        public abstract GIOP_Message receiveMessage(int p_iTimeout);

        public abstract void close();
    }
}
