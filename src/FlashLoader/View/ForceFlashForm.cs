/*
 * Dialog that keeps asking the flash control to force a device into flash mode until a flash
 * connection is reported or the user cancels. The retry loop runs on the UI thread inside the
 * Activated handler and pumps messages between tries, so Cancel can clear the flag the loop reads;
 * afterwards the form closes itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selrelix.FlashLoader.Control.FlashControl;
using Selrelix.Util.EventMonitor;
using System.Threading;
using System.Reflection;

namespace Selrelix.FlashLoader.View
{
    public partial class ForceFlashForm : Form
    {
        public ForceFlashForm(IEventMonitor p_oEventMonitor, FlashControl p_oFlashControl, uint p_uiAddress)
        {
            InitializeComponent();
            a_oEventMonitor = p_oEventMonitor;
            a_oFlashControl = p_oFlashControl;
            a_uiRemoteAddress = p_uiAddress;
        }


        uint a_uiRemoteAddress;

        FlashControl a_oFlashControl = null;

        IEventMonitor a_oEventMonitor = null;

        bool a_bConnectionTry = true;

        private void ForceFlashForm_Load(object sender, EventArgs e)
        {
            Assembly oAssembly = Assembly.GetExecutingAssembly();
            guiPB_ProgressPicture.Image = Image.FromStream(oAssembly.GetManifestResourceStream("Selrelix.images.SearchFlashProgress.gif"));
        }

        private void guiB_Cancel_Click(object sender, EventArgs e)
        {
            a_bConnectionTry = false;
        }

        private void ForceFlashForm_Activated(object sender, System.EventArgs e)
        {
            do
            {
                try
                {
                    // A failed try throws; the exception is swallowed so the loop simply retries
                    // after a 50 ms pause.
                    a_oFlashControl.forceFlashMode(a_uiRemoteAddress, 500);
                }
                catch (Exception)
                {
                }
                Thread.Sleep(50);
                Application.DoEvents();
            } while ((a_oFlashControl.Mode != FlashControlMode.FlashConnection) && a_bConnectionTry);

            // Closing does not say whether it connected or was cancelled; the flash control's Mode
            // tells the two apart.
            Close();
        }
    }
}
