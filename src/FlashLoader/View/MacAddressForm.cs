/*
 * Dialog that shows the device's MAC address and writes a new one, gated by an authorisation
 * string. When shown, the current six bytes are read from the flash control and displayed as
 * colon-separated hex pairs; on confirmed OK, or on Enter in the password box with no prompt, the
 * text is parsed back into six bytes and assigned, with progress and errors sent to the event
 * monitor.
 */
using System;
using Selrelix.FlashLoader.Control.FlashControl;
using Selrelix.Util.EventMonitor;
using System.Windows.Forms;

namespace Selrelix.FlashLoader.View
{
    public partial class MacAddressForm : Form
    {
        public MacAddressForm(IEventMonitor p_oEventMonitor, FlashControl p_oFlashControl)
        {
            InitializeComponent();
            a_oEventMonitor = p_oEventMonitor;
            a_oFlashControl = p_oFlashControl;
        }

        FlashControl a_oFlashControl = null;

        IEventMonitor a_oEventMonitor = null;

        private void updateDisplay()
        {
            String osMacAddress = "";

            byte[] abtAddress = a_oFlashControl.MacAddress;

            // E.g. bytes 00 1A 2B 3C 4D 5E give "00:1A:2B:3C:4D:5E", the shape the
            // AA:AA:AA:AA:AA:AA mask expects; an array of fewer than six bytes throws here.
            osMacAddress += abtAddress[0].ToString("X2") + ":";
            osMacAddress += abtAddress[1].ToString("X2") + ":";
            osMacAddress += abtAddress[2].ToString("X2") + ":";
            osMacAddress += abtAddress[3].ToString("X2") + ":";
            osMacAddress += abtAddress[4].ToString("X2") + ":";
            osMacAddress += abtAddress[5].ToString("X2");

            guiTB_Autorisation.Text = string.Empty;
            guiMTB_MacAddress.Text = osMacAddress;
            // Selecting all lets the user type over the whole address at once.
            guiMTB_MacAddress.Focus();
            guiMTB_MacAddress.SelectAll();
        }

        private void programmMacAddress()
        {
            string[] asMacAddressBytes;
            byte[] abtMacAddress = new byte[6];

            try
            {
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Program MAC address...");
                // Set before the address so it is in place when the MacAddress setter runs.
                a_oFlashControl.Autorisation = guiTB_Autorisation.Text;
                asMacAddressBytes = guiMTB_MacAddress.Text.Split(':');
                for (int i = 0; i < 6; i++)
                {
                    // Each pair is read as hex, e.g. "1A" gives 26; too few parts or non-hex text
                    // throw, are caught below, and the address is then not assigned.
                    abtMacAddress[i] = byte.Parse(asMacAddressBytes[i], System.Globalization.NumberStyles.HexNumber);
                }
                a_oFlashControl.MacAddress = abtMacAddress;
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Done!");
            }
            catch (Exception oException)
            {
                a_oEventMonitor.setEvent(EventType.ERROR, "MAC address not programed!");
                a_oEventMonitor.setEvent(EventType.ERROR, oException.Message);
            }
        }

        private void guiB_OK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to program the MAC address?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                programmMacAddress();
            }
            // Closes whether or not the user confirmed.
            Close();
        }

        private void MacAddressForm_Shown(object sender, EventArgs e)
        {
            updateDisplay();
        }

        private void guiMTB_MacAddress_KeyPress(object sender, KeyPressEventArgs e)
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
                programmMacAddress();
                Close();
            }
        }
    }
}
