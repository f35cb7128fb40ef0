/*
 * Asks for the LAN module's address and stores it. The text box starts with the address stored
 * under UCSuche.ADRESSE. On OK the input is trimmed and, if it starts with a digit, checked by
 * XPORTFind.CheckIPEingabe. If accepted, it is saved to ApplicationStorage and the dialog ends
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using CustomStorage;

namespace LAN_Modul
{
    /// <summary>
    /// Such-Art: fragt die Adresse des LAN-Moduls ab (IP-Adresse oder Name) und speichert sie
    /// </summary>
    public partial class FSuche : Form
    {
        public FSuche()
        {
            InitializeComponent();

            tBxAdresse.Text = UCSuche.GespeicherteAdresse() ?? "";

            this.Disposed += new EventHandler(FSuche_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            ml_UpdateControls();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string adresse = tBxAdresse.Text.Trim();

            // beginnt die Eingabe mit einer Ziffer, ist es eine IP-Adresse, sonst ein Name (wie EtherNet.OpenNet)
            if ((adresse.Length == 0 || Char.IsDigit(adresse[0])) && new XPORTFind().CheckIPEingabe(adresse).Equals("NOIP")) return;

            ApplicationStorage appStore = new ApplicationStorage();
            appStore[UCSuche.ADRESSE] = adresse;
            appStore.Save();
            // When the form is shown with ShowDialog, setting DialogResult closes it, so the
            // caller sees OK only after the save.
            DialogResult = DialogResult.OK;
        }

        public void FSuche_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        protected virtual void ml_UpdateControls()
        {
            this.Text = MultiLang.ml.ml_string(264, "Such-Art");
            lAdresse.Text = MultiLang.ml.ml_string(306, "Adresse des LAN-Moduls (IP-Adresse oder Name):");
            bOK.Text = MultiLang.ml.ml_string(13, "OK");
            bAbbruch.Text = MultiLang.ml.ml_string(14, "ABBRUCH");
        }
    }
}
