// Stand-in for the EmbeddedORB library: an error reported by the link or by the device.
using System;
using Selrelix.EROA.EmbeddedORB.EIOP;

namespace Selrelix.EROA.EmbeddedORB
{
    public class EmbeddedORBException : Exception
    {
        private eEIOP_Error a_enError = 0;
        public eEIOP_Error Error
        {
            get { return a_enError; }
        }

        public EmbeddedORBException(String p_osMessage) : base(p_osMessage) { }

        public EmbeddedORBException(eEIOP_Error p_enError) : base("EIOP error: " + p_enError)
        {
            a_enError = p_enError;
        }
    }
}
