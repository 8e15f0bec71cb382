// Stand-in for the EmbeddedORB library: the error answers a device gives to a request.
namespace Selrelix.EROA.EmbeddedORB.EIOP
{
    public enum eEIOP_Error
    {
        eEIOP_ERROR_OBJECT_NOT_FOUND = 1,
        eEIOP_ERROR_FUNCTION_NOT_FOUND,
        eEIOP_ERROR_TYPE_MISMATCH,
        eEIOP_ERROR_NOT_AUTHORISED,
        eEIOP_ERROR_INVALID_INDEX,
        eEIOP_ERROR_NOT_AVAILABLE
    }
}
