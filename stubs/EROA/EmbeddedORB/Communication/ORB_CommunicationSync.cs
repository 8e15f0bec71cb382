// Stand-in for the EmbeddedORB library: a link over a TCP connection, used by the program and by
// the device stand-in alike.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.EROA.EmbeddedORB.Communication
{
    public class ORB_CommunicationSync : ORB_Communication
    {
        private TcpClient a_oClient;
        private BinaryReader a_oReader;
        private BinaryWriter a_oWriter;

        private int a_iSynchronization = 0;
        /// <summary>
        /// Pause in ms before each frame sent.
        /// </summary>
        public int Synchronization
        {
            get { return a_iSynchronization; }
            set { a_iSynchronization = value; }
        }

        private int a_iInterfaceTimeout = 0;
        /// <summary>
        /// Read timeout of the socket; kept as set, since the socket gives it back rounded.
        /// </summary>
        public override int InterfaceTimeout
        {
            get { return a_iInterfaceTimeout; }
            set { a_iInterfaceTimeout = value; a_oClient.ReceiveTimeout = value; }
        }

        public ORB_CommunicationSync(String p_osHost, int p_iPort) : this(new TcpClient(p_osHost, p_iPort)) { }

        public ORB_CommunicationSync(TcpClient p_oClient)
        {
            a_oClient = p_oClient;
            a_oClient.NoDelay = true;
            a_oReader = new BinaryReader(a_oClient.GetStream());
            a_oWriter = new BinaryWriter(a_oClient.GetStream());
        }

        public override void sendMessage(GIOP_Message p_oMessage)
        {
            byte[] abtData = p_oMessage.a_oData.getBytes();

            Thread.Sleep(a_iSynchronization);
            lock (a_oWriter)
            {
                a_oWriter.Write(p_oMessage.a_uiDestination);
                a_oWriter.Write(p_oMessage.a_uiSource);
                a_oWriter.Write((byte)p_oMessage.a_enType);
                a_oWriter.Write(p_oMessage.a_uiSequence);
                a_oWriter.Write(abtData.Length);
                a_oWriter.Write(abtData);
                a_oWriter.Flush();
            }
        }

        public override GIOP_Message receiveMessage(int p_iTimeout)
        {
            if (!a_oClient.Client.Poll(Math.Max(p_iTimeout, 0) * 1000, SelectMode.SelectRead))
                return null;
            if (a_oClient.Available == 0)
                throw new EmbeddedORBException("Connection closed.");

            UInt32 uiDestination = a_oReader.ReadUInt32();
            UInt32 uiSource = a_oReader.ReadUInt32();
            eGIOP_MessageType enType = (eGIOP_MessageType)a_oReader.ReadByte();
            UInt32 uiSequence = a_oReader.ReadUInt32();
            EIOP_DataPacket oData = new EIOP_DataPacket(a_oReader.ReadBytes(a_oReader.ReadInt32()));
            return new GIOP_Message(uiDestination, uiSource, enType, uiSequence, oData);
        }

        public override void close()
        {
            a_oClient.Close();
        }
    }
}
