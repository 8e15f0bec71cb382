/*
 * Device status word split into two 16-bit halves.
 */
namespace Selrelix.FlashLoader.Control.FlashControl
{
    public struct FlashControlStatus
    {
        public int Status1;
        public int Status2;
    }
}
