/*
 * Drives a clock through a LAN module. ucFindXP1 searches for modules and lists clocks;
 * SelectedUhr2LANMode switches the chosen clock into LAN mode and then reveals the monitor,
 * direct-command and data-transfer tabs. All device reads and writes go through the single Verkehr
 * object commu. A one-second tickTimer counts refreshTimerCnt down and, at zero, refreshes
 * whichever tab is selected before reloading from refreshTimerWert. The tab Selecting handler sets
 * the static mode, and CheckUebertragung keeps the data-transfer tab selected while uhrObelisk1
 * reports a running transfer. The chosen language is stored in ApplicationStorage, and MLRuntime's
 * LanguageChanged broadcast relabels every control through ml_UpdateControls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using CustomStorage;

using System.Resources;
using System.Globalization;
using MLRuntime;

namespace LAN_Modul
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// START until MakeTabVisible runs. After that, the tab Selecting handler switches among
        /// the other three values. The language handler refreshes the monitor only in MONITOR.
        /// </summary>
        public enum Mode { START, MONITOR, DIREKT, DATEN };
        /// <summary>
        /// Static and replaced by every Form1 constructor. iPSetzen opens and closes it, and
        /// SwitchUhr2LANMode closes it when no clock answers.
        /// </summary>
        public static EtherNet eth = null;

        private ChannelInfo[] chInfo = new ChannelInfo[9];
        // alle voreingestellten Intervallzeiten für den periodischen Abruf eines Uhrenmonitors in Sekunden
        private int[] refreshInterval = new int[] { 2, 5, 10, 60, 300, 600 }; 
        /// <summary>
        /// Parallel to refreshInterval and to the six refresh menu items. The constructor labels
        /// item i with entry i, and a click on item i loads refreshInterval[i], so all three must
        /// keep the same order.
        /// </summary>
        private string[] refreshIntervalStrings = new string[] { " 2 sec", " 5 sec", "10 sec",
                                                                 " 1 min", " 5 min", "10 min" };

        // Timer um alle Sekunde die aktuelle Zeit darzustellen
        // wichtig ! auch für den periodischen Aufruf für den Monitor 
        private System.Windows.Forms.Timer tickTimer = new System.Windows.Forms.Timer();

        // Timer um das Child-Window erst anzuzeigen, wenn dieses fertig erzeugt wurde
        private System.Windows.Forms.Timer timerTilCreated = new System.Windows.Forms.Timer();
        // Der momentane Bestriebsmode wird hier gemerkt 
        // ausschliesslich für die Reaktion im Fenster nach einem Error aus der Uebertragungsroutine 

        public static Mode mode = Mode.START;

        /// <summary>
        /// Filled by uhrSetzen2.HolKanalZustaende. In each entry, a value of 128 or more means the
        /// flag passed to SetChannelK is set, and the low seven bits go along as the value. For
        /// example, 131 gives true and 3.
        /// </summary>
        private int[] kanalZustaende = new int[8] ;

        /// <summary>
        /// The capacity of 20 bounds how many supported cultures AddLanguages2Menue can place,
        /// because it writes slot i for the i-th culture.
        /// </summary>
        private ToolStripMenuItem[] tSMI_language = new ToolStripMenuItem[20];

        /// <summary>
        /// This initializer runs before the constructor body. InitializeComponent then assigns the
        /// designer's instance, which is the one added to tabUhrMonitor.
        /// </summary>
        public UhrMonitor uhrMonitor1 = new UhrMonitor();
        /// <summary>
        /// Supplies the message-box texts, looked up by ERRORMESSAGES code.
        /// </summary>
        private ErrTexte et = new ErrTexte();

        #region Programminitalisierung


        private const int ANZHALSPRACHEN = 20;

        #region Data Fields

        /// <summary>
        /// Reload value of the countdown in seconds; it is one of the refreshInterval entries.
        /// </summary>
        private int refreshTimerWert;
        /// <summary>
        /// Seconds left until the next automatic refresh. While it is 0, tickTimer_Tick does not
        /// count down or refresh, which is how the data tab pauses polling.
        /// </summary>
        private int refreshTimerCnt;

        private string refreshTimerText;

        /// <summary>
        /// Decides whether 8 or 4 channels are read and shown. RefreshMonitor overwrites it with
        /// the device answer, so a value set from the DEBUG menu lasts only until the next refresh.
        /// </summary>
        private static bool haveEW4 ;

        /// <summary>
        /// Copied from ucFindXP1.GetSetIpAdresse and shown in the status bar.
        /// </summary>
        private string ipAddr;

        /// <summary>
        /// Device type of the selected clock from commu.GetGeraetTyp. It must be set before
        /// MakeTabVisible passes it to InitChannelDisplay.
        /// </summary>
        public static int geraeteNr ;

        #endregion

        #region external Data

        public static TcpClient tcpClient;        

        /// <summary>
        /// The one Verkehr instance that every read and write in this form goes through.
        /// </summary>
        Verkehr commu;

        /// <summary>
        /// Caches whether the eight channel names were already read. Reselecting the monitor tab,
        /// pressing refresh or reselecting a clock clears it, so the next RefreshMonitor reads the
        /// names again.
        /// </summary>
        bool habeKanalNamen;

        #endregion

        #region Properties
        public int RefreshTimerWert
        {
            get { return refreshTimerWert; }
            set { refreshTimerWert = value; }
        }

        public int RefreshTimerCnt
        {
            get { return refreshTimerCnt; }
            set { refreshTimerCnt = value; }
        }

        public static bool HaveEW4
        {
            get { return Form1.haveEW4; }
            set { Form1.haveEW4 = value; }
        }               

        public String IPAddr
        {
            get { return ipAddr; }
        }

        public static int GeraeteNr
        {
            get { return geraeteNr; }
        }

        public TabControl TabControl1
        {
            get { return tabControl1; }
        }

        #endregion
                
        /// <summary>
        /// Builds the designer controls first, because every later line here touches them.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            
            eth = new EtherNet();

            // Init der zentralen Uebertragungsklasse
            commu = new Verkehr();

            habeKanalNamen = false;
            
            tickTimer.Interval = 1000;
            tickTimer.Tick += new EventHandler(this.tickTimer_Tick);

            // Subscribed after InitializeComponent, so the designer's own SelectedIndex assignment
            // does not run this handler.
            tabControl1.Selecting += new TabControlCancelEventHandler(tabcotrol1_Selecting);
            tabControl1.SelectedIndex = 0;

            this.Disposed += new EventHandler(Form1_Disposed);

            int i;

            // Relies on the refresh menu holding exactly six items at indices 0 to 5.
            for (i = 0; i < 6; i++)
            {
                aktualisierungszeiToolStripMenuItem.DropDownItems[i].Text = refreshIntervalStrings[i];
            }

            // Starts at refreshInterval[3], 60 seconds, which matches tSMI_ref3 being checked in
            // the designer.
            refreshTimerCnt = refreshInterval[3];
            refreshTimerWert = RefreshTimerCnt;

            // Builds the language menu once here. ml_UpdateControls rebuilds it after every
            // language change broadcast.
            AddLanguages2Menue();
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        

        /// <summary>
        /// Runs once a clock is chosen. It prepares the channel displays for geraeteNr, shows the
        /// tabs and starts the one-second tick, then sets MONITOR so a language change refreshes
        /// the monitor.
        /// </summary>
        public void MakeTabVisible()
        {
            uhrMonitor1.InitChannelDisplay(geraeteNr);
            uhrSetzen2.InitChannels();
            ipAddr = ucFindXP1.GetSetIpAdresse;
            toolStripStatusLabel2.Text = ipAddr;

            tabControl1.Visible = true;
            pTypSn.Visible = true;
            bRefresh.Visible = true;

            tickTimer.Start();

            mode = Mode.MONITOR;
        }

        #endregion

        
#region Monitor Funktionen

        /// <summary>
        /// Reads the four extra-info strings with indices 0 to 3, hands each to the monitor, then
        /// shows them together.
        /// </summary>
        private void bZusatzInfo_Click(object sender, EventArgs e)
        {
            String valu;
            int nr;

            for (nr = 0; nr < 4; nr++)
            {
                valu = commu.ReadBUSZusInfo(nr);
                uhrMonitor1.SetZusatzInfo(nr, valu);
            }
            uhrMonitor1.ShowZusatzInfo();
        }

        /// <summary>
        /// Runs every second. With refreshTimerWert 5 and the counter at 5, the ticks go 4, 3, 2,
        /// 1, 0. At 0 the selected tab is refreshed and the counter goes back to 5, so one refresh
        /// happens every five ticks.
        /// </summary>
        private void tickTimer_Tick(object sender, EventArgs e)
        {

            if (refreshTimerCnt != 0)
            {
                refreshTimerCnt--;
                if (refreshTimerCnt == 0)
                {
                    Console.WriteLine("TimerTick");

                    // Only tab 0 (monitor) and tab 1 (direct commands) poll the device; the data
                    // tab is never refreshed from here.
                    if (tabControl1.SelectedIndex == 0) //monitor aktiv
                    {
                        RefreshMonitor();
                    }
                    else if (tabControl1.SelectedIndex == 1) // direkt aktiv
                    {
                        uhrSetzen2.ShowAktUhrzeit();
                        uhrSetzen2.ShowPIN();
                        uhrSetzen2.ShowAktKanalZustand();
                        uhrSetzen2.ShowAktSonderProgramm();
                    }
                    refreshTimerCnt = refreshTimerWert;
                }
            }
            // Updated on every tick, whether or not the countdown is running.
            uhrSetzen2.RefreshPCZeit();

            // Both countdown labels show the same text, which reads 0 while polling is paused.
            refreshTimerText = String.Format(MultiLang.ml.ml_string(167,"Aktualisierung in {0} Sekunden"),RefreshTimerCnt);
            lRfereshCounter_Monitor.Text = refreshTimerText;
            lRefreshCounter_direkt.Text = refreshTimerText;              
        }


        /// <summary>
        /// Branches on tabControl1.SelectedIndex. Indices 0 and 1 read from the device and restart
        /// the countdown; any other index stops it.
        /// </summary>
        private void tabcotrol1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if( tabControl1.SelectedIndex == 0 )
            {
                // While a transfer runs, CheckUebertragung has already forced tab 2. Returning
                // here leaves mode and the countdown unchanged.
                if (CheckUebertragung()) return;
                mode = Mode.MONITOR;                
                // Cleared so that this refresh reads the channel names again.
                habeKanalNamen = false;                
                RefreshMonitor();
                bRefresh.Visible = true;
                refreshTimerCnt = refreshTimerWert;

                uhrSetzen2.UpdatePCTime = false;
            }
            else if( tabControl1.SelectedIndex == 1 )
            {
                if (CheckUebertragung()) return;                
                refreshTimerCnt = refreshTimerWert;
                uhrSetzen2.InitChannels();
                uhrSetzen2.ShowAktKanalZustand();
                uhrSetzen2.ShowAktSonderProgramm();                
                uhrSetzen2.ShowAktUhrzeit();                

                uhrSetzen2.UpdatePCTime = true;

                mode = Mode.DIREKT;
            }
            else
            {                
                // A counter of 0 stops tickTimer_Tick from refreshing while the data tab is shown.
                refreshTimerCnt = 0;
                uhrSetzen2.UpdatePCTime = false;

                mode = Mode.DATEN;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            ucFindXP1.TerminateThread();
        }

        // das Ergebnis der Funktionen TimeBUS, Zusatzinfo,BetriebsZaehler
        // sind einfach nur ASCII-Strings, mit ASCII Hex-Zahlen
        // der Monitor erhält bis zu 32-Bit Zahlen, die von rechts nach links
        // geordnet sind - diese Umsetzung von Langstring in Int32 erfolgt hier

        public Int32 LongString2Int(string longstr)
        {
            Int32 longint;

            // Needs at least eight hex characters; fewer makes Substring throw, and non-hex text
            // makes Convert throw FormatException. For example, "78563412" gives 0x78 + (0x56 <<
            // 8) + (0x34 << 16) + (0x12 << 24) = 0x12345678. Because the shifts are unchecked
            // Int32 arithmetic, a last pair of 0x80 or more gives a negative result, so "000000FF"
            // yields -16777216.
            longint = Convert.ToInt32(longstr.Substring(0, 2), 16) + (Convert.ToInt32(longstr.Substring(2, 2), 16) << 8) + (Convert.ToInt32(longstr.Substring(4, 2), 16) << 16) + (Convert.ToInt32(longstr.Substring(6, 2), 16) << 24);
            return longint;
        }

        /// <summary>
        /// Manual refresh: it rereads the channel names and restarts the countdown, so the next
        /// automatic refresh comes a full interval later.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            habeKanalNamen = false;
            RefreshMonitor();
            refreshTimerCnt = refreshTimerWert;
        }

        #endregion

        #region SpracheHandling

        /// <summary>
        /// The position of each menu item is used as an index into SupportedCultures. This works
        /// because AddLanguages2Menue adds the items in that same order and names them by index.
        /// </summary>
        private void toolStrripMenueItemLangauge_Click(object sender, EventArgs e)
        {
            int langnbr = 0;
            ApplicationStorage appStorage = new ApplicationStorage();


            // Used when no item matches the sender, so the stored language or "de-DE" is applied
            // again.
            string lang = GetSprache();

            foreach (ToolStripMenuItem tsmi in spracheToolStripMenuItem.DropDownItems)
            {
                tsmi.Checked = false;

                if ((sender as ToolStripMenuItem).Name.Equals(tsmi.Name))
                {
                    tsmi.Checked = true;
                    lang = MultiLang.ml.SupportedCultures[langnbr].ToString();

                    appStorage["Language"] = lang;
                    appStorage.Save();
                }
                langnbr++;
            }


            // Both the UI culture and the formatting culture change, so texts and date formats
            // such as "f" in RefreshMonitor follow the choice.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);

            // Raises LanguageChanged, which runs ml_UpdateControls and rebuilds the language menu
            // after this loop has finished with it.
            MLRuntime.MLRuntime.BroadcastLanguageChanged();

            // Refreshed so that the monitor's date and values are reformatted in the new culture.
            if (mode == Mode.MONITOR)
            {
                RefreshMonitor();
                refreshTimerCnt = refreshTimerWert;
            }

        }
        #endregion

        #region Refreshfunktion
        /// <summary>
        /// Unchecks every item and checks only the sender. Clicking tSMI_ref4, for example, gives i
        /// = 4 and loads 300 seconds into both the reload value and the counter.
        /// </summary>
        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            int i = 0;
            foreach (ToolStripMenuItem tsmi in aktualisierungszeiToolStripMenuItem.DropDownItems)
            {
                tsmi.Checked = false;

                if ((sender as ToolStripMenuItem).Name.Equals(tsmi.Name))
                {
                    tsmi.Checked = true;
                    refreshTimerWert = refreshInterval[i];
                    refreshTimerCnt = refreshTimerWert;
                }
                i++;
            }
        }
        #endregion

        #region Hilfe
        /// <summary>
        /// Opened without a modal loop, so the main window stays usable.
        /// </summary>
        private void überToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 aboutBox = new AboutBox1();
            aboutBox.Show();
        }
        #endregion

        #region Toolstripmenue

        /// <summary>
        /// Hides the tabs, shows the search control and sends the LAN mode command again to list
        /// the clocks. The cached channel names are dropped for the next clock.
        /// </summary>
        private void tSMIAuswahlUhr_Click(object sender, EventArgs e)
        {
            if (CheckUebertragung()) return;
            tabControl1.Visible = false;
            ucFindXP1.Visible = true;
            pTypSn.Visible = false;

            SwitchUhr2LANMode();                                
            habeKanalNamen = false;

        }

        /// <summary>
        /// Stops the search thread before asking ucFindXP1 to restart.
        /// </summary>
        private void tSMIAuswahlModul_Click(object sender, EventArgs e)
        {
            if (CheckUebertragung()) return;
            ucFindXP1.TerminateThread();
            ucFindXP1.DoRestart();
            
        }

        /// <summary>
        /// Ends the search thread before the message loop exits.
        /// </summary>
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucFindXP1.TerminateThread();
            Application.Exit();
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click is raised, so Checked already holds the new
        /// state. When enabling, the flag is set before the channels are shown; when disabling, the
        /// channels are hidden first.
        /// </summary>
        private void eWVorhandenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (eWVorhandenToolStripMenuItem.Checked)
            {
                haveEW4 = true;
                uhrMonitor1.SetEW4da(true);
                uhrMonitor1.ShowEWChannels(true);
            }
            else
            {
                uhrMonitor1.ShowEWChannels(false);
                haveEW4 = false;
                uhrMonitor1.SetEW4da(false);
            }
        }

        private void iPSetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adresse des Moduls aus den Einstellungen (Vorgabe wie bisher)
            ApplicationStorage appStore = new ApplicationStorage();
            // Connects to the address stored under "IPSetzenAdresse", or to the built-in default
            // if none is stored, on UCFindXP1.PORT.
            eth.OpenNet(appStore["IPSetzenAdresse"] == null ? "192.168.20.51" : appStore["IPSetzenAdresse"].ToString(),UCFindXP1.PORT);

            // Writes a fixed address string to the module, then the connection is closed.
            commu.WriteModulIPAddr("192.168.20.55.08");

            eth.CloseNet();

        }

        /// <summary>
        /// Handles an abort the same way as the restart menu entry.
        /// </summary>
        private void fuw_Abbruch(object sender, EventArgs e)
        {
            tSMIAuswahlModul_Click(sender, e);
        }

        #endregion
        #region Monitor
        /// <summary>
        /// Runs on the UI thread and blocks it while each value is fetched in turn: PIN state,
        /// channel names (once), clock time, channel states, then the counters of each channel. Any
        /// empty answer skips its block and leaves the display as it was.
        /// </summary>
        public void RefreshMonitor()
        {
            string answ;
            int i;                               

            Byte[] dat;
            
            // Shows "Aktualisierung ..." and forces a repaint before the blocking reads begin.
            ShowRefreshPanel(true);

            this.Cursor = Cursors.WaitCursor;
            answ = commu.ReadBUSPIN();
            if ( !(answ.Equals("")) )
            {
                int pin1, pin2;
                
                pin1  = Convert.ToInt32(answ.Substring(0,2),16);
                pin2  = Convert.ToInt32(answ.Substring(2,2),16);

                // The third hex pair decides the PIN state: "01" is active and any other value is
                // inactive.
                if (answ.Substring(4, 2).Equals("01"))
                {
                    uhrMonitor1.SetPINaktive(true);
                }
                else
                {                    
                    uhrMonitor1.SetPINaktive(false);
                }
            }

            if (! habeKanalNamen ) 
            {
                for (i = 0; i < 8; i++)
                {
                    answ = commu.ReadBUSKanalNamen(i);
                    if (!(answ.Equals("")))
                    {
                        // The first hex pair of the answer is skipped. Pairs 1 to 13 cover
                        // characters 2 to 27, so a shorter non-empty answer makes Substring throw.
                        dat = new Byte[13]; // immer genau soviel Bytes vom Kanalnamen abrufen

                        for (int j = 0; j < 13; j++)
                        {
                            dat[j] = Convert.ToByte(answ.Substring((j + 1) * 2, 2), 16);
                        }
                        ASCIIEncoding ae = new ASCIIEncoding();
                        // Channel numbers shown on the monitor start at 1, while the read index
                        // starts at 0.
                        uhrMonitor1.SetChannelName(i + 1, ae.GetString(dat));
                    }
                }
                habeKanalNamen = true;                
            } 

            answ = commu.ReadBUSTime();
            if (!(answ.Equals("")))
            {
                // The answer holds six hex pairs: day, month, two-digit year (2000 is added),
                // hour, minute and second. Values outside DateTime's ranges throw
                // ArgumentOutOfRangeException, and this method does not catch it.
                DateTime datet = new DateTime(((Convert.ToInt32(answ.Substring(4, 2), 16)+2000)), 
                                               Convert.ToInt32(answ.Substring(2, 2), 16),
                                               Convert.ToInt32(answ.Substring(0, 2), 16), 
                                               Convert.ToInt32(answ.Substring(6, 2), 16),
                                               Convert.ToInt32(answ.Substring(8, 2), 16), 
                                               Convert.ToInt32(answ.Substring(10, 2), 16));
                                                                    
                // "f" is the full date with short time in the current culture.
                uhrMonitor1.SetDateTime(datet.ToString("f"));
            }

            // Fills kanalZustaende by reference and returns whether EW4 is present. The result
            // replaces any value set from the DEBUG menu.
            haveEW4 = uhrSetzen2.HolKanalZustaende(ref kanalZustaende);

            // Eight channels when EW4 is present, otherwise four. The counters are read before the
            // EW channels are shown or hidden.
            for (i = 0; i < (haveEW4 ? 8 : 4); i++)
            {
                HolundSetBetriebszeiten(i);
            }
            if (haveEW4)
            {
                uhrMonitor1.SetEW4da(true);
                uhrMonitor1.ShowEWChannels(true);
            }
            else
            {
                uhrMonitor1.ShowEWChannels(false);
                uhrMonitor1.SetEW4da(false);
            }

            for (i = 0; i < (haveEW4 ? 8 : 4); i++)
            {
                // Channel numbers 1 to 8 take the flag from the high bit and the value from the
                // low seven bits, as described at kanalZustaende.
                uhrMonitor1.SetChannelK(i + 1,(kanalZustaende[i] >= 128), kanalZustaende[i] & 0x7F) ;
            }

            this.Cursor = Cursors.Default;
            ShowRefreshPanel(false);
        }
        #endregion

        #region FindUhr

        /// <summary>
        /// Sends the LAN mode command, which returns the number of clocks found, and fills the
        /// search list with one line per clock. Each line holds the type, the serial number and a
        /// user name stored in ApplicationStorage under that serial number.
        /// </summary>
        public void SwitchUhr2LANMode()
        {            
            ApplicationStorage appStore = new ApplicationStorage();

            ipAddr = ucFindXP1.GetSetIpAdresse;
            toolStripStatusLabel2.Text = ipAddr;            
            
            int numberOfUhren = commu.SendLANModeCommand();

            // With no clocks found, the search is stopped, an error is shown and the network
            // connection is closed.
            if (numberOfUhren == 0)
            {
                ucFindXP1.SwitchPSuch(false);
                System.Windows.Forms.MessageBox.Show(et.GetErrtext((int)ERRORMESSAGES.SENDERROR),et.GetErrtext((int)ERRORMESSAGES.ERROR),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
                eth.CloseNet();
            }            
            else
            {                
                // Set before the loop so every BuildIPString call gets false.
                ucFindXP1.XPWahl = false;

                // The "search clocks again" entry and its separator are shown only when more than
                // one clock answered.
                if (numberOfUhren > 1)
                {
                    tSMIAuswahlUhr.Visible = true;
                    tSMIAuswahlUhr.Text = MultiLang.ml.ml_string(25,"Uhr(en) neu suchen");
                    toolStripMenuItem2.Visible = true;
                }
                else
                {
                    tSMIAuswahlUhr.Visible = false;
                }

                // Has room for 16 entries, while the loop runs to commu.GetAnzahlUhren().
                string[] strData = new string[16];

                for (int i = 0; i < commu.GetAnzahlUhren(); i++)
                {
                    
                    // The serial number is padded to nine digits, so 12345 becomes "000012345".
                    // That string is the storage key for the user-assigned name, which defaults to
                    // five spaces.
                    string snr = (commu.GetGeraetSerinum(i).ToString("000000000"));
                    string name = "     ";
                    if (appStore.CheckFile())
                    {
                        if (appStore[snr] != null)
                        {
                            name = appStore[snr].ToString();
                        }
                    }
                    strData[i] = ucFindXP1.BuildIPString(commu.GetTypName(i), snr, name,ucFindXP1.XPWahl);
                }
                ucFindXP1.FillUhrenListe(strData,numberOfUhren);                
            }
            
        }

        /// <summary>
        /// Reads the counter block of channel knbr, which starts at 0, and writes it to
        /// uhrMonitor1.chInfo[knbr + 1]. Nothing changes if the answer is empty.
        /// </summary>
        public void HolundSetBetriebszeiten(int knbr)
        {
            DateTime servdat;
            string answ = commu.ReadBUSBetriebsZaehler(knbr);
            if (!(answ.Equals("")))
            {
                // der Zahlenblock wird dargestellt, wie vom Modul geliefert, d.h. Zahl von rechts nach links
                int kschalt0 = Convert.ToInt32(answ.Substring(0, 2)) + 1; // Kanal beginnt hier ab 0 bei Datenabruf, muss aber ab 1 angezeigt werden!
                // Characters 2 to 9 hold the operating time in tenths of an hour, four bytes with
                // the low byte first. "E8030000" gives 1000, shown as 100.0.
                double kBetrzeit = LongString2Int(answ.Substring(2, 8)) / 10.0;
                // Characters 10 to 17 hold the service time in the same tenths format, and
                // characters 18 to 25 hold the switch count as a plain number.
                double kServzeit = LongString2Int(answ.Substring(10, 8)) / 10.0;
                Int32 kSchaltungen = LongString2Int(answ.Substring(18, 8));

                try
                {
                    // Characters 26 and 27 hold the day, 28 and 29 the month, and 30 to 33 the
                    // year as four hex digits.
                    servdat = new DateTime(Convert.ToInt32(answ.Substring(30, 4), 16), Convert.ToInt32(answ.Substring(28, 2), 16), Convert.ToInt32(answ.Substring(26, 2), 16));
                }
                catch( System.ArgumentOutOfRangeException)
                {
                    // Falls das Datum ungueltig ist, das Datum auf 01.01.1900 setzen
                    servdat = new DateTime(1900, 1, 1);
                }

                // The channel info array is indexed by the channel number as shown, which starts
                // at 1.
                uhrMonitor1.chInfo[knbr+1].SetKStunden(kBetrzeit.ToString("0.0"));
                uhrMonitor1.chInfo[knbr+1].SetKService(kServzeit.ToString("0.0"));
                uhrMonitor1.chInfo[knbr + 1].BetriebsStunden = kBetrzeit;
                uhrMonitor1.chInfo[knbr + 1].ServiceStunden = kServzeit;
                uhrMonitor1.chInfo[knbr + 1].SetKSchaltung(kSchaltungen.ToString());
                uhrMonitor1.chInfo[knbr + 1].SetKDatum(servdat.ToShortDateString());
            }
        }

        /// <summary>
        /// nbr is the position of the clock in the search list. On success, the labels and
        /// geraeteNr are set before MakeTabVisible uses them. On failure, an error is shown and the
        /// whole application ends.
        /// </summary>
        public void SelectedUhr2LANMode(int nbr)
        {
            string name = "  ";
            ApplicationStorage appStore = new ApplicationStorage();

            if (commu.Switch2LANMode(nbr)) // eine Serinumsbehaftete Uhr ausgewählt!
            {
                lGeraet.Text = commu.GetTypName(nbr);
                // Uses the same nine-digit serial format as SwitchUhr2LANMode, so both look up the
                // same stored name.
                lSeriNum.Text = commu.GetGeraetSerinum(nbr).ToString("000000000");

                if (appStore.CheckFile())
                {
                    if (appStore[lSeriNum.Text] != null)
                    {
                        name = appStore[lSeriNum.Text].ToString();
                    }
                }
                lName.Text = name;

                geraeteNr = (commu.GetGeraetTyp(nbr));                

                ucFindXP1.Visible = false;
                // Tab wieder aufschalten
                pTypSn.Visible = true;
                MakeTabVisible();
                // das Formular neu aufbauen, da Tab-Element wieder sichtbar gemacht wurde,
                // Darstellung von Programm wird verzögert inzwischen abgearbeitet
                // RefreshMonitor muss pünktlich durchlaufen sein !!                
                this.Update();

                // The countdown is restarted after this first refresh, so the next automatic
                // refresh comes a full interval later.
                RefreshMonitor();
                refreshTimerCnt = refreshTimerWert;

                // Runs after the monitor refresh, so the direct tab's channels match the newly
                // selected clock.
                uhrSetzen2.ReinitialiseChannels();
                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show( et.GetErrtext((int)ERRORMESSAGES.CANTSWITCHSTATMOD),et.GetErrtext((int)ERRORMESSAGES.ERROR),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation );

                ucFindXP1.TerminateThread();
                Application.Exit();
            }
        }
        #endregion

        #region Utility

        /// <summary>
        /// Returns true while a transfer runs; it then warns the user and selects tab 2. Callers
        /// return at once on true and change nothing else.
        /// </summary>
        private bool CheckUebertragung()
        {
            if (uhrObelisk1.UebertragungLaeuft)
            {
                System.Windows.Forms.MessageBox.Show(et.GetErrtext((int)ERRORMESSAGES.CANTSWITCHDURINGTRANS),et.GetErrtext((int)ERRORMESSAGES.ATTENTION),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
                tabControl1.SelectedIndex = 2;

                return true;
            }
            return false;            
        }

        /// <summary>
        /// Enables or disables the "search clocks again" menu entry.
        /// </summary>
        public void AuswahlEintraegeEnable(bool enable)
        {
            tSMIAuswahlUhr.Enabled = enable;            
        }

        /// <summary>
        /// Shows the module version text read through commu in the status bar.
        /// </summary>
        public void ShowLANVersion()
        {
            tSSLVersion.Text = commu.ReadVersion();
        }


        #endregion

        /// <summary>
        /// "Logo.jpg" is a relative path, so it is resolved against the current working directory.
        /// If it is missing, the built-in logo picture box is shown instead.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string filename = @"Logo.jpg";
            FileInfo fi = new FileInfo(filename);

            if (fi.Exists)
            {
                Bitmap image1 = new Bitmap(filename);
                pBx_Logo.Image = image1;
                pBx_Logo.SizeMode = PictureBoxSizeMode.CenterImage;                
            }
            else
            {
                pBx_ZalrizaLogo.Visible = true;
            }
            // Timer zum warten auf das Erzeugen des Child-Windows starten
            timerTilCreated.Interval = 50;
            timerTilCreated.Tick += new EventHandler(timerTilCreated_Tick);
            timerTilCreated.Start();


        }

        /// <summary>
        /// Stops itself once the form is created. If ucSuche1 reports a restart, the search dialog
        /// opens modally over this form. The search control is made visible on every tick,
        /// including ticks before creation.
        /// </summary>
        private void timerTilCreated_Tick(object sender, EventArgs e)
        {
            if (this.Created)
            {
                timerTilCreated.Stop();
                if (ucSuche1.GetRestart())
                {
                    FSuche f = new FSuche();
                    f.ShowDialog(this);
                }
            }

            ucFindXP1.Visible = true;            
            
        }


        /// <summary>
        /// Update forces a paint right away because the device reads that follow block the UI
        /// thread. While the panel is shown, the countdown label is hidden.
        /// </summary>
        public void ShowRefreshPanel(bool on)
        {
            lRefresh.Text = MultiLang.ml.ml_string(248,"Aktualisierung ...");
            lRefresh.Visible = on;
            pRefresh.Visible = on;
            lRfereshCounter_Monitor.Visible = !on;
            this.Update();
            System.Threading.Thread.Sleep(10);
        }

        /// <summary>
        /// Removes the handler from the static LanguageChanged event so the event no longer refers
        /// to this disposed form. Removal with a new delegate works because delegates compare by
        /// target and method.
        /// </summary>
        public void Form1_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }


        /// <summary>
        /// Falls back to "de-DE" when there is no storage file, no "Language" key, or the stored
        /// value cannot be turned into a string. In the last case the key is removed.
        /// </summary>
        public string GetSprache()
        {
            string lang = "de-DE";

            ApplicationStorage appStorage = new ApplicationStorage();

            if (appStorage.CheckFile())
            {
                if (appStorage["Language"] != null)
                {
                    try
                    {
                        lang = appStorage["Language"].ToString();
                    }
                    catch
                    {
                        appStorage.Remove("Language");
                    }
                }
            }

            return lang;
        }

        /// <summary>
        /// Clears the menu and adds one item per supported culture, named "tSMI_lang" plus its
        /// index. An item is checked when its two-letter language matches the current UI culture,
        /// so two cultures sharing a language are both checked.
        /// </summary>
        private void AddLanguages2Menue()
        {
            int i = 0;

            spracheToolStripMenuItem.DropDownItems.Clear();

            foreach (string sCulture in MultiLang.ml.SupportedCultures)
            {
                CultureInfo l_Culture = new CultureInfo(sCulture);
                Console.WriteLine(sCulture+" -> "+ l_Culture.TwoLetterISOLanguageName);
                this.tSMI_language[i] = new System.Windows.Forms.ToolStripMenuItem();
                this.tSMI_language[i].Text = l_Culture.NativeName;
                this.tSMI_language[i].CheckOnClick = true;
                this.tSMI_language[i].Name = "tSMI_lang" + i;
                this.tSMI_language[i].Click += new System.EventHandler(this.toolStrripMenueItemLangauge_Click);                
                this.spracheToolStripMenuItem.DropDownItems.Add(this.tSMI_language[i]);

                if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals(l_Culture.TwoLetterISOLanguageName))
                {
                    this.tSMI_language[i].Checked = true;
                }
                i++;
            }            
        }

        /// <summary>
        /// Called through LanguageChanged. Each text comes from ml_string by number, with the
        /// German text as the fallback. The language menu is rebuilt last so its checks follow the
        /// new culture.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {            
            this.Text = MultiLang.ml.ml_string(2,"EM LAN top2");
            aktualisierungszeiToolStripMenuItem.Text = MultiLang.ml.ml_string(29,"Aktualisierungszeit");
            bRefresh.Text = MultiLang.ml.ml_string(53,"Aktualisieren");
            bZusatzInfo.Text = MultiLang.ml.ml_string(52,"weitere Info");
            dEBUGToolStripMenuItem.Text = MultiLang.ml.ml_string(40,"DEBUG");
            eWVorhandenToolStripMenuItem.Text = MultiLang.ml.ml_string(41,"EW vorhanden");
            hilfeToolStripMenuItem.Text = MultiLang.ml.ml_string(38,"Hilfe");
            iPSetzenToolStripMenuItem.Text = MultiLang.ml.ml_string(42,"IP-Setzen"); ;
            lAktuText2.Text = MultiLang.ml.ml_string(46,"Sekunden");
            lGeraet_fix.Text = MultiLang.ml.ml_string(22,"Gerät:");
            lSeriNum_fix.Text = MultiLang.ml.ml_string(21,"SN:");
            optionenToolStripMenuItem.Text = MultiLang.ml.ml_string(28,"Optionen"); 
            spracheToolStripMenuItem.Text = MultiLang.ml.ml_string(239,"Sprache"); 
            suchArtToolStripMenuItem.Text = MultiLang.ml.ml_string(264,"Such-Art");
            tabObelisk.Text = MultiLang.ml.ml_string(49,"Datenübertragung");
            tabUhrMonitor.Text = MultiLang.ml.ml_string(51,"Monitor");
            tabUhrSet.Text = MultiLang.ml.ml_string(50,"Direktbefehle");
            toolStripMenuItem1.Text = MultiLang.ml.ml_string(24,"Datei");
            toolStripStatusLabel1.Text = MultiLang.ml.ml_string(12,"IP-Adresse:");
            toolStripStatusLabel3.Text = MultiLang.ml.ml_string(45,"EM LAN top2 Vers. ");
            tSMIAuswahlLANModul.Text = MultiLang.ml.ml_string(258,"Programm neu starten"); 
            tSMIAuswahlUhr.Text = MultiLang.ml.ml_string(25,"Uhr(en) neu suchen");
            tSMIBeenden.Text = MultiLang.ml.ml_string(27,"Beenden");
            überToolStripMenuItem.Text = MultiLang.ml.ml_string(39,"Über...");

            AddLanguages2Menue();
        }

        /// <summary>
        /// Any result of the search-type dialog other than Cancel shows a restart notice and
        /// restarts through ucFindXP1. The dialog is disposed in either case.
        /// </summary>
        private void suchArtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FSuche fs = new FSuche();
            fs.ShowDialog();

            if (fs.DialogResult != System.Windows.Forms.DialogResult.Cancel)
            {
                System.Windows.Forms.MessageBox.Show(et.GetErrtext((int)ERRORMESSAGES.PROGRAMMWIRDNEUGESTARTET),et.GetErrtext((int)ERRORMESSAGES.INFO),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
                ucFindXP1.DoRestart();
            }
            fs.Dispose();
        }
    }
}
