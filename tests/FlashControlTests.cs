/*
 * Runs FlashControl end to end against the device process, and against a ScriptedLink whose fields
 * set its replies and count its traffic. The process tests follow the device through detection,
 * erase, packet writes, verify, start and the return to flash mode, and they wait after each busy
 * step until the status reads idle. program and waitIdle hold that sequence and FormTests reuses
 * them. The ScriptedLink tests pin down single rules: how the status word splits, how the
 * bootloader version is parsed, when a lookup or a mode change sends nothing, and how write
 * attempts are counted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using EROA.FlashLoader;
using Selrelix.Util.Data.ApplicationFile;
using Selrelix.FlashLoader.Control.FlashControl;
using Xunit;

namespace FlashLoader.Tests
{
    public class FlashControlTests
    {
        private const uint BROADCAST = 0xFFFFFFFF;

        internal static void waitIdle(FlashControl p_oFlashControl)
        {
            // Idle means both status halves read zero. The loop polls every 20 ms and throws
            // TimeoutException if the device is still busy after 10 s.
            for (int iTimeTicks = Environment.TickCount + 10000; Environment.TickCount < iTimeTicks; Thread.Sleep(20))
            {
                FlashControlStatus stStatus = p_oFlashControl.Status;
                if (stStatus.Status1 == 0 && stStatus.Status2 == 0)
                    return;
            }
            throw new TimeoutException("The device stayed busy.");
        }

        /// <summary>
        /// Detects the device and programs a .bta image saved and loaded through ApplicationFile.
        /// </summary>
        internal static FlashControl program(DeviceStandInProcess p_oDevice)
        {
            // Each step starts only after the status from the previous step reads idle: the erase
            // before the first packet, each packet before the next, and the verify before
            // returning.
            FlashControl oFlashControl = p_oDevice.flashControl();
            String osPath = Path.GetTempFileName();
            ApplicationFile oFile = new ApplicationFile();
            sApplicationData stData;

            // Detection puts the control into FlashConnection, as
            // DetectsDeviceInFlashModeWithItsAreas checks, before anything is erased or written.
            oFlashControl.detectDevice(BROADCAST, 2000);
            DataFileTests.saveImage(osPath, 3);
            oFile.loadFile(osPath);
            oFlashControl.eraseApplication();
            waitIdle(oFlashControl);
            foreach (byte[] abtPacket in oFile.ApplicationDataPackets)
            {
                // 8 is the total number of attempts for each packet;
                // WriteRetriesCountTotalAttempts shows what 3 and 0 give.
                oFlashControl.writeApplicationData(abtPacket, 8);
                waitIdle(oFlashControl);
            }
            // The verify gets the name, version and date read back from the file, and
            // ProgramsBtaImageAndReadsItsApplicationData then expects the same three values from
            // the device.
            stData.Name = oFile.ApplicationName;
            stData.Version = oFile.ApplicationVersion;
            stData.Date = oFile.ApplicationDate;
            oFlashControl.verifyApplicationData(stData);
            waitIdle(oFlashControl);
            return oFlashControl;
        }

        [Fact]
        public void DetectsDeviceInFlashModeWithItsAreas()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oFlashControl = oDevice.flashControl();

                oFlashControl.detectDevice(BROADCAST, 2000);

                Assert.Equal(FlashControlMode.FlashConnection, oFlashControl.Mode);
                Assert.Equal("BootLoader V850 V2[0x1]", oFlashControl.DeviceInformation);
                Assert.Equal(2, oFlashControl.EmbeddedBootloaderVersion);
                // Size / 1024 is integer division, so an area of 16384 bytes shows as 16 and any
                // remainder is dropped.
                Assert.Equal(new[] { "Boot [16]", "Application [448]", "Data [32]" },
                    oFlashControl.FlashAreas.Select(a => a.Name + " [" + a.Size / 1024 + "]"));
            }
        }

        [Fact]
        public void ProgramsBtaImageAndReadsItsApplicationData()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                sApplicationData stData = program(oDevice).ApplicationData;

                Assert.Equal("TestApp", stData.Name);
                Assert.Equal("1.2", stData.Version);
                Assert.Equal("20261214", stData.Date);
            }
        }

        [Fact]
        public void EraseFollowsStatusAndLeavesNoApplication()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oFlashControl = program(oDevice);

                oFlashControl.eraseApplication();

                // Status is read at once, before waitIdle, so it catches the erase while it is
                // still running; Status2 is the upper half of the status word, and 10 is a nonzero
                // busy value.
                Assert.Equal(10, oFlashControl.Status.Status2);
                waitIdle(oFlashControl);
                // Once the device is idle, reading ApplicationData throws because the image has
                // been erased.
                Assert.Equal("No Application Available!", Assert.Throws<Exception>(() => oFlashControl.ApplicationData).Message);
            }
        }

        [Fact]
        public void StartsTheApplicationOnlyWhenThereIsOne()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oEmpty = oDevice.flashControl();
                oEmpty.detectDevice(BROADCAST, 2000);
                // Nothing has been programmed yet on the fresh process, so the start fails. The
                // control that program creates below opens its own link to the same process.
                Assert.ThrowsAny<Exception>(() => oEmpty.startApplication(2000));

                FlashControl oFlashControl = program(oDevice);
                oFlashControl.startApplication(10000);

                // After the start the control talks to the application: the mode is
                // SystemConnection, and DeviceInformation is built from the programmed name and
                // version.
                Assert.Equal(FlashControlMode.SystemConnection, oFlashControl.Mode);
                Assert.Equal("TestApp V1.2[0x1]", oFlashControl.DeviceInformation);
            }
        }

        [Fact]
        public void EntersFlashModeFromTheApplication()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oFlashControl = program(oDevice);
                oFlashControl.startApplication(10000);

                // enterFlashMode takes the control from SystemConnection back to FlashConnection,
                // where the bootloader answers again.
                oFlashControl.enterFlashMode(10000);

                Assert.Equal(FlashControlMode.FlashConnection, oFlashControl.Mode);
                Assert.StartsWith("BootLoader V850 V2", oFlashControl.DeviceInformation);
            }
        }

        [Fact]
        public void ChoosesTheActiveFlashArea()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oFlashControl = oDevice.flashControl();
                oFlashControl.detectDevice(BROADCAST, 2000);

                oFlashControl.ActiveArea = 2;
                waitIdle(oFlashControl);

                Assert.Equal(2, oFlashControl.ActiveArea);
            }
        }

        [Fact]
        public void StatusWordSplitsIntoUnsignedHalves()
        {
            ScriptedLink oLink = new ScriptedLink();
            FlashControl oFlashControl = oLink.flashControl();
            oFlashControl.detectDevice(BROADCAST, 200);
            // BitConverter writes 0x80030001 as 01 00 03 80 on little-endian hosts. Status1 takes
            // the low half, 1, and Status2 takes the high half, 0x8003, which would read as -32765
            // if it were signed, so the halves must be read unsigned.
            oLink.a_abtReply = BitConverter.GetBytes(unchecked((int)0x80030001));

            FlashControlStatus stStatus = oFlashControl.Status;

            Assert.Equal(1, stStatus.Status1);
            Assert.Equal(0x8003, stStatus.Status2);
        }

        [Fact]
        public void BootloaderVersionIsTheDigitAfterTheIdentification()
        {
            ScriptedLink oLink = new ScriptedLink();
            FlashControl oFlashControl = oLink.flashControl();
            // The last character, 3, becomes the version. When that character is not a digit, as
            // with x, the version is 1. Each detectDevice call on the same control reads the
            // identification again.
            oLink.a_osIdentification = "BootLoader V850 V3";
            oFlashControl.detectDevice(BROADCAST, 200);
            Assert.Equal(3, oFlashControl.EmbeddedBootloaderVersion);

            oLink.a_osIdentification = "BootLoader V850 Vx";
            oFlashControl.detectDevice(BROADCAST, 200);
            Assert.Equal(1, oFlashControl.EmbeddedBootloaderVersion);
        }

        [Fact]
        public void FlashLoaderLookupGivesUpAtOnceWhenTheObjectIsNotFound()
        {
            ScriptedLink oLink = new ScriptedLink();
            FlashControl oFlashControl = oLink.flashControl();
            oLink.a_osObjectName = "System";
            int iStart = Environment.TickCount;

            // The object name System makes the detection settle on SystemConnection. Doing so
            // within 2 s of a 20 s timeout shows that a missing flash-loader object ends the
            // lookup at once instead of retrying until the timeout.
            oFlashControl.detectDevice(BROADCAST, 20000);

            Assert.Equal(FlashControlMode.SystemConnection, oFlashControl.Mode);
            Assert.True(Environment.TickCount - iStart < 2000);
        }

        [Fact]
        public void EnterFlashModeAndStartApplicationActOnlyInTheirMode()
        {
            ScriptedLink oFlashLink = new ScriptedLink();
            FlashControl oFlashMode = oFlashLink.flashControl();
            oFlashMode.detectDevice(BROADCAST, 200);
            ScriptedLink oSystemLink = new ScriptedLink();
            FlashControl oSystemMode = oSystemLink.flashControl();
            oSystemLink.a_osObjectName = "System";
            oSystemMode.detectDevice(BROADCAST, 200);
            // The message counts after detection are the baseline: enterFlashMode in flash mode
            // and startApplication in system mode must each send nothing.
            int iFlashMessages = oFlashLink.a_iMessages, iSystemMessages = oSystemLink.a_iMessages;

            oFlashMode.enterFlashMode(200);
            oSystemMode.startApplication(200);

            Assert.Equal(iFlashMessages, oFlashLink.a_iMessages);
            Assert.Equal(iSystemMessages, oSystemLink.a_iMessages);
        }

        [Fact]
        public void WriteRetriesCountTotalAttempts()
        {
            ScriptedLink oLink = new ScriptedLink();
            FlashControl oFlashControl = oLink.flashControl();
            oFlashControl.detectDevice(BROADCAST, 200);
            // With every request refused, 3 attempts give three requests, and 0 attempts still
            // gives one more, so the argument is the total number of tries with at least one.
            oLink.a_bRefuseRequests = true;

            Assert.Equal("Unable to programm!", Assert.Throws<Exception>(() => oFlashControl.writeApplicationData(new byte[118], 3)).Message);
            Assert.Equal(3, oLink.a_iRequests);
            Assert.Throws<Exception>(() => oFlashControl.writeApplicationData(new byte[118], 0));
            Assert.Equal(4, oLink.a_iRequests);
        }
    }
}
