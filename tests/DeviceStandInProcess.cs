/*
 * Runs DeviceStandIn.exe under mono as a child process on a loopback port that is picked by
 * binding a listener to port 0 and releasing it. Construction waits until the process prints
 * listening. Its output is gathered line by line on another thread into a list that waitForLine
 * polls under the same lock, while type feeds lines to its input. connect and flashControl each
 * open a new link to that port; Dispose kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.FlashLoader.Control.FlashControl;

namespace FlashLoader.Tests
{
    /// <summary>
    /// The device stand-in from stubs/, started with mono on a free localhost port.
    /// </summary>
    sealed class DeviceStandInProcess : IDisposable
    {
        private Process a_oProcess;
        private List<String> a_oLines = new List<String>();

        public int Port;

        public DeviceStandInProcess(String p_osArgs = "")
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped again so
            // that the device process can bind that port itself.
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            Port = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();

            String osExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            a_oProcess = Process.Start(new ProcessStartInfo("mono", "\"" + osExe + "\" --port " + Port + " " + p_osArgs)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Output lines arrive on another thread, so the list is locked both here and in
            // waitForLine. A null Data marks the end of the stream and is not stored.
            a_oProcess.OutputDataReceived += (sender, e) => { lock (a_oLines) if (e.Data != null) a_oLines.Add(e.Data); };
            a_oProcess.BeginOutputReadLine();
            // The constructor does not return until the process has printed listening; after 10 s
            // it throws TimeoutException.
            waitForLine("listening", 10000);
        }

        public void waitForLine(String p_osText, int p_iTimeout)
        {
            // Polls every 20 ms until the deadline. Any line received so far that contains the
            // text counts, including lines printed before this call, so a second wait for the same
            // text returns at once.
            for (int iTimeTicks = Environment.TickCount + p_iTimeout; Environment.TickCount < iTimeTicks; Thread.Sleep(20))
                lock (a_oLines)
                    if (a_oLines.Exists(l => l.Contains(p_osText)))
                        return;
            throw new TimeoutException("The device stand-in did not print " + p_osText);
        }

        /// <summary>
        /// A line typed into the stand-in's console.
        /// </summary>
        public void type(String p_osLine)
        {
            a_oProcess.StandardInput.WriteLine(p_osLine);
            // Flush sends the line at once instead of leaving it in the writer's buffer.
            a_oProcess.StandardInput.Flush();
        }

        public ORB_CommunicationSync connect()
        {
            return new ORB_CommunicationSync("127.0.0.1", Port);
        }

        /// <summary>
        /// A FlashControl on an EmbeddedORBClient over a new link, as FlashLoaderMain joins them.
        /// </summary>
        public FlashControl flashControl()
        {
            EmbeddedORBClient oORB = new EmbeddedORBClient(null, 0);
            oORB.InterfaceTimeoutRelay = true;
            oORB.InterfaceTimeout = 300;
            oORB.Timeout = 300;
            oORB.CommunicationInterface = connect();
            return new FlashControl(oORB);
        }

        public void Dispose()
        {
            // Kill throws when the process has already exited, and that exception is ignored here.
            try { a_oProcess.Kill(); } catch (Exception) { }
        }
    }
}
