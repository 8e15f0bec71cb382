// Stand-in for the device: a boot loader with the FlashLoader object and an application with the
// System object; what is programmed lives in memory until the process ends.
using System;
using System.Collections.Generic;
using EROA.FlashLoader;
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.EIOP;
using Selrelix.EROA.EmbeddedORB.GIOP;
using Selrelix.FlashLoader.Control.FlashControl;

namespace Selrelix.DeviceStandIn
{
    class Device
    {
        private const UInt32 FLASH_LOADER_TYPE_ID = 94430919;
        private const UInt32 SYSTEM_TYPE_ID = 0xA6F94CB3;
        private const Byte FLASH_LOADER_OBJECT_ID = 1;
        private const Byte SYSTEM_OBJECT_ID = 2;
        private const int REBOOT_SILENCE = 500;
        private const int BOOT_LOADER_WAIT = 3000;

        private static readonly String[] as_osAreaNames = { "Boot", "Application", "Data" };
        private static readonly int[] as_iAreaSizes = { 16384, 458752, 32768 };

        private UInt32 a_uiAddress;
        private String a_osLocation;
        private String a_osPassword;
        private int a_iBootloaderVersion;

        /// <summary>
        /// No answers before this tick; the boot loader goes on into the application at
        /// a_iApplicationStart unless that is Int32.MaxValue.
        /// </summary>
        private int a_iSilentUntil = 0;
        private int a_iApplicationStart = Int32.MaxValue;
        private bool a_bApplicationRunning = false;

        private bool a_bApplicationStored = false;
        private sApplicationData a_stApplication;
        private List<byte[]> a_oPackets = new List<byte[]>();

        private Int32 a_iSerialNr = 0;
        private byte[] a_abtMacAddress = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };
        private byte[] a_abtApplicationTypes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        private Int32 a_iActiveArea = 0;

        private int a_iBusySteps = 0;
        private int a_iBusyStepTime = 1;
        private int a_iBusyStart = 0;

        public Device(UInt32 p_uiAddress, String p_osLocation, String p_osPassword, int p_iBootloaderVersion)
        {
            a_uiAddress = p_uiAddress;
            a_osLocation = p_osLocation;
            a_osPassword = p_osPassword;
            a_iBootloaderVersion = p_iBootloaderVersion;
        }

        private String LocationPrefix
        {
            get { return a_osLocation.Equals("") ? "" : a_osLocation + "::"; }
        }

        /// <summary>
        /// Silent for a while, then the boot loader, which goes on into the application at once
        /// (p_bIntoApplication) or after a while.
        /// </summary>
        public void reboot(bool p_bIntoApplication)
        {
            lock (this)
            {
                Console.WriteLine("reset");
                a_bApplicationRunning = false;
                a_iBusySteps = 0;
                a_iSilentUntil = Environment.TickCount + REBOOT_SILENCE;
                a_iApplicationStart = a_iSilentUntil + (p_bIntoApplication ? 0 : BOOT_LOADER_WAIT);
            }
        }

        /// <summary>
        /// The answer to one frame, or null where the device gives none.
        /// </summary>
        public GIOP_Message handle(GIOP_Message p_oMessage)
        {
            lock (this)
            {
                if (Environment.TickCount >= a_iApplicationStart)
                {
                    a_bApplicationRunning = a_bApplicationStored;
                    a_iApplicationStart = Int32.MaxValue;
                }
                if (Environment.TickCount < a_iSilentUntil
                    || (p_oMessage.a_uiDestination != a_uiAddress && p_oMessage.a_uiDestination != GIOP_Message.BROADCAST_ADDRESS))
                    return null;

                EIOP_DataPacket oIn = p_oMessage.a_oData;
                EIOP_DataPacket oOut = new EIOP_DataPacket();
                try
                {
                    switch (p_oMessage.a_enType)
                    {
                        case eGIOP_MessageType.Hello:
                            if (!oIn.readString().Equals(a_osLocation))
                                return null;
                            oOut.writeString(a_bApplicationRunning ? a_stApplication.Name + " V" + a_stApplication.Version
                                : "BootLoader V850 V" + a_iBootloaderVersion);
                            return p_oMessage.answer(eGIOP_MessageType.HelloReply, oOut, a_uiAddress);
                        case eGIOP_MessageType.Locate:
                            if (!oIn.readString().Equals(LocationPrefix + (a_bApplicationRunning ? "System" : "FlashLoader")))
                                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_OBJECT_NOT_FOUND);
                            oOut.writeByte(a_bApplicationRunning ? SYSTEM_OBJECT_ID : FLASH_LOADER_OBJECT_ID);
                            oOut.writeInt((Int32)(a_bApplicationRunning ? SYSTEM_TYPE_ID : FLASH_LOADER_TYPE_ID));
                            return p_oMessage.answer(eGIOP_MessageType.LocateReply, oOut, a_uiAddress);
                        case eGIOP_MessageType.Request:
                            if (oIn.readByte() != (a_bApplicationRunning ? SYSTEM_OBJECT_ID : FLASH_LOADER_OBJECT_ID))
                                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_OBJECT_NOT_FOUND);
                            if ((UInt32)oIn.readInt() != (a_bApplicationRunning ? SYSTEM_TYPE_ID : FLASH_LOADER_TYPE_ID))
                                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_TYPE_MISMATCH);
                            if (a_bApplicationRunning)
                                handleSystem(oIn.readInt());
                            else
                                handleFlashLoader(oIn.readInt(), oIn, oOut);
                            return p_oMessage.answer(eGIOP_MessageType.Reply, oOut, a_uiAddress);
                    }
                }
                catch (EmbeddedORBException e)
                {
                    Console.WriteLine("  -> " + e.Message);
                    oOut = new EIOP_DataPacket();
                    oOut.writeInt((Int32)e.Error);
                    return p_oMessage.answer(eGIOP_MessageType.Error, oOut, a_uiAddress);
                }
                return null;
            }
        }

        private void handleSystem(Int32 p_iFunctionCode)
        {
            Console.WriteLine("System " + (eSystemFunctionCodes)p_iFunctionCode);
            if (p_iFunctionCode != (Int32)eSystemFunctionCodes.eSystemFC_softReset)
                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_FUNCTION_NOT_FOUND);
            reboot(false);
        }

        private void handleFlashLoader(Int32 p_iFunctionCode, EIOP_DataPacket p_oIn, EIOP_DataPacket p_oOut)
        {
            Int32 iValue;
            byte[] abtValue;

            Console.WriteLine("FlashLoader " + (eFlashLoaderFunctionCodes)p_iFunctionCode);
            switch ((eFlashLoaderFunctionCodes)p_iFunctionCode)
            {
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_get_SerialNr:
                    p_oOut.writeInt(a_iSerialNr);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_setSerialNr:
                    iValue = p_oIn.readInt();
                    checkAuthorisation(p_oIn.readString16());
                    a_iSerialNr = iValue;
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_get_AreaNumber:
                    p_oOut.writeInt(as_osAreaNames.Length);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_getAreaInfo:
                    iValue = checkAreaIndex(p_oIn.readInt());
                    p_oOut.writeString16(as_osAreaNames[iValue]);
                    p_oOut.writeInt(as_iAreaSizes[iValue]);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_get_ActiveArea:
                    p_oOut.writeInt(a_iActiveArea);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_set_ActiveArea:
                    a_iActiveArea = checkAreaIndex(p_oIn.readInt());
                    startWork(4, 50);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_getStatus:
                    p_oOut.writeInt(Status);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_eraseApplication:
                    a_bApplicationStored = false;
                    a_oPackets.Clear();
                    startWork(10, 50);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_writeApplication:
                    a_oPackets.Add(p_oIn.readByteArray(118));
                    startWork(1, 10);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_verifyApplication:
                    if (a_oPackets.Count == 0)
                        throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_NOT_AVAILABLE);
                    a_stApplication.Name = p_oIn.readString16();
                    a_stApplication.Version = p_oIn.readString8();
                    a_stApplication.Date = p_oIn.readString8();
                    a_bApplicationStored = true;
                    startWork(5, 50);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_getApplicationData:
                    p_oOut.writeString16(a_bApplicationStored ? a_stApplication.Name : "No Application!");
                    p_oOut.writeString8(a_bApplicationStored ? a_stApplication.Version : "");
                    p_oOut.writeString8(a_bApplicationStored ? a_stApplication.Date : "");
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_getMacAddress:
                    p_oOut.writeByteArray(a_abtMacAddress, 6);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_setMacAddress:
                    abtValue = p_oIn.readByteArray(6);
                    checkAuthorisation(p_oIn.readString16());
                    a_abtMacAddress = abtValue;
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_getApplicationTypes:
                    p_oOut.writeByteArray(a_abtApplicationTypes, 12);
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_setApplicationTypes:
                    abtValue = p_oIn.readByteArray(12);
                    checkAuthorisation(p_oIn.readString16());
                    a_abtApplicationTypes = abtValue;
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_enterFlashMode:
                    a_iApplicationStart = Int32.MaxValue;
                    break;
                case eFlashLoaderFunctionCodes.eFlashLoaderFC_startApplication:
                    if (!a_bApplicationStored)
                        throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_NOT_AVAILABLE);
                    reboot(true);
                    break;
                default:
                    throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_FUNCTION_NOT_FOUND);
            }
        }

        /// <summary>
        /// Steps in total in the high 16 bits, the step reached in the low 16 bits; 0 when idle.
        /// </summary>
        private Int32 Status
        {
            get
            {
                int iReached = (Environment.TickCount - a_iBusyStart) / a_iBusyStepTime;

                if (iReached >= a_iBusySteps)
                    a_iBusySteps = 0;
                return a_iBusySteps == 0 ? 0 : (a_iBusySteps << 16) | iReached;
            }
        }

        private void startWork(int p_iSteps, int p_iStepTime)
        {
            a_iBusySteps = p_iSteps;
            a_iBusyStepTime = p_iStepTime;
            a_iBusyStart = Environment.TickCount;
        }

        private void checkAuthorisation(String p_osAuthorisation)
        {
            if (!p_osAuthorisation.Equals(a_osPassword))
                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_NOT_AUTHORISED);
        }

        private int checkAreaIndex(int p_iIndex)
        {
            if (p_iIndex < 0 || p_iIndex >= as_osAreaNames.Length)
                throw new EmbeddedORBException(eEIOP_Error.eEIOP_ERROR_INVALID_INDEX);
            return p_iIndex;
        }
    }
}
