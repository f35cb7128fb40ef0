/*
 * Displays the stored module address and owns its storage key. The static GespeicherteAdresse is
 * shared with FSuche, which prefills its text box from it and saves under the same key. GetRestart
 * uses it too, reporting true while no address is stored.
 */
using System;
using System.Windows.Forms;
using CustomStorage;

namespace LAN_Modul
{
    /// <summary>
    /// Zeigt, wie das LAN-Modul gesucht wird (die gespeicherte Adresse)
    /// </summary>
    public partial class UCSuche : UserControl
    {
        // Schlüssel der Moduladresse im ApplicationStorage
        public const string ADRESSE = "LANModulAdresse";

        public UCSuche()
        {
            InitializeComponent();

            this.Disposed += new EventHandler(UCSuche_Disposed);
            // The constructor does not call ml_UpdateControls itself, so lSuche is relabelled only
            // when LanguageChanged fires.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            ZeigeAdresse();
        }

        public static string GespeicherteAdresse()
        {
            ApplicationStorage appStore = new ApplicationStorage();
            // A null entry is returned as null, not as an empty string, so callers can tell "never
            // set" apart. In that case ZeigeAdresse shows "-" and GetRestart returns true.
            return appStore[ADRESSE] == null ? null : appStore[ADRESSE].ToString();
        }

        // true, solange keine Adresse gespeichert ist: dann wird beim Start gefragt
        public bool GetRestart()
        {
            return GespeicherteAdresse() == null;
        }

        /// <summary>
        /// The label is not refreshed by itself, so this has to be called again after FSuche stores
        /// a new address.
        /// </summary>
        public void ZeigeAdresse()
        {
            lAdresse.Text = GespeicherteAdresse() ?? "-";
        }

        public void UCSuche_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        protected virtual void ml_UpdateControls()
        {
            lSuche.Text = MultiLang.ml.ml_string(305, "LAN-Modul unter Adresse:");
        }
    }
}
