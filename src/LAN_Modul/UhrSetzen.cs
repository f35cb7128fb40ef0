/*
 * A user control that sends direct commands to a bus-connected clock through a Verkehr instance
 * and shows the values it reads back. Each send handler builds a hex command string, passes it to
 * WriteandReadBUS, checks the reply with checkAnswer, blinks its button on success and then
 * re-reads the matching state into a text box or label. The Timer and Random panels first store
 * their parameters in timerString or zufall and then reuse bSendHD_Click to send them. kanalZus is
 * shared by the display methods, and skipHandler stops the selection handlers from reading the bus
 * while the channel lists are rebuilt. A language change relabels every control and rebuilds the
 * channel lists, and the subscription to that static event is removed when the control is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using MLRuntime;

namespace LAN_Modul
{
    public partial class UhrSetzen : UserControl
    {
        /// <summary>
        /// Bus connection used for every read and write, created once in the constructor.
        /// </summary>
        private Verkehr traffic;
        /// <summary>
        /// Parameter block appended to the Timer command: hour, minute and second as two hex digits
        /// each, then "01" or "00" for the on/off state, as built by bTimerSet_Click.
        /// </summary>
        private string timerString = "00000000";
        /// <summary>
        /// Index chosen in cbZufall (0 to 2), sent as two decimal digits in the Random command.
        /// </summary>
        private int zufall = 0;
        /// <summary>
        /// Eight channel status bytes filled by HolKanalZustaende; bit 0x80 means the channel is on
        /// and the lower bits hold the reason or program code.
        /// </summary>
        private int[] kanalZus = new int[8];
        /// <summary>
        /// While true, the channel SelectedIndexChanged handlers skip their bus reads;
        /// ReinitialiseChannels sets it around the restore of the selections.
        /// </summary>
        private bool skipHandler = false;
		/// <summary>
		/// Controls whether RefreshPCZeit overwrites the date picker with the PC time; it is
		/// cleared once the user enters the picker.
		/// </summary>
		private bool updatePCTime = true;
		
		/// <summary>
		/// Source of the localized error texts shown in the message boxes.
		/// </summary>
		private ErrTexte et = new ErrTexte();

		/// <summary>
		/// Lets the owner turn the PC-time refresh back on, since this control only ever clears the
		/// flag itself.
		/// </summary>
		public bool UpdatePCTime
		{
			set { updatePCTime = value; }
			get{ return updatePCTime; }
		}
		
        public UhrSetzen()
        {
            InitializeComponent();
            traffic = new Verkehr();
            // Uhrzeit für Hand-Dauer-Timer
            for (int i = 0; i < 24; i++)
            {
                // Hours 0 to 23 are added as ints, so an item's index equals its value and
                // bTimerSet_Click can send SelectedIndex directly.
                this.cbTimerh.Items.Add(i);
            }
            for (int i = 0; i < 60; i++)
            {
                this.cbTimerm.Items.Add(i);
                this.cbTimers.Items.Add(i);
            }
            for (int i = 1; i < 5; i++)
            {
                // Channel labels end in " n"; GetSelectedChannel later parses that trailing
                // number, so the space-separated format must be kept.
                this.cbKanalHD.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
                this.cbKanalS.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
                this.cbKanalB.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
            }
            // Index 0 is Automatik and indices 1 to 14 are the special programs, so bSendS can
            // send SelectedIndex unchanged.
            this.cbActionS.Items.Add(MultiLang.ml.ml_string(131,"Automatik"));
            for (int i = 1; i < 15; i++)
            {
                // In der SWI wird der Wert um eins geshiftet gezählt, somit wird im Array der Eintrag für den eingestellten Wert + 1 referenziert und der Default-Wert in Position 0 bleibt auf "Automatik"
                this.cbActionS.Items.Add(MultiLang.ml.ml_string(220,"Sonderprogramm") + " " + i);
            }
            // Assigning the boxed int 0 selects the first item, because the items are ints and are
            // matched by Equals.
            this.cbTimerh.SelectedItem = 0;     // Default
            this.cbTimerm.SelectedItem = 0;     // Default
            this.cbTimers.SelectedItem = 0; ;	// Default
            // Index 1 is the second state item, which ml_UpdateControls labels AUS, so timers
            // default to switching off.
            this.cbTimerZustand.SelectedIndex = 1;
            // These assignments fire the SelectedIndexChanged handlers; those handlers only read
            // the bus when Form1.eth is not null, which keeps this startup pass off the bus when
            // no connection exists yet.
            this.cbKanalS.SelectedIndex = 0;
            this.cbKanalHD.SelectedIndex = 0;
            this.cbKanalB.SelectedIndex = 0;
            this.cbActionS.SelectedIndex = 0;
            this.cbActionHD.SelectedIndex = 0;
            this.cbZufall.SelectedIndex = 0;
            this.tBxDatIst.Focus(); 
            // The language event is static, so without this unsubscribe it would keep referencing
            // and calling a disposed control.
            this.Disposed += new EventHandler(UhrSetzen_Disposed);
			MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        /// <summary>
        /// Trims the channel lists to the device type and adds channels 5 to 8 only when
        /// Form1.HaveEW4 is set. Device numbers 6 and 32 keep only channel 1, and 7 and 33 keep
        /// channels 1 and 2. Because list positions can then skip channel numbers (for example
        /// Kanal 1 followed by Kanal 5), callers must use GetSelectedChannel rather than the index.
        /// </summary>
        public void InitChannels()
        {
            int selIndexHD = cbKanalHD.SelectedIndex;
            int selIndexS = cbKanalS.SelectedIndex;
            int selIndexB = cbKanalB.SelectedIndex;
            switch (Form1.GeraeteNr)
            {
                case 6:
                case 32:
                    cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 2"));
                    cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 2"));
                    cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 2"));
                    cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    break;
                case 7:
                case 33:
                    cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 3"));
                    cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " 4"));
                    break;
            }
            // Channels 5 to 8 are always removed first and then re-added at the end, so repeated
            // calls do not produce duplicate entries.
            for (int i = 5; i < 9; i++)
            {
                cbKanalHD.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                cbKanalS.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                cbKanalB.Items.Remove((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                if (Form1.HaveEW4)
                {
                    cbKanalHD.Items.Add((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                    cbKanalS.Items.Add((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                    cbKanalB.Items.Add((MultiLang.ml.ml_string(70,"Kanal") + " " + i));
                }
            }
            // An index of -1 means nothing was selected before, and assigning it again is skipped.
            if (selIndexHD != -1)
                cbKanalHD.SelectedIndex = selIndexHD;
            if (selIndexS != -1)
                cbKanalS.SelectedIndex = selIndexS;
            if (selIndexB != -1)
                cbKanalB.SelectedIndex = selIndexB;
        }

        /// <summary>
        /// Taste kurz in grün aufflackern lassen, um zu bestätigen dass diese Aktion ausgeführt wurde
        /// </summary>
        /// <param name="bt">die zu flackernde Taste</param>
        public void ButtonBlink(Button bt)
        {
            // Update forces an immediate repaint so the green shows during the blocking 250 ms
            // sleep, which also blocks the UI thread for that time; the original color is restored
            // afterwards.
            Color origC = bt.BackColor;
            bt.BackColor = Color.Green;
            this.Update(); // Zwang, um direkte Änderung vorzunehmen
            Thread.Sleep(250);
            bt.BackColor = origC;
        }

        // -------------------------- Querysubmit  pin löschen --------------------------------

        private void bPINClear_Click(object sender, EventArgs e)
        {
			// Empty PIN text makes bSendP_Click send "0000", so clearing reuses the normal PIN
			// path.
			mTBPIN.Text = "";
			bSendP_Click(sender, e);
        }

        // -------------------------- Querysubmit  datum --------------------------------

        private void bSendDT_Click(object sender, EventArgs e)
        {
            string cmd;

            // The year must lie between 2010 and 2099 because only the two digits after 2000 are
            // sent.
            if ((dateTimePicker1.Value.Year < 2010) || (dateTimePicker1.Value.Year > 2099))
            {
                MessageBox.Show(et.GetErrtext((int)E_PRINTYEAR.WRONLYYEAR), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                return;
            }

            // SWI => Jahrhundert wird nicht abgefragt und somit immer auf 20 gesetzt.
            cmd = "T08615A" + (dateTimePicker1.Value.Year - 2000).ToString("X2") + dateTimePicker1.Value.Month.ToString("X2") +
                  dateTimePicker1.Value.Day.ToString("X2") + dateTimePicker1.Value.Hour.ToString("X2") +
                  dateTimePicker1.Value.Minute.ToString("X2") + dateTimePicker1.Value.Second.ToString("X2");

            // The clock is re-read afterwards whether or not the write succeeded. For example,
            // 2024-03-05 14:07:09 gives "T08615A" + "18" "03" "05" "0E" "07" "09", every field as
            // two hex digits.
            if (checkAnswer(traffic.WriteandReadBUS(cmd, Timeouts.tBusCmdWait), false))
            {
                ButtonBlink(bSendDT);
            }

            ShowAktUhrzeit();
        }

        // -------------------------- Querysubmit  Pin --------------------------------

        private void bSendP_Click(object sender, EventArgs e)
        {
            // An empty PIN is sent as "0000"; otherwise the first four characters are parsed and
            // zero-padded, so " 12 " becomes "0012" and "1234" gives "T0461501234".
            string cmd = "T046150";

			if (mTBPIN.Text.Equals(""))
            {
				cmd += "0000";
			}
    		else
            {
				// Text shorter than four characters ends in the ArgumentOutOfRangeException
				// branch, and non-numeric text ends in the FormatException branch; neither sends
				// anything.
				string txt = mTBPIN.Text;
                try
                {
					// braucht das, falls jemand nicht vierstellig eingibt
					cmd += int.Parse(txt.Substring(0, 4)).ToString("0000");
				}
                catch (FormatException ex)
                {
					Console.WriteLine("Ungültiger Wert: " + ex.ToString());
					
					MessageBox.Show(et.GetErrtext((int)E_TAGESPROG.WRONGVALUE), MultiLang.ml.ml_string(8,"Fehler"), 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
                catch (ArgumentOutOfRangeException ex)
                {
                	Console.WriteLine(MultiLang.ml.ml_string(224,"Ungültiger Wert: ") + ex.ToString());
					
					MessageBox.Show(et.GetErrtext((int)E_TAGESPROG.WRONGVALUE), et.GetErrtext((int)ERRORMESSAGES.ERROR), 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
            if (checkAnswer(traffic.WriteandReadBUS(cmd, Timeouts.tBusCmdWait), false))
            {
                ButtonBlink(bSendP);
            }
            // After sending, the PIN state is always read back and shown.
            ShowPIN();
        }

        // -------------------------- Querysubmit Kanal --------------------------------

        private void bSendHD_Click(object sender, EventArgs e)
        {
            string cmd;
            // Each branch compares the selected text with the localized labels set in
            // ml_UpdateControls, so those labels and these comparisons must stay in sync.
            int selch = GetSelectedChannel(cbKanalHD);
            if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(135,"Timer")))
            {
                // Timer sends its combo index (04) and the stored timerString. For example, Kanal
                // 1 with a timer of 1 h 30 m 0 s set to on gives "T08614B" "00" "04" "011E0001".
                cmd = "T08614B" + selch.ToString("X2") + cbActionHD.SelectedIndex.ToString("X2") + timerString;
            }
            else if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(136,"Zufall")))
            {
                // Random sends combo index 05 plus zufall as two decimal digits.
                cmd = "T05614B" + selch.ToString("X2") + cbActionHD.SelectedIndex.ToString("X2") + zufall.ToString("00");
            }
            else if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(131,"Automatik")))
            {
                // The mode codes below (03 Automatik, 02 on, 01 off, 00 Hand) are fixed values,
                // not the combo indices, since Automatik sits at index 0 in the list.
                cmd = "T04614B" + selch.ToString("X2") + "03";
            }
            else if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(134,"Dauer " + MultiLang.ml.ml_string(110,"EIN"))))
            {
                cmd = "T04614B" + selch.ToString("X2") + "02";
            }
            else if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(133,"Dauer " + MultiLang.ml.ml_string(111,"AUS"))))
            {
                cmd = "T04614B" + selch.ToString("X2") + "01";
            }
            else // Hand
            {
                cmd = "T04614B" + selch.ToString("X2") + "00";
            }

            if (checkAnswer(traffic.WriteandReadBUS(cmd, Timeouts.tBusCmdWait), false))
            {
                ButtonBlink(bSendHD);
            }
            // The channel states are refreshed, and the Istwert box is redrawn from them for the
            // channel selected in cbKanalHD.
            HolKanalZustaende(ref kanalZus);
            ShowAktKanalZustand();
        }

        // -------------------------- Querysubmit Sonderprogramm --------------------------------

        private void bSendS_Click(object sender, EventArgs e)
        {
            string cmd;
            int selch = GetSelectedChannel(cbKanalS);
            // Channel and program index are both sent as hex; Kanal 3 with Sonderprogramm 2 gives
            // "T046153" "02" "02".
            cmd = "T046153" + selch.ToString("X2") + cbActionS.SelectedIndex.ToString("X2");
            if (checkAnswer(traffic.WriteandReadBUS(cmd, Timeouts.tBusCmdWait), false))
            {
                ButtonBlink(bSendS);
            }
            ShowAktSonderProgramm();
        }

        // -------------------------- Querysubmit Betrieb --------------------------------

        private void bSendB_Click(object sender, EventArgs e)
        {
            string cmd;
            // Queryformat      : T046142<channel><value>
            int selch = GetSelectedChannel(cbKanalB);
            // The channel is formatted as decimal here, which gives the same digits as hex for
            // channels 0 to 8. Kanal 4 gives "T0461420300", and no state is read back afterwards.
            cmd = "T046142" + selch.ToString("00") + "00";
            if (checkAnswer(traffic.WriteandReadBUS(cmd, Timeouts.tBusCmdWait), false))
            {
                ButtonBlink(bSendB);
            }
        }

        // -------------------------- Timereinstellungen bestätigen --------------------------------

        private void bTimerSet_Click(object sender, EventArgs e)
        {
            Console.WriteLine("index: " + cbTimerh.SelectedIndex + "   item: " + cbTimerh.SelectedItem);
            // SelectedIndex equals the shown value for all three time boxes, so 2 h 5 m 30 s gives
            // "02051E"; state index 0 (EIN) appends "01" and any other index appends "00".
            pTimerSet.Visible = false;
            this.timerString = cbTimerh.SelectedIndex.ToString("X2") + cbTimerm.SelectedIndex.ToString("X2") + cbTimers.SelectedIndex.ToString("X2");
            if (cbTimerZustand.SelectedIndex == 0)
            {
                this.timerString += "01";
            }
            else
            {
                this.timerString += "00";
            }
            // The command is sent through the Hand/Dauer path, which still has Timer selected and
            // so picks up the new timerString.
            bSendHD_Click(sender, e);
        }

        private void bZufall_Click(object sender, EventArgs e)
        {
            pZufall.Visible = false;
            // The index is stored first because bSendHD_Click reads zufall when it builds the
            // Random command.
            this.zufall = cbZufall.SelectedIndex;
            bSendHD_Click(sender, e);
        }

        private void bZufallAbbr_Click(object sender, EventArgs e)
        {
            // Cancelling only hides the panel; zufall keeps its last value.
            pZufall.Visible = false;
        }

        private void bTimerAbbr_Click(object sender, EventArgs e)
        {
            // Cancelling only hides the panel; timerString keeps its last value and is reused if
            // Timer is sent again through bSendHD.
            pTimerSet.Visible = false;
        }

        // -------------------------- Betriebsartabhängige Kommandoobjekte bereitstellen --------------------------------

        private void cbActionHD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both panels are hidden first so at most one is visible; choosing Timer or Zufall
            // only opens its parameter panel, and nothing is sent until a send button is pressed.
            this.pTimerSet.Visible = false;
            this.pZufall.Visible = false;

            if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(135,"Timer")))
            {
                this.pTimerSet.Visible = true;
            }
            else if (cbActionHD.SelectedItem.Equals(MultiLang.ml.ml_string(136,"Zufall")))
            {
                this.pZufall.Visible = true;
            }

        }

        private void cbKanalHD_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // The bus is read only when a connection object exists and the lists are not being
            // rebuilt; the action is reset to index 0 in every case, which also hides the
            // parameter panels.
            if ((Form1.eth != null) && !this.skipHandler)
                ShowAktKanalZustand();
            cbActionHD.SelectedIndex = 0;
        }

        /// <summary>
        /// Both channel lists are built from the same labels in the same way, so equal indices mean
        /// the same channel and the Istwert for HD is re-read as well.
        /// </summary>
        private void cbKanalS_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Helfer in case of startup
			if ((Form1.eth != null) && !this.skipHandler)
			{
				ShowAktSonderProgramm();
				
				// Wenn beide Kanäle identisch sind, den Istwert erneut auslesen
				if (cbKanalHD.SelectedIndex == cbKanalS.SelectedIndex)
					ShowAktKanalZustand();
				cbActionHD.SelectedIndex = 0;
			}
            // The special program choice falls back to Automatik whenever the channel changes,
            // even while skipHandler is set.
            cbActionS.SelectedIndex = 0;
        }

		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Entering the picker stops RefreshPCZeit from overwriting what the user is editing; only
		/// the UpdatePCTime setter turns it back on.
		/// </summary>
		private void dateTimePicker1_Enter(object sender, EventArgs e)
		{
			// PC-Zeit nicht mehr auffrischen
			updatePCTime = false;
		}

        /// <summary>
        /// An empty reply shows error text 39. Otherwise characters 4 and 5 hold a status code:
        /// "00" means success, and "01" returns false without a message only when busy is true. Any
        /// other code is parsed as a decimal number and used as the error text index. All callers
        /// in this class pass busy as false.
        /// </summary>
        private bool checkAnswer(string a, Boolean busy)
        {
            if (a.Equals(""))
            {
                MessageBox.Show(et.GetErrtext(39), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            else
            {
                if (a.Substring(4, 2).Equals("00"))
                {
                    return true;
                }
                else if ((a.Substring(4, 2).Equals("01")) && busy)
                {
                    return false;
                }
                MessageBox.Show(et.GetErrtext(Int32.Parse(a.Substring(4, 2))), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// The first 16 characters are eight hex status bytes, one per channel, and characters 18
        /// and 19 hold a status byte; the method returns true only when that byte is 1. On an empty
        /// reply kzus keeps its previous contents and false is returned.
        /// </summary>
        public bool HolKanalZustaende(ref int[] kzus)
        {
            string a = traffic.ReadBUSKanaele();
            if (!a.Equals(""))
            {
                int status = Convert.ToInt32(a.Substring(18, 2), 16);
                for (int i = 0; i < 8; i++)
                {
                    int kzu = Convert.ToInt32(a.Substring(i * 2, 2), 16);
                    kzus[i] = kzu;
                }
                if (status == 1)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The fields are hex pairs in the order day, month, year minus 2000, hour, minute and
        /// second. For example "0503180E0709" becomes "2024-03-05  14:07:09", with two spaces
        /// between date and time; an empty reply gives the localized "ungültig".
        /// </summary>
        public string HolUhrDat()
        {
            string a = traffic.ReadBUSTime();
            if (!a.Equals(""))
            {
                DateTime dt = new DateTime(Convert.ToInt32(a.Substring(4, 2), 16) + 2000,
                    Convert.ToInt32(a.Substring(2, 2), 16), Convert.ToInt32(a.Substring(0, 2), 16),
                    Convert.ToInt32(a.Substring(6, 2), 16), Convert.ToInt32(a.Substring(8, 2), 16),
                    Convert.ToInt32(a.Substring(10, 2), 16 ));
                return dt.ToString("yyyy-MM-dd  HH:mm:ss");
            }
            return MultiLang.ml.ml_string(226,"ungültig");
        }

        /// <summary>
        /// The PIN counts as active only when characters 4 and 5 of the reply are "01"; an empty
        /// reply reads as inactive.
        /// </summary>
        public Boolean PinAktiv()
        {
            string a = traffic.ReadBUSPIN();
            if (!a.Equals(""))
            {
                if (a.Substring(4, 2).Equals("01"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Akutelle Kanalfunktion (im Direktmodus) ermitteln und ausgeben
        /// </summary>
        public void ShowAktKanalZustand()
        {
            ChannelInfo chi;
            int chIdx = GetSelectedChannel(cbKanalHD);
            // chInfo is indexed by channel number, which is the zero-based channel index plus one,
            // and HolundSetBetriebszeiten runs first with the same index.
            chi = Program.myForm.uhrMonitor1.chInfo[chIdx + 1];
            Program.myForm.HolundSetBetriebszeiten(chIdx);
            HolKanalZustaende(ref kanalZus);
            // Bit 0x80 selects EIN or AUS and the lower bits give the reason. A value of 0x91 with
            // ServiceStunden 500 and BetriebsStunden 512 shows "EIN   SERVICE"; ServiceStunden 0
            // never shows the service state.
            int temp = kanalZus[chIdx] & ~0x80;
            if (temp == 0x11 && chi.ServiceStunden != 0 && chi.BetriebsStunden >= chi.ServiceStunden) {
                // Service State
                tBxKanalIst.Text = (kanalZus[chIdx]>=0x80? MultiLang.ml.ml_string(110,"EIN") : MultiLang.ml.ml_string(111,"AUS")) + "   SERVICE";
            } else {
                tBxKanalIst.Text = (kanalZus[chIdx]>=0x80? MultiLang.ml.ml_string(110,"EIN") : MultiLang.ml.ml_string(111,"AUS")) + "   " + chi.GetGrund(kanalZus[chIdx] & ~0x80);
            }
        }

        public void ShowAktSonderProgramm()
        {
            ChannelInfo chi;
            int chIdxHD = GetSelectedChannel(cbKanalHD);
            int chIdxS = GetSelectedChannel(cbKanalS);
            // chi, the operating hours and the status byte all come from the special program
            // channel here.
            chi = Program.myForm.uhrMonitor1.chInfo[chIdxS + 1];
            Program.myForm.HolundSetBetriebszeiten(chIdxS);
            
            HolKanalZustaende(ref kanalZus);
            int temp = kanalZus[chIdxS] & ~0x80;
            if (temp == 0x11 && chi.ServiceStunden != 0 && chi.BetriebsStunden >= chi.ServiceStunden) {
                // Service State
                tbxSonderPIst.Text = MultiLang.ml.ml_string(287,"SERVICE");
            } else {
                // Values below 0x11 show Automatik; otherwise the program number is the value
                // minus 0x10, so 0x13 shows "Sonderprogramm 3".
                tbxSonderPIst.Text = temp < 0x11 ? MultiLang.ml.ml_string(131,"Automatik") : MultiLang.ml.ml_string(220,"Sonderprogramm") + " " + (temp - 0x10).ToString();
            }
            // When both selectors point at the same channel, the Istwert box is refreshed as well
            // so the two displays agree.
            if (chIdxS == chIdxHD)
            {
                if (temp == 0x11 && chi.ServiceStunden != 0 && chi.BetriebsStunden >= chi.ServiceStunden) {
                    // Service State
                    tBxKanalIst.Text = (kanalZus[chIdxHD] >= 0x80 ? MultiLang.ml.ml_string(110,"EIN") : MultiLang.ml.ml_string(111,"AUS")) + "   " + MultiLang.ml.ml_string(287,"SERVICE");
                } else {
                    tBxKanalIst.Text = (kanalZus[chIdxHD] >= 0x80 ? MultiLang.ml.ml_string(110,"EIN") : MultiLang.ml.ml_string(111,"AUS")) + "   " + chi.GetGrund(kanalZus[chIdxHD] & ~0x80);
                }
            }
        }

        /// <summary>
        /// Auslesen und Anzeigen der Uhrzeit
        /// </summary>
        public void ShowAktUhrzeit()
        {
            tBxDatIst.Text = HolUhrDat();
        }

        public void ShowPIN()
        {
            lPINZustand.Text = PinAktiv() ? MultiLang.ml.ml_string(228,"PIN aktiv") : MultiLang.ml.ml_string(120,"PIN nicht aktiv");
        }

        public void RefreshPCZeit()
        {
			// The picker shows the PC time only until the user has entered it.
			if(updatePCTime)
			{
				dateTimePicker1.Value = DateTime.Now;
			}
        }

        /// <summary>
        /// Kanalselektion auswerten
        /// </summary>
        /// <returns>CHANNEL_B = 0, CHANNEL_1 = 1, ... CHANNEL_4 = 4</returns>
        private int GetSelectedChannel(ComboBox cbitem)
        {
            // The number after the last space is parsed and one is subtracted, so "Kanal 3" gives
            // 2; no selection gives 0.
            string temp = (string)cbitem.SelectedItem;
            if (temp == null) return 0;
            return int.Parse(temp.Substring(temp.LastIndexOf(" "))) - 1;
        }

		private void bTasteSend_Click(object sender, EventArgs e)
		{
			// Reads key values from the device: a 6-character reply holds one key at characters 4
			// and 5, and a longer reply also holds a second key at characters 6 and 7, each
			// converted with hex2Ascii.
			string cmd = "K0154"; // Feste, gleiche Länge
			string respond = traffic.WriteandReadBUS(cmd, Timeouts.tXportAnswer); // nach Taste holen 500ms
			if (!respond.Equals(""))
			{
				if (respond.Length == 6)
				{
					lTastenWert.Text = traffic.hex2Ascii(respond.Substring(4, 2));
				}
				else
				{
					lTastenWert.Text = traffic.hex2Ascii(respond.Substring(4, 2)) + " " + traffic.hex2Ascii(respond.Substring(6, 2));
				}
			}
		}
		
		/// <summary>
		/// Kanalvarianten an NextActionChannel-Setting anpassen 
		/// </summary>
		public void ReinitialiseChannels()
		{
			// The action list is rebuilt with the same 15 entries and its previous index is
			// restored; that index stays valid because the count does not change.
			int selIndexS = cbActionS.SelectedIndex;
			cbActionS.Items.Clear();
			cbActionS.Items.Add(MultiLang.ml.ml_string(131,"Automatik"));
            for (int i = 1; i < 15; i++)
            {
            	// In der SWI wird der Wert um eins geshiftet gezählt, somit wird im Array der Eintrag für den eingestellten Wert + 1 referenziert und der Default-Wert in Position 0 bleibt auf "Automatik"
            	this.cbActionS.Items.Add(MultiLang.ml.ml_string(220,"Sonderprogramm") + " " + i);
            }
            cbActionS.SelectedIndex = selIndexS;

			int selIndexHD = cbKanalHD.SelectedIndex;
            int selIndexS2 = cbKanalS.SelectedIndex;
            int selIndexB = cbKanalB.SelectedIndex;
            // After Clear the lists start again from channels 1 to 4 and InitChannels then adjusts
            // them to the device. The old indices are -1 inside InitChannels at that point, so the
            // restore happens here instead.
            cbKanalHD.Items.Clear();
            cbKanalS.Items.Clear();
            cbKanalB.Items.Clear();
            
            for (int i = 1; i < 5; i++)
            {
                this.cbKanalHD.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
                this.cbKanalS.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
                this.cbKanalB.Items.Add(MultiLang.ml.ml_string(70,"Kanal") + " " + i);
            }
            // skipHandler stops the three selection changes below from reading the bus once per
            // list.
            skipHandler = true;
            InitChannels();
            cbKanalB.SelectedIndex = selIndexB;
            cbKanalHD.SelectedIndex = selIndexHD;
            cbKanalS.SelectedIndex = selIndexS2;
			skipHandler = false;
            
            // Neu auslesen, da eben ein anderer Kanal möglich wurde
            // wenn das Fenster gerade überhaupt aktiv ist
            if (Form1.mode == Form1.Mode.DIREKT || Form1.mode == Form1.Mode.MONITOR)
            {
	            // A single refresh runs afterwards, and only in the modes where this view is in
	            // use.
	            ShowAktKanalZustand();
	            ShowAktSonderProgramm();
	        }
		}

		public void UhrSetzen_Disposed(object sender, EventArgs e)
		{
   			// A new delegate for the same target and method compares equal, so this removes the
   			// handler added in the constructor.
   			MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
		}

        protected virtual void ml_UpdateControls()
        {
            // Runs on every language change: it relabels every control and replaces combo items in
            // place so their indices keep their meaning, with actions in the order Automatik,
            // Hand, Dauer AUS, Dauer EIN, Timer and Zufall as bSendHD_Click expects.
            bSendB.Text = MultiLang.ml.ml_string(94,"Senden");
            bSendDT.Text = MultiLang.ml.ml_string(94,"Senden");
            bSendHD.Text = MultiLang.ml.ml_string(94,"Senden");
            bSendP.Text = MultiLang.ml.ml_string(94,"Senden");
            bSendS.Text = MultiLang.ml.ml_string(94,"Senden");
            bTimerAbbr.Text = MultiLang.ml.ml_string(61,"Abbruch");
            bTimerSend.Text = MultiLang.ml.ml_string(94,"Senden");
            button6.Text = MultiLang.ml.ml_string(130,"Löschen");
            bZufallAbbr.Text = MultiLang.ml.ml_string(61,"Abbruch");
            bZufallSend.Text = MultiLang.ml.ml_string(94,"Senden");
            cbActionHD.Items[0] = MultiLang.ml.ml_string(131,"Automatik");
            cbActionHD.Items[1] = MultiLang.ml.ml_string(132,"Hand");
            cbActionHD.Items[2] = MultiLang.ml.ml_string(133,"Dauer AUS");
            cbActionHD.Items[3] = MultiLang.ml.ml_string(134,"Dauer EIN");
            cbActionHD.Items[4] = MultiLang.ml.ml_string(135,"Timer");
            cbActionHD.Items[5] = MultiLang.ml.ml_string(136,"Zufall");
            cbTimerZustand.Items[0] = MultiLang.ml.ml_string(110,"EIN");
            cbTimerZustand.Items[1] = MultiLang.ml.ml_string(111,"AUS");
            cbZufall.Items[0] = MultiLang.ml.ml_string(116,"Zufall AUS");
            cbZufall.Items[1] = MultiLang.ml.ml_string(117,"Unterbrechungen");
            cbZufall.Items[2] = MultiLang.ml.ml_string(118,"Verschiebungen");
            groupBox1.Text = MultiLang.ml.ml_string(109,"Direktbefehle - Zugriff auf die Uhr");
            lBetrieb.Text = MultiLang.ml.ml_string(129,"Reset Betriebs-");
            lDatSet.Text = MultiLang.ml.ml_string(128,"Datum/Uhrzeit");
            lHandDauer.Text = MultiLang.ml.ml_string(125,"Hand/Dauer");
            lPIN.Text = MultiLang.ml.ml_string(126,"PIN");
            // The PIN state text goes back to the inactive wording until ShowPIN reads it again.
            lPINZustand.Text = MultiLang.ml.ml_string(120,"PIN nicht aktiv");
            lSoProg.Text = MultiLang.ml.ml_string(127,"SonderProgramm");
            lTimerh.Text = MultiLang.ml.ml_string(114,"h");
            lTimerm.Text = MultiLang.ml.ml_string(113,"m");
            lTimers.Text = MultiLang.ml.ml_string(112,"s");
            lTimerSet.Text = MultiLang.ml.ml_string(115,"Timer einstellen");
            lTimerZustand.Text = MultiLang.ml.ml_string(71,"Zustand");
            lUMAction.Text = MultiLang.ml.ml_string(122,"Aktion");
            lUMIstwert.Text = MultiLang.ml.ml_string(123,"Istwert");
            lUMKanal.Text = MultiLang.ml.ml_string(70,"Kanal");
            lZufall.Text = MultiLang.ml.ml_string(119,"Zufall auswählen");
            // The channel entries contain the localized "Kanal", so the channel lists must be
            // rebuilt with the new language.
            ReinitialiseChannels();
        }
	}
}
