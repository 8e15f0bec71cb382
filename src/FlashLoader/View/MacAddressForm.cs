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

        /// <summary>
        /// Shows the device's current six-byte address as colon-separated hex, e.g.
        /// 00:1A:2B:3C:4D:5E, and clears the password.
        /// </summary>
        private void updateDisplay()
        {
            String a_osMacAddress = "";
            byte[] a_abtAddress = new byte[6];

            BitConverter.GetBytes(a_abtAddress.Length).CopyTo(a_abtAddress, 0);

            // Indexes 0 to 5 below, so the returned array needs at least six bytes.
            a_abtAddress = a_oFlashControl.MacAddress;

            a_osMacAddress += a_abtAddress[0].ToString("X2") + ":";
            a_osMacAddress += a_abtAddress[1].ToString("X2") + ":";
            a_osMacAddress += a_abtAddress[2].ToString("X2") + ":";
            a_osMacAddress += a_abtAddress[3].ToString("X2") + ":";
            a_osMacAddress += a_abtAddress[4].ToString("X2") + ":";
            a_osMacAddress += a_abtAddress[5].ToString("X2");

            guiTB_Autorisation.Text = string.Empty;
            guiMTB_MacAddress.Text = a_osMacAddress;
            guiMTB_MacAddress.Focus();
            guiMTB_MacAddress.SelectAll();
        }

        /// <summary>
        /// The password is handed over before the address, then the masked text is split on ':' and
        /// each of the six parts is parsed as hex. Any parse or device error is logged, not
        /// rethrown.
        /// </summary>
        private void programmMacAddress()
        {
            string a_osMacAddess = "";
            string[] a_osMacAddessInHexString;
            byte[] a_abtMacAddessInHex = new byte[6];

            try
            {
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Program MAC address...");
                a_oFlashControl.Autorisation = guiTB_Autorisation.Text;
                a_osMacAddess = guiMTB_MacAddress.Text;
                a_osMacAddessInHexString = a_osMacAddess.Split(':');
                for (int i = 0; i < 6; i++)
                {
                    a_abtMacAddessInHex[i] = byte.Parse(a_osMacAddessInHexString[i], System.Globalization.NumberStyles.HexNumber);
                }
                a_oFlashControl.MacAddress = a_abtMacAddessInHex;
                a_oEventMonitor.setEvent(EventType.MESSAGE, "Done!");
            }
            catch (Exception a_oException)
            {
                a_oEventMonitor.setEvent(EventType.ERROR, "MAC address not programed!");
                a_oEventMonitor.setEvent(EventType.ERROR, a_oException.Message);
            }
        }

        /// <summary>
        /// The dialog closes whether or not the user confirmed.
        /// </summary>
        private void guiB_OK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to program the MAC address?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                programmMacAddress();
            }
            Close();
        }

        private void MacAddressForm_Shown(object sender, EventArgs e)
        {
            updateDisplay();
        }

        private void guiMTB_MacAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                guiTB_Autorisation.Focus();
            }
        }

        /// <summary>
        /// Enter in the password box programs without the confirmation prompt, then closes.
        /// </summary>
        private void guiTB_Autorisation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                programmMacAddress();
                Close();
            }
        }
    }
}
