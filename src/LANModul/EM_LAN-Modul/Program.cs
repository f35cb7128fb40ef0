using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace LAN_Modul
{
    /// <summary>
    /// Creates the main form first, because the saved language is read from it. It then sets the
    /// thread's UI and formatting culture and broadcasts the change so subscribed controls relabel,
    /// and finally runs the message loop.
    /// </summary>
    static class Program
    {
        public static Form1 myForm;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            myForm = new Form1();

            // gespeicherte Sprache einstellen
            string lang = myForm.GetSprache();
            // CultureInfo throws on an unknown name, so GetSprache has to return a valid culture
            // name such as "de-DE".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
            MLRuntime.MLRuntime.BroadcastLanguageChanged();

            Application.Run(myForm);
        }
    }
}
