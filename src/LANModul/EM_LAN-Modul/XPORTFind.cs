using System;
using System.Windows.Forms;

namespace LAN_Modul
{
    /// <summary>
    /// Prüft die Eingabe einer IP-Adresse des LAN-Moduls (XPort)
    /// </summary>
    public class XPORTFind
    {
        // gibt die IP-Adresse dreistellig je Teil zurück ("192.168.020.051", so erwartet sie das Modul),
        // bei ungültiger Eingabe "NOIP" (mit Meldung)
        public string CheckIPEingabe(string eingabe)
        {
            string[] teile = eingabe.Trim().Split('.');
            int[] wert = new int[4];
            // Exactly four dot-separated parts.
            bool gueltig = (teile.Length == 4);

            for (int i = 0; gueltig && i < 4; i++)
            {
                // Each part needs one to three digits with a value from 0 to 255.
                // NumberStyles.None rejects signs and spaces, so "1.-2.3.4" and "1..2.3" both
                // fail.
                gueltig = teile[i].Length > 0 && teile[i].Length <= 3 && Int32.TryParse(teile[i], System.Globalization.NumberStyles.None, null, out wert[i]) && wert[i] <= 255;
            }

            if (gueltig) return String.Format("{0:000}.{1:000}.{2:000}.{3:000}", wert[0], wert[1], wert[2], wert[3]);

            ErrTexte et = new ErrTexte();
            MessageBox.Show(et.GetErrtext(33), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return "NOIP";
        }
    }
}
