/*
 * Searches for the LAN module at the stored address and lists it in the control. A 200 ms timer
 * waits until the control is visible, an address is stored and no search has started; it then
 * shows the search panel and runs a background thread that opens the connection on PORT and reads
 * the module's name. The result goes back to the UI thread via BeginInvoke and is dropped if
 * suchNr has changed meanwhile. A click on an entry either switches the main form to LAN mode or
 * selects a clock once FillUhrenListe has replaced the entries. DoRestart and the IP-address
 * button end the thread, close the connection and clear gestartet, so the still-running timer
 * starts a fresh search.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using CustomStorage;

namespace LAN_Modul
{
    /// <summary>
    /// Sucht das LAN-Modul unter der gespeicherten Adresse und listet das Modul, danach die Uhren an seinem Bus
    /// </summary>
    public partial class UCFindXP1 : UserControl
    {
        public const short PORT = 10001;

        private string ipAdresse;
        private string ipName;
        private bool xpWahl = true;

        private Thread suchThread;
        private int suchNr;             // verwirft Ergebnisse einer abgebrochenen Suche
        /// <summary>
        /// Set by the timer when a search starts and cleared only by DoRestart; it keeps the timer
        /// from starting a second search.
        /// </summary>
        private bool gestartet;
        /// <summary>
        /// Environment.TickCount of the last progress-bar step, so the bar moves at most once every
        /// 100 ms.
        /// </summary>
        private int letzterTick;
        private ErrTexte et = new ErrTexte();

        // Timer, der die Suche startet, sobald das Control sichtbar und eine Adresse gespeichert ist
        private System.Windows.Forms.Timer timerStart = new System.Windows.Forms.Timer();

        public string GetSetIpAdresse
        {
            get { return ipAdresse; }
            set { ipAdresse = value; }
        }

        public string GetSetIpName
        {
            get { return ipName; }
            set { ipName = value; }
        }

        // true: die Liste zeigt das LAN-Modul, false: die Uhren
        public bool XPWahl
        {
            get { return xpWahl; }
            set { xpWahl = value; }
        }

        public UCFindXP1()
        {
            InitializeComponent();

            // The timer runs for the control's whole lifetime; only the Disposed handler stops it.
            timerStart.Interval = 200;
            timerStart.Tick += new EventHandler(timerStart_Tick);
            timerStart.Start();

            this.Disposed += new EventHandler(UCFindXP1_Disposed);
            // This is a static event, so it holds a reference to the control; the Disposed handler
            // removes it again.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        private void timerStart_Tick(object sender, EventArgs e)
        {
            if (gestartet || !Visible || UCSuche.GespeicherteAdresse() == null) return;

            gestartet = true;
            // A new search always begins in module mode, so a click on its single entry is handled
            // as choosing the LAN module.
            xpWahl = true;
            ml_UpdateControls();
            foreach (Control c in Parent.Controls)
            {
                if (c is UCSuche) ((UCSuche)c).ZeigeAdresse();
            }
            SwitchPSuch(true);

            // Address and search number are captured before the thread starts; if TerminateThread
            // later raises suchNr, the callback can tell that its result belongs to an old search.
            string adresse = UCSuche.GespeicherteAdresse();
            int nr = suchNr;
            suchThread = new Thread(delegate() { Suchen(adresse, nr); });
            suchThread.IsBackground = true;
            suchThread.Start();
        }

        // Suchthread: mit dem Modul verbinden und seinen Namen lesen
        private void Suchen(string adresse, int nr)
        {
            // Runs on the background thread, so a slow connection attempt does not block the UI.
            Form1.eth.OpenNet(adresse, PORT);
            bool erreicht = (EtherNet.connected == 1);
            string name = erreicht ? new Verkehr().ReadModulName() : "";

            // List and message box may only be touched on the UI thread.
            BeginInvoke(new MethodInvoker(delegate()
            {
                if (nr != suchNr) return;
                SwitchPSuch(false);
                if (!erreicht)
                {
                    MessageBox.Show(String.Format(et.GetErrtext((int)ERRORMESSAGES.CANTREACH), adresse), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                ipName = name;
                lbListe.Items.Add(BuildIPString(MultiLang.ml.ml_string(300, "LAN-Modul"), adresse, name, true));
            }));
        }

        private void lbListe_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the click hits no entry.
            if (lbListe.SelectedIndex < 0) return;

            if (xpWahl)
            {
                ipAdresse = UCSuche.GespeicherteAdresse();
                Program.myForm.ShowLANVersion();
                Program.myForm.SwitchUhr2LANMode();
            }
            else
            {
                // The index is the position in the array given to FillUhrenListe.
                Program.myForm.SelectedUhr2LANMode(lbListe.SelectedIndex);
            }
        }

        private void bIPAddr_Click(object sender, EventArgs e)
        {
            string adresse = UCSuche.GespeicherteAdresse();
            // The thread is ended, or given up after 3 s, before the connection it uses is closed.
            TerminateThread();
            Form1.eth.CloseNet();

            using (FIPAddr f = new FIPAddr(adresse))
            {
                f.MyIPAddr = adresse;
                f.MyIPPort = PORT;
                f.ShowDialog(this);
            }

            // Clearing gestartet lets the next timer tick search again with whatever address
            // UCSuche.GespeicherteAdresse then returns.
            DoRestart();
        }

        /// <summary>
        /// For example ("Uhr", "1234", "X", false) gives "Uhr   SN 1234   X"; with true the "SN "
        /// is left out.
        /// </summary>
        public string BuildIPString(string typ, string snr, string name, bool xpWahl)
        {
            if (xpWahl)
                return String.Format("{0}   {1}   {2}", typ, snr, name);
            return String.Format("{0}   SN {1}   {2}", typ, snr, name);
        }

        /// <summary>
        /// Only the first anzahl entries are taken; an anzahl larger than the array throws.
        /// </summary>
        public void FillUhrenListe(string[] liste, int anzahl)
        {
            lbListe.Items.Clear();
            for (int i = 0; i < anzahl; i++)
            {
                lbListe.Items.Add(liste[i]);
            }
            SwitchPSuch(false);
            ml_UpdateControls();
        }

        public void SwitchPSuch(bool on)
        {
            pbSuch.Value = 0;
            pSuch.Visible = on;
            lbListe.Enabled = !on;
            bIPAddr.Enabled = !on;
            // Forces an immediate repaint, since the UI thread may stay busy in a wait loop right
            // after this call.
            if (on) pSuch.Refresh();
        }

        // wird von Verkehr.WriteandReadBUSBuffer in der Warteschleife aufgerufen
        public void UpdateProgressbar(bool clr)
        {
            // Calls from other threads are ignored rather than marshalled.
            if (InvokeRequired) return;
            if (clr && !pSuch.Visible)
            {
                Program.myForm.RefreshTimerCnt = 0;     // kein Monitorabruf während der Suche
                SwitchPSuch(true);
            }
            if (Environment.TickCount - letzterTick < 100) return;
            letzterTick = Environment.TickCount;

            // The value cycles 0 to Maximum (50) and wraps: 50 becomes 51 % 51 = 0.
            pbSuch.Value = (pbSuch.Value + 1) % (pbSuch.Maximum + 1);
            // Lets the panel repaint while the caller's wait loop holds the UI thread.
            Application.DoEvents();
        }

        public void TerminateThread()
        {
            // Raised before the join, so a thread that ends later still has its result discarded;
            // Join only waits and does not stop the thread.
            suchNr++;
            if (suchThread != null && suchThread.IsAlive)
                suchThread.Join(3000);
        }

        // Verbindung schliessen und die Suche neu starten
        public void DoRestart()
        {
            TerminateThread();
            Form1.eth.CloseNet();
            lbListe.Items.Clear();
            Program.myForm.RefreshTimerCnt = 0;
            Program.myForm.TabControl1.Visible = false;
            Visible = true;
            BringToFront();
            gestartet = false;
        }

        public void UCFindXP1_Disposed(object sender, EventArgs e)
        {
            timerStart.Stop();
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        protected virtual void ml_UpdateControls()
        {
            lListe.Text = xpWahl ? MultiLang.ml.ml_string(301, "LAN-Modul auswählen:") : MultiLang.ml.ml_string(302, "Uhr auswählen:");
            lSuch.Text = MultiLang.ml.ml_string(303, "Suche läuft ...");
            bIPAddr.Text = MultiLang.ml.ml_string(304, "IP-Adresse des Moduls ändern");
        }
    }
}
