/*
 * Starts the flash-loader main window as a Windows Forms application, with the culture fixed to
 * en-US so number formatting ignores the machine's regional settings.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Selrelix.FlashLoader.View;

namespace Selrelix.FlashLoader
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.CurrentCulture = new CultureInfo("en-US", false);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FlashLoaderMain());
        }
    }
}
