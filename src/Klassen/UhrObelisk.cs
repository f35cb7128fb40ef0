/*
 * Moves program and settings data between the PC and a clock through a LAN module, in both
 * directions, driven by buttons, WinForms timers and one worker thread per transfer. Sending
 * writes the data through ObeliskIO on a worker thread. A 5 s timer then polls the clock for the
 * address reached, to show progress until the clock reports done. Receiving sends a start command,
 * and a 2 s timer polls until the module's buffer is ready. A worker thread then reads everything
 * into obelisk1, and a 1 s timer waits for its result flag before saving. Threads and timers share
 * threadRuns, allRead and the waitTime countdown, and UebertragungAktiv brackets a transfer so the
 * main form's selection stays locked while it runs.
 */
using System;
using System.Windows.Forms;
using MLRuntime;

namespace LAN_Modul
{
    public partial class UhrObelisk : UserControl
    {
        /// <summary>
        /// Each timer gets its handler once in the constructor; the button handlers set the
        /// interval and start the timer.
        /// </summary>
        Timer wait4BufferReadyTimer = new Timer();
        Timer wait4DataInUhrTimer = new Timer();
        Timer wait4DataInPCTimer = new Timer();

        /// <summary>
        /// Counts how often the countdown restarted; on the next underflow after it reaches 10, the
        /// timer stops with a timeout message.
        /// </summary>
        int maxWait = 0;
        /// <summary>
        /// Countdown lengths in seconds. On the send path they only feed the first percent label
        /// (always 0%), because wait4DataInUhrTimer_Tick never decrements waitTime.
        /// </summary>
        const int TIME2SENDALL = 240;
        const int TIME2SENDPRG = 240;
        const int TIME2RECEIVE = 360;
        Obelisk obelisk1 = new Obelisk();
        ErrTexte et = new ErrTexte();
        Verkehr ntraffic;
        System.Threading.Thread sendThread;
        int waitTime, waitTimeStart;
        bool threadRuns;
        /// <summary>
        /// Holds an Rx_allread value. It is written by the reader thread and the cancel button and
        /// polled by wait4DataInPCTimer_Tick.
        /// </summary>
        int allRead;
        /// <summary>
        /// Last address reported by the clock during sending, kept to log the growth between two
        /// polls.
        /// </summary>
        int bytesSendet;
        int rxProgressCounter;
        bool ubertragungLaeuft;
        public bool UebertragungLaeuft
        { get => ubertragungLaeuft; set => ubertragungLaeuft = value; }

        ObeliskIO obeliskIO = new ObeliskIO();

        /// <summary>
        /// Hides the receive counter and hooks the three timer handlers once. It ties removal of
        /// the language subscription to Disposed, because a static event would otherwise keep
        /// referencing the control.
        /// </summary>
        public UhrObelisk()
        {
            InitializeComponent();
            lRXProgCnt.Visible = false;
            ntraffic = new Verkehr();
            
            wait4BufferReadyTimer.Tick += new EventHandler(waitForBufferReadyTimer_Tick);
            wait4DataInUhrTimer.Tick += new EventHandler(wait4DataInUhrTimer_Tick);
            wait4DataInPCTimer.Tick += new EventHandler(wait4DataInPCTimer_Tick);
            

            this.Disposed += new EventHandler(UhrObelisk_Disposed);
            MLRuntime.MLRuntime.LanguageChanged  += new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
        }

       
#region BUTTONS

        /// <summary>
        /// Programs plus settings. The UI is locked first; if WriteProgEinst(true) prepares data,
        /// the send panel is shown and the worker starts, otherwise the UI is unlocked again.
        /// </summary>
        private void bSendAll_Click(object sender, EventArgs e) //neue Progr u. alle Zeiten u.a.
        {
            UebertragungAktiv(true);
            waitTime = TIME2SENDALL;
            waitTimeStart = TIME2SENDALL;
            maxWait = 0;
            if (obeliskIO.WriteProgEinst(true)==true)
            {
                tbx_Sende.Text = String.Format(MultiLang.ml.ml_string(253,"{0}\r\nzur Uhr übertragen"), obeliskIO.GetFilename());
                lSend2Uhr_Zeit.Text=Rest2Prozent(waitTime, waitTimeStart);
                pBSend2Uhr.Value = 0;
                pBSend2Uhr.Visible = true;
                pSend2Uhr.Visible = true;
                ShowSTartPanels(false);
                wait4DataInUhrTimer.Interval = 5000; //5 s für Berechnung in Uhr
                wait4DataInUhrTimer.Start();
                bytesSendet = 0;
                // threadRuns must be true before the thread starts, so the already running 5 s
                // timer idles instead of polling the clock while the LAN module is still being
                // written.
                threadRuns = true;
                // Clears an abort flag possibly left set by cancelling an earlier transfer.
                obeliskIO.requestAbbruch(false);
                sendThread = new System.Threading.Thread(Th_Send2Lan);
                sendThread.Name = "sendThread";
                sendThread.Start();

            }else UebertragungAktiv(false);

        }

        /// <summary>
        /// Same sequence as bSendAll_Click, but it calls WriteProgEinst(false) and uses another
        /// text id; keep both start orders in step.
        /// </summary>
        private void bSendPrg_Click_1(object sender, EventArgs e) //neue Progr. u. keine Zeiten
        {
            UebertragungAktiv(true);
            waitTime = TIME2SENDPRG;
            waitTimeStart = TIME2SENDPRG;
            maxWait = 0;
            if (obeliskIO.WriteProgEinst(false)==true)
            {
                tbx_Sende.Text = String.Format(MultiLang.ml.ml_string(254,"{0}\r\nzur Uhr übertragen"), obeliskIO.GetFilename());
                lSend2Uhr_Zeit.Text = Rest2Prozent(waitTime, waitTimeStart);
                pBSend2Uhr.Value = 0;
                pBSend2Uhr.Visible = true;
                pSend2Uhr.Visible = true;
                ShowSTartPanels(false);
                wait4DataInUhrTimer.Interval = 5000; //5 s für Berechnung in Uhr
                wait4DataInUhrTimer.Start();
                bytesSendet = 0;
                threadRuns = true;
                obeliskIO.requestAbbruch(false);
                sendThread = new System.Threading.Thread(Th_Send2Lan);
                sendThread.Name = "sendThread";
                sendThread.Start();
            }else UebertragungAktiv(false);

        }

        /// <summary>
        /// Receive path. Only if a save file was chosen does it lock the UI, reset counters and
        /// send the start command; polling then continues in waitForBufferReadyTimer_Tick.
        /// </summary>
        private void bEmpfPrg_Click(object sender, EventArgs e)
        {
            if(obelisk1.GetSaveFilename()==false)
            {  
            }
            else
            {
                UebertragungAktiv(true);
                rxProgressCounter = 0;
                waitTime = TIME2RECEIVE; waitTimeStart = TIME2RECEIVE; maxWait = 0;
                lEmpfUhr_Zeit.Text=Rest2Prozent(waitTime, waitTimeStart); pEmpfUhr.Visible = true; pBEmpfUhr.Visible = true;
                tBx_Empfange.Text =String.Format(MultiLang.ml.ml_string(255,"Daten von der Uhr holen und in\r\n{0}\r\nspeichern"), obelisk1.GetFilename);
                // Update paints the panel now, before the command round trip runs on the UI
                // thread.
                ShowSTartPanels(false); this.Update();
                string s = "T026252"; //Befehl zum Modul: Obelisk - prog+Einst an PC übertragen nach 2 s (T026252)
                // With busy false, only status 00 counts as accepted. Any other reply shows an
                // error, and the else branch restores the start view.
                if(ocheckAnswer(ntraffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null), false)== true)
                {
                    wait4BufferReadyTimer.Interval = 2000; //warte zuerst 2 sek., bevor mit dem Abfragen angefangen wird.
                    wait4BufferReadyTimer.Start();
                    //dann prüfe, ob Uhr fertig ist...
                }
                else
                {
                    pEmpfUhr.Visible = false; ShowSTartPanels(true); UebertragungAktiv(false);
                    
                }


            }
        }
        #endregion // BUTTONS



        /// <summary>
        /// Cancels sending. Once the worker has finished (threadRuns false), a command is sent to
        /// the module. While the worker is still writing, only ObeliskIO's abort flag is set.
        /// </summary>
        private void bSend2Uhr_Abbruch_Click(object sender, EventArgs e)
        {
            wait4DataInUhrTimer.Stop(); pSend2Uhr.Visible = false;
            if(threadRuns==false)
            {
                String s = "K024641";
                ntraffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null); //Datentransfer an LAN wird abgebrochen
                                                                         //wobei die übertragenen Daten im LAN bleiben.
            }
            else
            {
            
                obeliskIO.requestAbbruch(true); 
            }
            ShowSTartPanels(true); UebertragungAktiv(false);
        }

        /// <summary>
        /// Cancels receiving according to allRead. READOK requests an abort and marks ABBRUCH so
        /// wait4DataInPCTimer_Tick stops itself. START sends a command to the module. In every case
        /// the buffer timer stops and the UI is unlocked.
        /// </summary>
        private void bEmpUhr_Abbruch_Click(object sender, EventArgs e)
        {
            if(allRead==(int)Rx_allread.READOK)
            {
                obeliskIO.requestAbbruch(true); allRead = (int)Rx_allread.ABBRUCH;
            }
            else if (allRead == (int)Rx_allread.START)
            {
                String s = "T026145"; //Befehl zum LANModul: an PC senden wieder AUS
                ntraffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null);
            }
            pEmpfUhr.Visible = false; wait4BufferReadyTimer.Stop(); ShowSTartPanels(true); UebertragungAktiv(false);
        }


        private void ShowSTartPanels(bool on)
        {
            pEmpfPrgEins.Visible = on; pSendPrgEinst.Visible = on;
        }

        /// <summary>
        /// Runs every 2 s after the receive command. OK starts the reader thread and the 1 s result
        /// timer. ERROR stops polling; wait4AnswerOK has then already stopped the timer and shown
        /// any message. Any other result keeps polling.
        /// </summary>
        private void waitForBufferReadyTimer_Tick(object sender, EventArgs e)
        {
            int lastaddr; string s = "K024652";
            if ((lastaddr = wait4AnswerOK(ntraffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null), wait4BufferReadyTimer, true)) == (int)Wait4Answ_Err.OK) 
            {
                Console.WriteLine(" OK");
                wait4BufferReadyTimer.Stop();
                allRead = (int)Rx_allread.START;
                System.Threading.Thread rfl = new System.Threading.Thread(Th_ReadFromLAN);
                rfl.Name = "ReadAll";
                rfl.Start();
                wait4DataInPCTimer.Interval = 1000;
                wait4DataInPCTimer.Start();
            }
            else if (lastaddr == (int)Wait4Answ_Err.ERROR)
            {
                wait4BufferReadyTimer.Stop();
            }
            // The countdown also runs on the tick that returned OK, so the receive phase goes on
            // from the remaining time. With 360 s and 2 s ticks, a round lasts 180 ticks; after 10
            // restarts, the 11th underflow stops the timer.
            waitTime -= 2; //wird alle 2 s aufgerufen
            if (waitTime < 0)
            {
                if (maxWait == 10)
                {
                    wait4BufferReadyTimer.Stop();
                    MessageBox.Show(et.GetErrtext((int)Wait4Answ_Err.TIMEOVERFLOW), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    waitTime = waitTimeStart;
                    maxWait++;
                }
            }
            else
            {
                lEmpfUhr_Zeit.Text = Rest2Prozent(waitTime, waitTimeStart);
            }

        }

        /// <summary>
        /// Runs every 5 s during sending. While the worker is still writing it does nothing.
        /// Afterwards it polls the clock, which answers OK when all data is in, ERROR on failure,
        /// or the address reached so far.
        /// </summary>
        private void wait4DataInUhrTimer_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("Tick-Timer = " + waitTime);
            if (threadRuns == true)
            {


            }
            else
            {
                int lastaddr;
                string s = "K024657";
                if ((lastaddr = wait4AnswerOK(ntraffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null), wait4DataInUhrTimer, false)) == (int)Wait4Answ_Err.OK)
                {
                    wait4DataInUhrTimer.Stop(); pSend2Uhr.Visible = false; ShowSTartPanels(true);
                    Console.WriteLine(" OK - alles in der Uhr");
                    UebertragungAktiv(false);
                }
                else if (lastaddr == (int)Wait4Answ_Err.ERROR)
                {
                    wait4DataInUhrTimer.Stop(); pSend2Uhr.Visible = false; ShowSTartPanels(true); UebertragungAktiv(false);
                    MessageBox.Show(et.GetErrtext((int)Wait4Answ_Err.NOTREADY), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lastaddr == 0xFFFF)
                {
                } //nichts, einfach weiter warten
                else
                {
                    // Example: LastAddress 11100 and a reply of 5550 give proz = 555000 / 11100 =
                    // 50%. rest and the difference to the previous poll are only logged.
                    int rest = obeliskIO.LastAddress - lastaddr;
                    int bytesGesendetAbStart = lastaddr - bytesSendet;
                    Console.WriteLine("erg=" + lastaddr + "   sendet=" + bytesSendet + "   rest=" + rest + "   diff=" + bytesGesendetAbStart);
                    bytesSendet = lastaddr;
                    int proz = (bytesSendet * 100 / obeliskIO.LastAddress);
                    lSend2Uhr_Zeit.Text = proz.ToString() + "%";
                    // The bar's Maximum is 11100 from the designer, so the reported address has to
                    // stay in 0..11100 or setting Value throws.
                    pBSend2Uhr.Value = lastaddr;
                }
            }
        }

        /// <summary>
        /// Runs every second while the reader thread works and acts on the allRead value it sets.
        /// READOK saves through obelisk1.WriteProg and unlocks; ABBRUCH unlocks without saving.
        /// </summary>
        private void wait4DataInPCTimer_Tick(object sender, EventArgs e)
        {
            if (allRead == (int)Rx_allread.READOK)
            {
                wait4DataInPCTimer.Stop();
                //speichern....
                obelisk1.WriteProg();
                pEmpfUhr.Visible = false; ShowSTartPanels(true);

                UebertragungAktiv(false);
            }
            else if (allRead == (int)Rx_allread.ABBRUCH) //abbruch vom Benutzer
            {
                wait4DataInPCTimer.Stop();
                pEmpfUhr.Visible = false; ShowSTartPanels(true); UebertragungAktiv(false);
            }
            // Continues the waitTime left over from the buffer phase, one second per tick. On the
            // 11th underflow it shows error text 28, which ErrTexte fills with the timeout
            // message.
            waitTime -= 1; //wird jede Sekunde aufgerufen
            if (waitTime < 0)
            {
                if (maxWait == 10)
                {
                    wait4DataInPCTimer.Stop();
                    MessageBox.Show(et.GetErrtext(28), et.GetErrtext((int)ERRORMESSAGES.ERROR), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ShowSTartPanels(true); UebertragungAktiv(false);
                }
                else 
                {
                    maxWait++;
                    waitTime = waitTimeStart; 
                }
            }
            else
            {
                lEmpfUhr_Zeit.Text =Rest2Prozent(waitTime, waitTimeStart);
            }
        }
     
                    
        /// <summary>
        /// Worker for sending. It runs WritePE2LAN and then clears threadRuns, which lets
        /// wait4DataInUhrTimer_Tick start polling the clock.
        /// </summary>
        public void Th_Send2Lan()
        {
            obeliskIO.WritePE2LAN();
            threadRuns = false;
        }

        /// <summary>
        /// Worker for receiving. It reports its outcome only through allRead, which the 1 s timer
        /// polls; a failed read shows its message from this thread and marks ABBRUCH.
        /// </summary>
        public void Th_ReadFromLAN()
        {
            if(obeliskIO.ReadAll(obelisk1) == false)
            {
                MessageBox.Show(et.GetErrtext((int)Wait4Answ_Err.ERRRONEOUSTRANS), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allRead = (int)Rx_allread.ABBRUCH;

            }
            else
            {
                allRead = (int)Rx_allread.READOK;
                Console.WriteLine("Time noch: " + waitTime);
            }

        }

        #region AUXFxn

        /// <summary>
        /// Turns remaining seconds into elapsed percent with integer division. For example, 360 of
        /// 360 gives 0%, 180 gives 50%, and 359 gives 100 - 99 = 1%. max must not be zero.
        /// </summary>
        string Rest2Prozent(int sek, int max)
        {
            int cnt = 100 - ((sek * 100) / max); return (cnt.ToString() + "%");
        }

        /// <summary>
        /// Reads the status from reply characters 4-5 and maps it to OK, ERROR, CONTROLDATA or an
        /// address. It stops tim itself on an empty reply and on any status other than 00 or 01.
        /// </summary>
        int wait4AnswerOK(string a, Timer tim, bool empfange)
        {
            if (a.Equals(""))
            {
                tim.Stop();
                MessageBox.Show(et.GetErrtext((int)Wait4Answ_Err.NOREPLYRECEIVED), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (a.Substring(4, 2).Equals("00")) return (int)Wait4Answ_Err.OK;
            else if (a.Substring(4, 2).Equals("01"))
            {
                // When receiving, status 01 returns CONTROLDATA, and the buffer timer keeps
                // polling. When sending, characters 6-9 hold an address in hex; for example,
                // "2B5C" gives 11100.
                if (empfange == true) return (int)Wait4Answ_Err.CONTROLDATA;
                else return Convert.ToInt32((a.Substring(6, 4)), 16);

            }
            else
            {
                tim.Stop();
                // Status 14 ends polling without a message. Other statuses are read as a decimal
                // index into ErrTexte.
                if (!a.Substring(4, 2).Equals("14")) //sonst mit "Erfolg"
                {
                    int errNummer;
                    try
                    {
                        errNummer = Int32.Parse(a.Substring(4, 2));
                    }
                    catch (Exception)
                    {
                        // A non-numeric status maps to 200, which GetErrtext turns into the
                        // UNKNOWN text because it lies outside the 40 entries.
                        errNummer = 200;
                    }
                    MessageBox.Show(et.GetErrtext(errNummer), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reached for an empty reply and for every status other than 00 and 01.
            return (int)Wait4Answ_Err.ERROR;
        }

        /// <summary>
        /// One-shot check of a command reply. 00 means success. 01 fails silently only when busy is
        /// true. An empty reply or any other status shows an error and returns false.
        /// </summary>
        bool ocheckAnswer(string a, bool busy)
        {
            if (a.Equals(""))
            {
                MessageBox.Show(et.GetErrtext((int)Wait4Answ_Err.NOREPLYRECEIVED), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (a.Substring(4, 2).Equals("00"))
            {
                return (true);
            }
            else if ((a.Substring(4, 2).Equals("01")) && busy == true)
            {
                return false;
            }
            else
            {
                MessageBox.Show(et.GetErrtext(Int32.Parse(a.Substring(4, 2))) + "\n                   " , et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Keeps the public flag and the main form's selection entries in step; entries are
        /// disabled while a transfer is active.
        /// </summary>
        void UebertragungAktiv(bool aktiv)
        {
            ubertragungLaeuft = aktiv;
            Program.myForm.AuswahlEintraegeEnable(!aktiv);
        }

        /// <summary>
        /// Increments and shows the receive counter; its label is hidden from the constructor on.
        /// </summary>
        private void ShowProgressCounter()
        {
            rxProgressCounter++;
            lRXProgCnt.Text = rxProgressCounter.ToString();
        }
        #endregion

        #region ML

        /// <summary>
        /// Removes the handler added in the constructor.
        /// </summary>
        public void UhrObelisk_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= this.ml_UpdateControls;
        }

       /// <summary>
       /// Reapplies localized texts on a language change; the paired buttons share ids 61 and 94.
       /// Controls not set here keep their resource texts.
       /// </summary>
       protected virtual void ml_UpdateControls()
        {


            bEmpfPrg.Text = MultiLang.ml.ml_string(97, "Empfangen");
            bEmpUhr_Abbruch.Text = MultiLang.ml.ml_string(61, "Abbruch");
            bSen2Uhr_Abbruch.Text = MultiLang.ml.ml_string(61, "Abbruch");
            bSendAll.Text = MultiLang.ml.ml_string(94, "Senden");
            bSendPrg.Text = MultiLang.ml.ml_string(94, "Senden");
            gbObelisk.Text = MultiLang.ml.ml_string(98, "Datenübertragung - Programm und Einstellungen");
            lUeberschrift.Text = MultiLang.ml.ml_string(103, "Obelisk-Dateien senden und empfangen");
            lEmpfUhr_Zeit.Text = MultiLang.ml.ml_string(107, "0m00s");
            lPrgEinstEmpf.Text = MultiLang.ml.ml_string(95, "Programm und");
            lPrgEinstSend.Text = MultiLang.ml.ml_string(95, "Programm und");
            lSendPrg.Text = MultiLang.ml.ml_string(96, "Nur Programm ");
        }
    }
        #endregion
}
