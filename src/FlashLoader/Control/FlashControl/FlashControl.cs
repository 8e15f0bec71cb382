/*
 * Drives a flash-programming session with one device over the embedded ORB. detectDevice greets
 * the device, then tries to locate its flash loader object and, failing that, its system object,
 * recording in Mode which one answered; the other operations depend on that mode and on the stub
 * it leaves behind. enterFlashMode moves a running system into the loader by a soft reset, and
 * startApplication does the reverse. Both poll the device's identification until it changes and
 * then detect again. Data operations forward to the loader stub, wrapping failures in readable
 * exceptions, and protected writes send the stored authorisation string.
 */
using System;
using System.Threading;

using Selrelix.EROA.EmbeddedORB;

using Selrelix.Util.Data;
using Selrelix.Util.Data.ApplicationFile;
using Selrelix.Util.Data.SRecord;

using Selrelix.Util.EventMonitor;

using EROA.FlashLoader;

namespace Selrelix.FlashLoader.Control.FlashControl
{
    public class FlashControl
    {

        /// <summary>
        /// ORB client used for greetings, locates and every remote call; supplied by the
        /// constructor.
        /// </summary>
        private EmbeddedORBClient a_oORB = null;

        /// <summary>
        /// Address from the last detect or force call; later greetings and locates reuse it.
        /// </summary>
        private uint a_uiRemoteAddress;

        /// <summary>
        /// Sent with every protected write: serial number, MAC address and application types.
        /// </summary>
        private String a_osAutorisation = "";

        private String a_osDeviceInformation = "";
        public String DeviceInformation
        {
            get { return a_osDeviceInformation; }
        }

        private FlashControlMode a_enFlashControlMode = FlashControlMode.NoConnection;
        public FlashControlMode Mode
        {
            get { return a_enFlashControlMode; }
        }

        /// <summary>
        /// Set only by connectFlashLoader; members that forward to it require a successful flash
        /// loader connection first.
        /// </summary>
        private FlashLoaderStub a_oDeviceAccess = null;

        /// <summary>
        /// Set only by connectSystem and used by enterFlashMode for the soft reset.
        /// </summary>
        private SystemStub a_oSystemAccess = null;

        protected String a_osLocationPrefix = "";

        /// <summary>
        /// Starts at 1 and changes only when the identification begins with V850_BOOTLOADER_ID.
        /// </summary>
        protected int a_iBootloaderVersion = 1;

        public int EmbeddedBootloaderVersion
        {
            get { return a_iBootloaderVersion; }
        }

        public FlashControlStatus Status
        {
            get
            {
                FlashControlStatus stStatus;

                Int32 iStatus = a_oDeviceAccess.getStatus();

                // Low 16 bits become Status1 and high 16 bits Status2; for 0x00030001 that gives
                // Status1 = 1 and Status2 = 3.
                stStatus.Status1 = iStatus & 0x0000FFFF;
                // Masking after the shift drops the sign bits, so a negative status still yields
                // halves from 0 to 0xFFFF.
                stStatus.Status2 = (iStatus >> 16) & 0x0000FFFF;

                return stStatus;
            }
        }

        public int UniqueId
        {
            get { return a_oDeviceAccess.SerialNr; }
            set { a_oDeviceAccess.setSerialNr(value, a_osAutorisation); }
        }

        public int ActiveArea
        {
            get { return a_oDeviceAccess.ActiveArea; }
            set { a_oDeviceAccess.ActiveArea = value; }
        }

        public int AreaNumber
        {
            get { return a_oDeviceAccess.AreaNumber; }
        }

        public System.Collections.Generic.List<AreaInfo> FlashAreas
        {
            get
            {
                System.Collections.Generic.List<AreaInfo> lstFlashAreas = new System.Collections.Generic.List<AreaInfo>();

                // AreaNumber is fetched from the device again on every loop test, so each area
                // costs two round trips.
                for (int iCnt = 0; iCnt < a_oDeviceAccess.AreaNumber; iCnt++)
                    lstFlashAreas.Add(a_oDeviceAccess.getAreaInfo(iCnt));

                return lstFlashAreas;
            }
        }

        public String Autorisation
        {
            get { return a_osAutorisation; }
            set { a_osAutorisation = value; }
        }

        public String LocationPrefix
        {
            get { return a_osLocationPrefix; }
            set { a_osLocationPrefix = value; }
        }

        protected String FullLocationPrefix
        {
            get
            {
                // With prefix "A" the loader is located as "A::FlashLoader"; an empty prefix gives
                // plain "FlashLoader".
                if (!a_osLocationPrefix.Equals(""))
                    return a_osLocationPrefix + "::";
                return "";
            }
        }

        private const String V850_BOOTLOADER_ID = "BootLoader V850 V";

        public FlashControl(EmbeddedORBClient p_oORB)
        {
            a_oORB = p_oORB;
        }

        /// <summary>
        /// Mode and device text are reset first, so an exception from hello leaves the object in
        /// NoConnection with no information.
        /// </summary>
        public void detectDevice(uint p_uiAddress, int p_iTimeout)
        {
            a_enFlashControlMode = FlashControlMode.NoConnection;
            a_osDeviceInformation = "";

            a_uiRemoteAddress = p_uiAddress;

            ORB_Information stORBInformation = a_oORB.hello(p_uiAddress, a_osLocationPrefix);
            // Device text is the identification followed by the reported address in hex; address
            // 26 gives "[0x1A]".
            a_osDeviceInformation = stORBInformation.a_osIdentification
                + "[0x" + stORBInformation.a_uiAddress.ToString("X") + "]";

            try
            {
                // Half the timeout goes to the flash loader attempt and half to the fallback
                // system attempt.
                connectFlashLoader(p_iTimeout / 2);
                a_enFlashControlMode = FlashControlMode.FlashConnection;

                try
                {
                    // Takes the single character after the prefix as the version, so "BootLoader
                    // V850 V2..." yields 2. A non-digit or a too-short identification falls back
                    // to 1, and an identification without the prefix keeps the previous value.
                    if (stORBInformation.a_osIdentification.StartsWith(V850_BOOTLOADER_ID))
                        a_iBootloaderVersion = Int32.Parse(stORBInformation.a_osIdentification.Substring(V850_BOOTLOADER_ID.Length, 1));
                }
                catch (Exception) { a_iBootloaderVersion = 1; }
            }
            catch
            {
                // If no flash loader answers, the system object is tried; if that also fails, the
                // mode stays NoConnection and no exception escapes.
                try
                {
                    connectSystem(p_iTimeout / 2);
                    a_enFlashControlMode = FlashControlMode.SystemConnection;
                }
                catch { }
            }
        }

        /// <summary>
        /// Does nothing unless the device is running its system.
        /// </summary>
        public void enterFlashMode(int p_iTimeout)
        {
            // Deadline in ticks; comparing the difference with zero keeps the test correct when
            // TickCount wraps.
            int iTimeTicks = Environment.TickCount + p_iTimeout;

            if (a_enFlashControlMode == FlashControlMode.SystemConnection)
            {
                ORB_Information stBefore, stAfter;

                // Identification before the reset, kept to notice when the device comes back as a
                // different program.
                stBefore = a_oORB.hello(a_uiRemoteAddress, a_osLocationPrefix);

                a_oSystemAccess.softReset();

                do
                {
                    try
                    {
                        stAfter = a_oORB.hello(a_uiRemoteAddress, a_osLocationPrefix);
                        // A changed identification means the loader is answering, so control
                        // switches to it and the method returns; hello failures while the device
                        // restarts are ignored.
                        if (!stAfter.a_osIdentification.Equals(stBefore.a_osIdentification))
                        {
                            forceFlashMode(a_uiRemoteAddress, p_iTimeout);
                            return;
                        }
                    }
                    catch (Exception) { }
                }
                while (Environment.TickCount - iTimeTicks < 0);

                // If the identification never changed before the deadline, the device is detected
                // again to refresh the mode from whatever answers.
                detectDevice(a_uiRemoteAddress, p_iTimeout);
            }
        }

        /// <summary>
        /// Works without a prior detection: the loader is located at the given address with the
        /// full timeout, told to enter flash mode, and then detected again.
        /// </summary>
        public void forceFlashMode(uint p_uiAddress, int p_iTimeout)
        {
            a_uiRemoteAddress = p_uiAddress;

            try
            {
                connectFlashLoader(p_iTimeout);
                a_oDeviceAccess.enterFlashMode();
                detectDevice(p_uiAddress, p_iTimeout);
            }
            catch
            {
                // Any failure, including one from the final detection, surfaces as this one
                // exception.
                throw new Exception("Forcing flash mode failed.");
            }
        }

        /// <summary>
        /// Retries the locate every 50 ms until the deadline passes.
        /// </summary>
        private void connectFlashLoader(int p_iTimeout)
        {
            int iTimeTicks = Environment.TickCount + p_iTimeout;

            while (true)
            {
                try
                {
                    a_oDeviceAccess = (FlashLoaderStub)a_oORB.locate(a_uiRemoteAddress, FullLocationPrefix + "FlashLoader", typeof(FlashLoaderStub));
                    return;
                }
                catch (Exception e)
                {
                    // An object-not-found error moves the deadline into the past, so the check
                    // below throws at once instead of retrying.
                    if (e.InnerException != null && e.InnerException is EmbeddedORBException)
                        if (e.InnerException.Message.Equals("EIOP error: eEIOP_ERROR_OBJECT_NOT_FOUND"))
                            iTimeTicks = Environment.TickCount - 1;
                    if (Environment.TickCount - iTimeTicks > 0)
                        throw new Exception("Flash Loader not found.", e);
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Same retry scheme as connectFlashLoader, for the object named "System".
        /// </summary>
        private void connectSystem(int p_iTimeout)
        {
            int iTimeTicks = Environment.TickCount + p_iTimeout;

            while (true)
            {
                try
                {
                    a_oSystemAccess = (SystemStub)a_oORB.locate(a_uiRemoteAddress, FullLocationPrefix + "System", typeof(SystemStub));
                    return;
                }
                catch (Exception e)
                {
                    if (e.InnerException != null && e.InnerException is EmbeddedORBException)
                        if (e.InnerException.Message.Equals("EIOP error: eEIOP_ERROR_OBJECT_NOT_FOUND"))
                            iTimeTicks = Environment.TickCount - 1;
                    if (Environment.TickCount - iTimeTicks > 0)
                        throw new Exception("System connection not found.", e);
                    Thread.Sleep(50);
                }
            }
        }

        public void eraseApplication()
        {
            a_oDeviceAccess.eraseApplication();
        }


        /// <summary>
        /// p_iRetries counts total attempts: with 3, the first two failures are printed and retried
        /// and the third throws; with 0 or 1, the first failure throws.
        /// </summary>
        public void writeApplicationData(byte[] p_abtApplicationData, int p_iRetries)
        {
            int iRetryCounter = 0;

            while (true)
            {
                try
                {
                    a_oDeviceAccess.writeApplication(p_abtApplicationData);
                    break;
                }
                catch (Exception e)
                {
                    iRetryCounter++;
                    if (iRetryCounter >= p_iRetries)
                        throw new Exception("Unable to programm!", e);
                    Console.Out.WriteLine(e.Message);
                }
            }
        }


        public void verifyApplicationData(sApplicationData p_stApplicationData)
        {
            a_oDeviceAccess.verifyApplication(p_stApplicationData);
        }


        /// <summary>
        /// Acts only on a flash connection. It starts the application, then polls every 50 ms until
        /// the identification differs or the timeout passes, and in both cases detects again so
        /// Mode reflects the running program.
        /// </summary>
        public void startApplication(int p_iTimeout)
        {
            int iTimeTicks = Environment.TickCount + p_iTimeout;

            if (a_enFlashControlMode == FlashControlMode.FlashConnection)
            {
                ORB_Information stBefore;

                stBefore = a_oORB.hello(a_uiRemoteAddress, a_osLocationPrefix);

                a_oDeviceAccess.startApplication();

                do
                {
                    try
                    {
                        if (!a_oORB.hello(a_uiRemoteAddress, a_osLocationPrefix).a_osIdentification.Equals(stBefore.a_osIdentification))
                            break;
                    }
                    catch (Exception) { }
                    Thread.Sleep(50);
                }
                while (Environment.TickCount - iTimeTicks < 0);

                detectDevice(a_uiRemoteAddress, p_iTimeout);
            }
        }

        public byte[] ApplicationTypes
        {
            get
            {
                byte[] baApplicationTypes;

                try { baApplicationTypes = a_oDeviceAccess.getApplicationTypes(); }
                catch (Exception e)
                {
                    throw new Exception("Unable to read application types!", e);
                }
                return baApplicationTypes;
            }
            set
            {
                try { a_oDeviceAccess.setApplicationTypes(value, a_osAutorisation); }
                catch (Exception e)
                {
                    throw new Exception("Unable to write application types!", e);
                }
            }
        }

        public byte[] MacAddress
        {
            get
            {
                byte[] baMacAddress;

                try { baMacAddress = a_oDeviceAccess.getMacAddress(); }
                catch (Exception e)
                {
                    throw new Exception("Unable to read MAC address!", e);
                }
                return baMacAddress;
            }
            set
            {
                try { a_oDeviceAccess.setMacAddress(value, a_osAutorisation); }
                catch (Exception e)
                {
                    throw new Exception("Unable to write MAC address!", e);
                }
            }
        }

        public sApplicationData ApplicationData
        {
            get
            {
                sApplicationData stApplicationData;

                try { stApplicationData = a_oDeviceAccess.getApplicationData(); }
                catch (Exception e)
                {
                    throw new Exception("Unable to read application data!", e);
                }

                // A reply naming "No Application!" is treated as no application and raised as an
                // error.
                if (stApplicationData.Name.Equals("No Application!"))
                    throw new Exception("No Application Available!");

                return stApplicationData;
            }
        }
    }
}
