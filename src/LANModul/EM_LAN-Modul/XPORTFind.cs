using System;
using System.Windows.Forms;

namespace LAN_Modul
{
    /// <summary>
    /// Prüft die Eingabe einer IP-Adresse des LAN-Moduls (XPort)
    /// </summary>
    public class XPORTFind
    {
        // gibt die IP-Adresse zurück, bei ungültiger Eingabe "NOIP" (mit Meldung)
        public string CheckIPEingabe(string eingabe)
        {
            string ip = eingabe.Trim();
            string[] teile = ip.Split('.');
            bool gueltig = (teile.Length == 4);

            foreach (string teil in teile)
            {
                int wert;
                if (teil.Length == 0 || teil.Length > 3 || !Int32.TryParse(teil, System.Globalization.NumberStyles.None, null, out wert) || wert > 255)
                    gueltig = false;
            }

            if (gueltig) return ip;

            ErrTexte et = new ErrTexte();
            MessageBox.Show(et.GetErrtext(33), et.GetErrtext(13), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return "NOIP";
        }
    }
}
