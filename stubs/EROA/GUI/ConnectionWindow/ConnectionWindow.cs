// Stand-in for the EmbeddedORB library: the dialog that opens the link to a device (host, port).
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrelix.EROA.EmbeddedORB.Communication;

namespace Selrelix.EROA.GUI.ConnectionWindow
{
    public class ConnectionWindow : Form
    {
        private TextBox guiTB_Host = new TextBox();
        private TextBox guiTB_Port = new TextBox();
        private Label guiL_Error = new Label();

        private ORB_Communication a_oCommunication = null;
        /// <summary>
        /// The link last opened; throws while there is none.
        /// </summary>
        public ORB_Communication CommunicationInterface
        {
            get
            {
                if (a_oCommunication == null)
                    throw new Exception("No connection opened.");
                return a_oCommunication;
            }
        }

        private String a_osConnectionInformation = "no connection";
        public String ConnectionInformation
        {
            get { return a_osConnectionInformation; }
        }

        public ConnectionWindow()
        {
            Button guiB_Connect = new Button();
            Button guiB_Cancel = new Button();

            Text = "Connection";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(260, 110);
            guiTB_Host.Text = "localhost";
            guiTB_Host.SetBounds(10, 10, 160, 20);
            guiTB_Port.Text = "5000";
            guiTB_Port.SetBounds(180, 10, 70, 20);
            guiL_Error.SetBounds(10, 40, 240, 30);
            guiB_Connect.Text = "Connect";
            guiB_Connect.SetBounds(10, 75, 115, 25);
            guiB_Connect.Click += new EventHandler(guiB_Connect_Click);
            guiB_Cancel.Text = "Cancel";
            guiB_Cancel.SetBounds(135, 75, 115, 25);
            guiB_Cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = guiB_Connect;
            CancelButton = guiB_Cancel;
            Controls.AddRange(new Control[] { guiTB_Host, guiTB_Port, guiL_Error, guiB_Connect, guiB_Cancel });
        }

        /// <summary>
        /// Opens a link to host and port; a failure leaves the link as it was.
        /// </summary>
        private void connect(String p_osHost, String p_osPort)
        {
            ORB_Communication oCommunication;

            try
            {
                oCommunication = new ORB_CommunicationSync(p_osHost, Int32.Parse(p_osPort));
            }
            catch (Exception e)
            {
                throw new Exception("Unable to connect to " + p_osHost + ":" + p_osPort + ": " + e.Message, e);
            }
            if (a_oCommunication != null)
                a_oCommunication.close();
            a_oCommunication = oCommunication;
            a_osConnectionInformation = "TCP " + p_osHost + ":" + p_osPort;
        }

        private void guiB_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                connect(guiTB_Host.Text, guiTB_Port.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                guiL_Error.Text = exception.Message;
            }
        }

        /// <summary>
        /// p_asArgs[0] is the program's path, p_asArgs[1] is HOST:PORT.
        /// </summary>
        public void createCommandLineConnection(String[] p_asArgs)
        {
            String[] asHostPort = p_asArgs[1].Split(':');

            if (asHostPort.Length != 2)
                throw new Exception("Expected HOST:PORT, got " + p_asArgs[1] + ".");
            connect(asHostPort[0], asHostPort[1]);
        }
    }
}
