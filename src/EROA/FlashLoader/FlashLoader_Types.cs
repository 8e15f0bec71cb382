/*
 * Wire definitions for the flash loader stub: the codes that tag each request and the records
 * carried in replies.
 */
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.EIOP;

namespace EROA.FlashLoader
{
    /// <summary>
    /// Each operation maps to a fixed Int32 code that the stub casts into the request; the remote
    /// side must use the same values.
    /// </summary>
    enum eFlashLoaderFunctionCodes
    {
        eFlashLoaderFC_get_SerialNr = -1968229322,
        eFlashLoaderFC_get_AreaNumber = 1132995527,
        eFlashLoaderFC_get_ActiveArea = 1508832750,
        eFlashLoaderFC_set_ActiveArea = 1509280226,
        eFlashLoaderFC_getApplicationData = -1312276689,
        eFlashLoaderFC_enterFlashMode = 2112834470,
        eFlashLoaderFC_getStatus = -169674195,
        eFlashLoaderFC_eraseApplication = -1321335564,
        eFlashLoaderFC_writeApplication = -905981606,
        eFlashLoaderFC_getMacAddress = 281142867,
        eFlashLoaderFC_setMacAddress = 281796463,
        eFlashLoaderFC_getApplicationTypes = -743469255,
        eFlashLoaderFC_setApplicationTypes = -820253883,
        eFlashLoaderFC_verifyApplication = 1175328135,
        eFlashLoaderFC_setSerialNr = 902265372,
        eFlashLoaderFC_startApplication = 1065321102,
        eFlashLoaderFC_getAreaInfo = 525331644
    }

    /// <summary>
    /// Application identity as read by getApplicationData and sent by verifyApplication.
    /// </summary>
    public struct sApplicationData
    {
        public string Name;
        public string Version;
        public string Date;
    }

    /// <summary>
    /// One flash area as returned by getAreaInfo.
    /// </summary>
    public struct AreaInfo
    {
        public string Name;
        public int Size;
    }
}
