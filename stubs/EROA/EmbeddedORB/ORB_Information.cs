// Stand-in for the EmbeddedORB library: the answer to a hello.
using System;

namespace Selrelix.EROA.EmbeddedORB
{
    public struct ORB_Information
    {
        public String a_osIdentification;
        public UInt32 a_uiAddress;
    }
}
