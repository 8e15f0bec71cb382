/*
 * Function code that tags the system object's soft reset request.
 */
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.EmbeddedORB.EIOP;

#pragma warning disable 3001
namespace Selrelix.FlashLoader.Control.FlashControl
{
    enum eSystemFunctionCodes
    {
        eSystemFC_softReset = -1918451451
    }
}
