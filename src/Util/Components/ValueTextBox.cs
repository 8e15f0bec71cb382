using System;
using System.Windows.Forms;

namespace Selrelix.Util.Components
{
    /// <summary>
    /// Stellt eine Textbox zur Verfügung, welche numerische Werte darstellt.
    /// Die erlaubten Formate sind 0,00; 0,0; 0 sowohl im negativen als
    /// auch im positiven Bereich. 
    /// </summary>
    public class ValueTextBox : TextBox
    {
        /// <summary>
        /// Konstruktor initialisiert die Textbox-Komponente
        /// </summary>
        public ValueTextBox()
        {
            // Starts with a parseable value so Value does not throw on an untouched box.
            Text = "0";
        }

        #region --- Felder ---
        /// <summary>
        /// enthält das Zahlenformat
        /// </summary>
        protected string a_osFormatString = "0.0";

        /// <summary>
        /// Zeigt an ob der Inhalt eine Textbox verändert wurde.
        /// </summary>
        protected bool a_bContentChanged = false;
        #endregion

        #region --- Methoden ---
        /// <summary>
        /// Überschriebene Methode, welche aufgerufen wird wenn
        /// der Textinhalt der ValueTextBox verändert wird.
        /// Es erfolgt eine Prüfung ob das Ereignis aufgrund 
        /// einer Benutzereingabe entstanden ist.
        /// </summary>
        /// <param name="e">enthält Ereignisinformationen</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Only text changes made while the box has focus count as user edits; programmatic
            // Text assignments are not forwarded to TextChanged handlers.
            if (Focused)
            {
                a_bContentChanged = true;
                base.OnTextChanged(e);
            }
        }

        /// <summary>
        /// Überschriebene Methode, welche auf das Validated-Ereignis
        /// der TextBox reagiert. Bei einer Veränderung wird die Methode
        /// Validated der Basisklasse aufgerufen.
        /// </summary>
        /// <param name="e">enthält Ereignisinformationen</param>
        protected override void OnValidated(EventArgs e)
        {
            // Validated is raised only after a user edit, and the flag is reset so the next
            // validation needs a new edit.
            if (a_bContentChanged)
            {
                base.OnValidated(e);
                a_bContentChanged = false;
            }
        }

        /// <summary>
        /// Überschriebene Methode; TabStopp wird simuliert
        /// </summary>
        /// <param name="p_oMessage">Merkmalinformationen</param>
        /// <param name="p_oKeys">Tastaturereignis</param>
        /// <returns>Ereignisverarbeitung</returns>
        protected override bool ProcessCmdKey(ref Message p_oMessage, Keys p_oKeys)
        {
            // 256 is WM_KEYDOWN; Return is turned into a Tab so the focus moves to the next
            // control, and the key is consumed.
            if ((p_oMessage.Msg == 256) && (p_oKeys == Keys.Return))
            {
                SendKeys.Send("\t");
                return true;
            }
            else 
            {
                return base.ProcessCmdKey(ref p_oMessage, p_oKeys);
            }
        }
        #endregion

        #region --- Properties ---
        /// <summary>
        /// Setzt das Zahlenformat für die Darstellung
        /// </summary>
        public string Format
        {
            get
            {
                return a_osFormatString;
            }
            set
            {
                a_osFormatString = value;
            }
        }

        /// <summary>
        /// Gibt den Zahlenwert des Textboxwerts zurück.
        /// Im textualen Anteil wird der Zahlenwert entsprechend des
        /// gegebenen Formats formatiert.
        /// </summary>
        public float Value
        {
            get
            {
                // Parses with the current culture, which Program sets to en-US, so "." is the
                // decimal separator; non-numeric text throws.
                return float.Parse(Text);
            }
            set
            {
                // With the default "0.0" format, 3.14 is shown as "3.1".
                Text = value.ToString(a_osFormatString);
            }
        }
        #endregion
    }
}
