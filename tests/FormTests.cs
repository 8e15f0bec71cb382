/*
 * Tests the rules that live in the program's forms. It builds the forms directly, reads their
 * private fields and calls their private handlers through reflection, then checks the
 * FlashControl, ORB client or link behind them. Most tests talk to a DeviceStandInProcess, two use
 * a ScriptedLink, and one starts FlashLoader.exe itself under mono. answerDialog drives modal
 * dialogs and long handlers; it must be called before the blocking call so that its timer fires
 * inside that call's message loop. Several queued answers fire in the order of their delays, not
 * in the order of the calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.GUI.ConnectionWindow;
using Selrelix.FlashLoader.Control.FlashControl;
using Selrelix.FlashLoader.View;
using Selrelix.Util.EventMonitor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlashLoader.Tests
{
    /// <summary>
    /// The functions whose rule lives in a form, through the form's own handlers under Xvfb.
    /// </summary>
    public class FormTests
    {
        private const uint BROADCAST = 0xFFFFFFFF;

        /// <summary>
        /// Reads a private instance field by name. GetField only sees fields declared on the
        /// object's runtime type, not private fields of its base classes, and a wrong name ends in
        /// a NullReferenceException here.
        /// </summary>
        private static T field<T>(object p_oObject, String p_osName)
        {
            return (T)p_oObject.GetType().GetField(p_osName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_oObject);
        }

        /// <summary>
        /// Calls a non-public instance method; handlers get null as their sender. An exception
        /// thrown inside arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void call(object p_oObject, String p_osName, params object[] p_aoArgs)
        {
            p_oObject.GetType().GetMethod(p_osName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_oObject, p_aoArgs);
        }

        private static void pressEnter(object p_oForm, String p_osHandler)
        {
            // '\r' is the Enter key as KeyPress delivers it.
            call(p_oForm, p_osHandler, null, new KeyPressEventArgs('\r'));
        }

        private static String[] messages(EventMonitorListBox p_oMonitor)
        {
            // Cast throws unless every item is a string. The newest message comes first: in
            // SettingsApplyTimeoutAndSynchronizationAndRefuseBadInput the later sync error sits at
            // index 0.
            return p_oMonitor.Items.Cast<String>().ToArray();
        }

        private static FlashControl detectedFlashControl(DeviceStandInProcess p_oDevice)
        {
            FlashControl oFlashControl = p_oDevice.flashControl();
            oFlashControl.detectDevice(BROADCAST, 2000);
            return oFlashControl;
        }

        [Fact]
        public void StartsWithLocationPrefixAndHostPortArgument()
        {
            // The device process answers only to location prefix P, as the next test shows. The
            // program gets the same prefix through -lp and the address as HOST:PORT.
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--location P"))
            {
                String osExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlashLoader.exe");
                Process oProgram = Process.Start(new ProcessStartInfo("mono", "\"" + osExe + "\" -lp P 127.0.0.1:" + oDevice.Port)
                { UseShellExecute = false, RedirectStandardInput = true });
                try
                {
                    // Waits up to 20 s for the device process to report the program's link, then
                    // gives the program half a second in which it must not exit.
                    oDevice.waitForLine("connected", 20000);
                    Thread.Sleep(500);
                    Assert.False(oProgram.HasExited);
                }
                finally { oProgram.Kill(); }
            }
        }

        [Fact]
        public void LocationPrefixBoxIsShownAtItsWidthAndFindsOnlyThatLocation()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--location P"))
            using (FlashLoaderMain oMain = new FlashLoaderMain())
            {
                ToolStripTextBox oPrefix = field<ToolStripTextBox>(oMain, "guiTSTB_LocationPrefix");
                FlashControl oFlashControl = field<FlashControl>(oMain, "a_oFlashControl");
                oMain.Show();
                field<EmbeddedORBClient>(oMain, "a_oORB").CommunicationInterface = oDevice.connect();
                Assert.True(oPrefix.Control.Width >= 30, "prefix box is " + oPrefix.Control.Width + " px wide");

                oPrefix.Text = "Q";
                // The handler is called by hand because setting Text does not raise Validated,
                // which only follows a change of focus.
                call(oMain, "guiTSTB_LocationPrefix_Validated", null, EventArgs.Empty);
                // With prefix Q the device does not answer. The main form's Cancel handler, queued
                // for 3 s, ends the search if it is still running, and the mode stays
                // NoConnection.
                answerDialog(() => call(oMain, "guiB_Cancel_Click", null, EventArgs.Empty), 3000);
                call(oMain, "guiTSB_DetectDevice_Click", null, EventArgs.Empty);
                Assert.Equal(FlashControlMode.NoConnection, oFlashControl.Mode);

                oPrefix.Text = "P";
                call(oMain, "guiTSTB_LocationPrefix_Validated", null, EventArgs.Empty);
                // With P, the same detection finds the device in flash mode.
                call(oMain, "guiTSB_DetectDevice_Click", null, EventArgs.Empty);
                Assert.Equal(FlashControlMode.FlashConnection, oFlashControl.Mode);
            }
        }

        [Fact]
        public void ConnectionDialogCancelAndFailureLeaveNoConnection()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            using (FlashLoaderMain oMain = new FlashLoaderMain())
            {
                ConnectionWindow oWindow = field<ConnectionWindow>(oMain, "a_oConnectionWindow");
                ToolStripStatusLabel oConnectionInfo = field<ToolStripStatusLabel>(oMain, "guiTSL_ConnectionInfo");
                // The port had a listener a moment ago and has none now, so a connection to it
                // fails.
                TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
                oListener.Start();
                int iClosedPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
                oListener.Stop();
                String osError = null;

                // Cancel closes the dialog without opening a link, so the window's
                // CommunicationInterface throws No connection opened., and the main form shows
                // that as its newest message.
                answerDialog(() => oWindow.CancelButton.PerformClick());
                call(oMain, "openCommunicationInterface");
                Assert.Equal("no connection", oConnectionInfo.Text);
                Assert.Equal("No connection opened.", messages(field<EventMonitorListBox>(oMain, "guiLB_Messages"))[0]);

                // Both attempts run in one tick inside the dialog. The click on the closed port
                // fails, sets no DialogResult and so leaves the dialog open, and writes the error
                // into guiL_Error; the label is read before the second click, on the device's
                // port, closes the dialog with OK.
                answerDialog(() =>
                {
                    field<TextBox>(oWindow, "guiTB_Host").Text = "127.0.0.1";
                    field<TextBox>(oWindow, "guiTB_Port").Text = iClosedPort.ToString();
                    oWindow.AcceptButton.PerformClick();
                    osError = field<Label>(oWindow, "guiL_Error").Text;
                    field<TextBox>(oWindow, "guiTB_Port").Text = oDevice.Port.ToString();
                    oWindow.AcceptButton.PerformClick();
                });
                call(oMain, "openCommunicationInterface");

                Assert.StartsWith("Unable to connect to 127.0.0.1:" + iClosedPort, osError);
                // The status label shows the window's ConnectionInformation for the link that
                // succeeded.
                Assert.Equal("TCP 127.0.0.1:" + oDevice.Port, oConnectionInfo.Text);
            }
        }

        /// <summary>
        /// Runs p_oAnswer once from the modal loop of the dialog that opens next.
        /// </summary>
        private static void answerDialog(Action p_oAnswer, int p_iDelay = 200)
        {
            // A Windows Forms timer ticks on the thread that runs the message loop, so the loop of
            // a modal ShowDialog delivers the tick while the call blocks.
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
            oTimer.Interval = p_iDelay;
            // Stopping before the action keeps it to one tick, even when the action runs a nested
            // loop for longer than the interval.
            oTimer.Tick += (sender, e) => { oTimer.Stop(); p_oAnswer(); };
            oTimer.Start();
        }

        [Fact]
        public void ForceFlashConnectsAfterTheDeviceIsReset()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            {
                FlashControl oFlashControl = FlashControlTests.program(oDevice);
                oFlashControl.startApplication(10000);
                // By now the control is in SystemConnection, with the programmed application
                // running.
                ForceFlashForm oForm = new ForceFlashForm(new EventMonitorListBox(), oFlashControl, BROADCAST);

                // Xvfb has no window manager to activate the dialog, so the test does; Cancel after 20 s keeps a fault from hanging the run.
                answerDialog(() => { oDevice.type("reset"); call(oForm, "OnActivated", EventArgs.Empty); });
                answerDialog(() => call(oForm, "guiB_Cancel_Click", null, EventArgs.Empty), 20000);
                // ShowDialog blocks until the form closes; the mode check tells whether it closed
                // after connecting in flash mode or through the 20 s Cancel.
                oForm.ShowDialog();

                Assert.Equal(FlashControlMode.FlashConnection, oFlashControl.Mode);
            }
        }

        [Fact]
        public void DeviceIdIsShownAndProgrammedWithItsLow24Bits()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--password secret"))
            {
                FlashControl oFlashControl = detectedFlashControl(oDevice);
                UniqueIdForm oForm = new UniqueIdForm(new EventMonitorListBox(), oFlashControl);

                call(oForm, "updateDisplay");
                // The device process reports ID 0 before any ID is programmed.
                Assert.Equal("0", field<TextBox>(oForm, "guiTB_ActualUniqueID").Text);
                field<TextBox>(oForm, "guiTB_NewUniqueID").Text = "0x12345678";
                field<TextBox>(oForm, "guiTB_Autorisation").Text = "secret";
                // Enter in the password box sends the new ID together with the password.
                pressEnter(oForm, "guiTB_Autorisation_KeyPress");

                // 0x12345678 is read as hex and kept to its low 24 bits: 0x12345678 & 0xFFFFFF =
                // 0x345678.
                Assert.Equal(0x345678, oFlashControl.UniqueId);
            }
        }

        [Fact]
        public void DeviceIdTakesDecimalAndKeepsItsValueOnAWrongPassword()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--password secret"))
            {
                FlashControl oFlashControl = detectedFlashControl(oDevice);
                EventMonitorListBox oMonitor = new EventMonitorListBox();
                UniqueIdForm oForm = new UniqueIdForm(oMonitor, oFlashControl);

                // Without 0x the text is read as decimal, so the ID becomes 1234.
                field<TextBox>(oForm, "guiTB_NewUniqueID").Text = "1234";
                field<TextBox>(oForm, "guiTB_Autorisation").Text = "secret";
                pressEnter(oForm, "guiTB_Autorisation_KeyPress");
                Assert.Equal(1234, oFlashControl.UniqueId);

                field<TextBox>(oForm, "guiTB_NewUniqueID").Text = "99";
                field<TextBox>(oForm, "guiTB_Autorisation").Text = "wrong";
                // A wrong password leaves the ID at 1234 and puts an error in the monitor; if the
                // handler threw, call would pass the exception on and the test would fail.
                pressEnter(oForm, "guiTB_Autorisation_KeyPress");

                Assert.Equal(1234, oFlashControl.UniqueId);
                Assert.Contains("Device ID not programed!", messages(oMonitor));
            }
        }

        [Fact]
        public void ApplicationTypesAreShownAsHexAndWrittenWithThePassword()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--password secret"))
            {
                FlashControl oFlashControl = detectedFlashControl(oDevice);
                AppTypesForm oForm = new AppTypesForm(new EventMonitorListBox(), oFlashControl);
                byte[] abtTypes = Enumerable.Range(0xA0, 12).Select(i => (byte)i).ToArray();

                oFlashControl.Autorisation = "secret";
                oFlashControl.ApplicationTypes = abtTypes;
                // Each of the twelve boxes shows one byte as 0x followed by uppercase hex without
                // padding, 0xA0 through 0xAB here.
                call(oForm, "updateDisplay");

                Assert.Equal(abtTypes.Select(b => "0x" + b.ToString("X")),
                    Enumerable.Range(0, 12).Select(i => field<TextBox>(oForm, "guiTB_AppTypes_" + i).Text));
            }
        }

        [Fact]
        public void MacAddressIsShownAndProgrammed()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess("--password secret"))
            {
                FlashControl oFlashControl = detectedFlashControl(oDevice);
                MacAddressForm oForm = new MacAddressForm(new EventMonitorListBox(), oFlashControl);
                MaskedTextBox oMacAddress = field<MaskedTextBox>(oForm, "guiMTB_MacAddress");

                call(oForm, "updateDisplay");
                Assert.Equal("02:00:00:00:00:01", oMacAddress.Text);
                // The text follows the mask's colon-separated hex form, and the handler turns it
                // into the six bytes checked below.
                oMacAddress.Text = "0A:1B:2C:3D:4E:5F";
                field<TextBox>(oForm, "guiTB_Autorisation").Text = "secret";
                pressEnter(oForm, "guiTB_Autorisation_KeyPress");

                Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F }, oFlashControl.MacAddress);
            }
        }

        [Fact]
        public void SettingsApplyTimeoutAndSynchronizationAndRefuseBadInput()
        {
            using (DeviceStandInProcess oDevice = new DeviceStandInProcess())
            using (FlashLoaderMain oMain = new FlashLoaderMain())
            {
                EmbeddedORBClient oORB = field<EmbeddedORBClient>(oMain, "a_oORB");
                ORB_CommunicationSync oLink = oDevice.connect();
                ToolStripTextBox oTimeout = field<ToolStripTextBox>(oMain, "guiTSTB_Timeout");
                ToolStripTextBox oSync = field<ToolStripTextBox>(oMain, "guiTSTB_Sync");
                oORB.CommunicationInterface = oLink;

                oTimeout.Text = "150";
                // The timeout reaches both the ORB client and the current link's InterfaceTimeout;
                // the sync value reaches only the link.
                call(oMain, "guiTSTB_Timeout_Validated", null, EventArgs.Empty);
                oSync.Text = "25";
                call(oMain, "guiTSTB_Sync_Validated", null, EventArgs.Empty);
                Assert.Equal(150, oORB.Timeout);
                Assert.Equal(150, oLink.InterfaceTimeout);
                Assert.Equal(25, oLink.Synchronization);

                oTimeout.Text = "0";
                call(oMain, "guiTSTB_Timeout_Validated", null, EventArgs.Empty);
                oSync.Text = "-1";
                call(oMain, "guiTSTB_Sync_Validated", null, EventArgs.Empty);
                String[] asMessages = messages(field<EventMonitorListBox>(oMain, "guiLB_Messages"));
                // 0 and -1 are refused. Each refusal is logged newest first, so the sync error
                // comes before the timeout error, and each box is reset to its last accepted
                // value.
                Assert.StartsWith("Error setting ORB sync", asMessages[0]);
                Assert.StartsWith("Error setting ORB timeout", asMessages[1]);
                Assert.Equal("150", oTimeout.Text);
                Assert.Equal("25", oSync.Text);

                // With a ScriptedLink as the interface, opening the settings menu refreshes the
                // sync box to N/A.
                oORB.CommunicationInterface = new ScriptedLink();
                call(oMain, "guiTSSB_SettingsMenu_DropDownOpening", null, EventArgs.Empty);
                Assert.Equal("N/A", oSync.Text);
            }
        }

        [Fact]
        public void ApplicationTypeMismatchOrACancelledEraseProgramsNothing()
        {
            using (FlashLoaderMain oMain = new FlashLoaderMain())
            {
                ScriptedLink oLink = new ScriptedLink();
                field<EmbeddedORBClient>(oMain, "a_oORB").CommunicationInterface = oLink;
                field<FlashControl>(oMain, "a_oFlashControl").detectDevice(BROADCAST, 200);
                // The twelve reply bytes 1 to 12 are the types to compare with; the image saved
                // below has type 0x77, which is not among them.
                oLink.a_abtReply = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
                String osPath = Path.GetTempFileName();
                DataFileTests.saveImage(osPath, 0x77);
                int iRequests = oLink.a_iRequests;

                call(oMain, "writeApplication", osPath);

                // Exactly one request goes out before the type mismatch stops the write.
                Assert.Equal(iRequests + 1, oLink.a_iRequests);
                Assert.Contains("Application type mismatch!", messages(field<EventMonitorListBox>(oMain, "guiLB_Messages")));

                // Cancel while the erase is polled: status 0x00010001 keeps it busy; type 1 is among the twelve bytes.
                oLink.a_abtReply = new byte[] { 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                DataFileTests.saveImage(osPath, 1);
                // After 200 ms, answers Yes on the most recently opened form, the dialog that
                // writeApplication shows.
                answerDialog(() => Application.OpenForms.Cast<Form>().Last().DialogResult = DialogResult.Yes);
                // After 1500 ms, while the erase is still polled, the reply becomes a zero status
                // word and the request count is taken just before Cancel, so the equality below
                // shows that nothing was sent after the cancel.
                answerDialog(() =>
                {
                    oLink.a_abtReply = new byte[4];
                    iRequests = oLink.a_iRequests;
                    call(oMain, "guiB_Cancel_Click", null, EventArgs.Empty);
                }, 1500);
                call(oMain, "writeApplication", osPath);

                Assert.Equal(iRequests, oLink.a_iRequests);
                Assert.Contains("Erasing canceled. Further programming not possible!", messages(field<EventMonitorListBox>(oMain, "guiLB_Messages")));
            }
        }
    }
}
