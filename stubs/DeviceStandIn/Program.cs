// Stand-in for the device: starts one device on 127.0.0.1:PORT and turns a line "reset" typed into
// the console into a reset of the device.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.EmbeddedORB.GIOP;

namespace Selrelix.DeviceStandIn
{
    static class Program
    {
        static int Main(string[] p_asArgs)
        {
            int iPort = 0;
            UInt32 uiAddress = 1;
            String osLocation = "", osPassword = "";
            int iBootloaderVersion = 2;

            for (int iCnt = 0; iCnt + 1 < p_asArgs.Length; iCnt += 2)
            {
                String osValue = p_asArgs[iCnt + 1];
                switch (p_asArgs[iCnt])
                {
                    case "--port": iPort = Int32.Parse(osValue); break;
                    case "--address":
                        uiAddress = osValue.ToLower().StartsWith("0x") ? Convert.ToUInt32(osValue.Substring(2), 16) : UInt32.Parse(osValue);
                        break;
                    case "--location": osLocation = osValue; break;
                    case "--password": osPassword = osValue; break;
                    case "--bootloader": iBootloaderVersion = Int32.Parse(osValue); break;
                }
            }
            if (iPort <= 0)
            {
                Console.Error.WriteLine("usage: DeviceStandIn --port N [--address 0xA] [--location P] [--password TEXT] [--bootloader 1|2]");
                return 1;
            }

            Device oDevice = new Device(uiAddress, osLocation, osPassword, iBootloaderVersion);
            TcpListener oListener = new TcpListener(IPAddress.Loopback, iPort);
            oListener.Start();
            Console.WriteLine("Device stand-in listening on 127.0.0.1:" + iPort + ", address 0x" + uiAddress.ToString("X")
                + "; type reset to reset it.");

            Thread oConsole = new Thread(() =>
            {
                String osLine;
                while ((osLine = Console.ReadLine()) != null)
                    if (osLine.Trim().Equals("reset"))
                        oDevice.reboot(false);
            });
            oConsole.IsBackground = true;
            oConsole.Start();

            while (true)
            {
                TcpClient oClient = oListener.AcceptTcpClient();
                Console.WriteLine("connected: " + oClient.Client.RemoteEndPoint);
                Thread oServe = new Thread(() => serve(oDevice, new ORB_CommunicationSync(oClient)));
                oServe.IsBackground = true;
                oServe.Start();
            }
        }

        private static void serve(Device p_oDevice, ORB_CommunicationSync p_oLink)
        {
            try
            {
                while (true)
                {
                    GIOP_Message oMessage = p_oLink.receiveMessage(1000);
                    GIOP_Message oAnswer = oMessage == null ? null : p_oDevice.handle(oMessage);
                    if (oAnswer != null)
                        p_oLink.sendMessage(oAnswer);
                }
            }
            catch (Exception) { }
            p_oLink.close();
        }
    }
}
