/*
 * Dialog that shows the device's current unique id and writes a new one, gated by an authorisation
 * string. The new id is read as hex when it contains an x, otherwise as decimal, cut to 24 bits
 * and assigned to the flash control; confirmed OK or Enter in the password box triggers it, and
 * results go to the event monitor.
 */
using System;
using Selrelix.FlashLoader.Control.FlashControl;
using Selrelix.Util.EventMonitor;
using System.Windows.Forms;
using Selrelix.Util.Conversion;

namespace Selrelix.FlashLoader.View
{
    public partial class UniqueIdForm : Form
    {
        public UniqueIdForm(IEventMonitor p_oEventMonitor, FlashControl p_oFlashControl)
        {
            InitializeComponent();
            a_oEventMonitor = p_oEventMonitor;
            a_oFlashControl = p_oFlashControl;
        }

        FlashControl a_oFlashControl = null;

        IEventMonitor a_oEventMonitor = null;

        private void updateDisplay()
        {
            guiTB_NewUniqueID.Text = string.Empty;
            guiTB_Autorisation.Text = string.Empty;
            guiTB_ActualUniqueID.Text = a_oFlashControl.UniqueId.ToString();
            // Focus starts on the new-id box; Enter there moves on to the password box.
            guiTB_NewUniqueID.Focus();
        }

        private void programmUID()
        {
            try
            {
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Program device ID...");

                a_oFlashControl.Autorisation = guiTB_Autorisation.Text;

                int iNewUID;
                // E.g. "0x1A2B" gives 6699; hexStringToInt strips only "0X", so "x12" fails to
                // parse and is reported by the catch.
                if (guiTB_NewUniqueID.Text.ToLower().Contains("x"))
                {
                    iNewUID = (int)NumberConversion.hexStringToInt(guiTB_NewUniqueID.Text);
                }
                else
                {
                    // Decimal; negative values parse and are then masked below.
                    iNewUID = int.Parse(guiTB_NewUniqueID.Text);
                }

                // Keeps the low 24 bits: 0x12345678 becomes 0x345678, and -1 becomes 16777215.
                a_oFlashControl.UniqueId = iNewUID & 0x00FFFFFF;
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Done!");
            }
            catch (Exception oException)
            {
                // Any parse or setter failure is logged as a fixed message followed by the
                // exception text.
                a_oEventMonitor.setEvent(EventType.ERROR, "Device ID not programed!");
                a_oEventMonitor.setEvent(EventType.ERROR, oException.Message);
            }
        }

        private void guiB_OK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to program the Device ID?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                programmUID();
            }
            Close();
        }

        private void UniqueIdForm_Shown(object sender, EventArgs e)
        {
            updateDisplay();
        }

        private void guiTB_NewUniqueID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                guiTB_Autorisation.Focus();
            }
        }

        private void guiTB_Autorisation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                programmUID();
                Close();
            }
        }
    }
}
