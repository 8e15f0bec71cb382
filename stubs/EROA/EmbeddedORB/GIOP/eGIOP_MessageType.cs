// Stand-in for the EmbeddedORB library: the ORB-level message kinds.
namespace Selrelix.EROA.EmbeddedORB.GIOP
{
    public enum eGIOP_MessageType : byte { Hello = 1, HelloReply, Locate, LocateReply, Request, Reply, Error }
}
