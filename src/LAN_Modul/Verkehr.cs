/*
 * Talks to a bus device over the Ethernet link by sending short ASCII command strings and waiting
 * for one framed answer per command. WriteandReadBUSBuffer sends through Form1.eth, then
 * busy-polls EtherNet's static haveRx and rxString until a frame is complete or a timer fires, and
 * strips the frame's first character. Each command method checks the answer's four-character
 * prefix and returns a substring or a fallback. SendLANModeCommand fills UhrenListe with up to 16
 * devices found on the bus; Switch2LANMode and the Get methods then take an index into that list.
 */
using System;
using System.Text;
using SocketSystem;
using MultiLang;
using System.Timers;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace LAN_Modul
{
    public class Verkehr
    {
        public delegate void CallBack_Bus(bool clr);

        private EtherNet eth;

        /// <summary>
        /// Set by OnTimeout on a timer thread and read by the polling loop, hence volatile.
        /// </summary>
        private volatile bool timedOut = false;

        // Liste von allen UHren im Netz
        private UhrenListe alleUhren = new UhrenListe();
        //---------------------------------------------------------
        private class UhrenListe
        {
            /// <summary>
            /// Parallel arrays of 16 entries, indexed by discovery order; indexes are not
            /// range-checked.
            /// </summary>
            private int[] sn;
            private int[] typ;
            private String[] name;
            private int anzahl = 0;
            public int Anzahl
            {
                set { anzahl = value; }
                get { return anzahl; }
            }

            /// <summary>
            /// Parallel to GTypName: the type number at position i gets the name at position i.
            /// </summary>
            private int[] GTypNummer = {
                6,  //verweis auf Typnnummer aus gTypNummer
                7,
                8,
                32,
                33,
                34,
            };

            private string[] GTypName = {
                "TR 641 top2 RC",      //verweis auf Typnnummer aus gTypNummer
                "TR 642 top2 RC",
                "TR 644 top2 RC",
                "TR 641 top2",
                "TR 642 top2",
                "TR 644 top2"
            };

            public UhrenListe()
            {
                sn = new int[16];
                typ = new int[16];
                name = new string[16];
            }

            // Getter + Setter
            public int GetSerinum(int n)
            {
                return sn[n];
            }
            public void SetSerinum(int n, int wert)
            {
                sn[n] = wert;
            }
            public int GetTyp(int n)
            {
                return typ[n];
            }

            /// <summary>
            /// Stores the number and resolves the name in one step; a number not found in
            /// GTypNummer gets the localized Unbekannt text.
            /// </summary>
            public void SetTyp(int n, int wert)
            {
                typ[n] = wert;

                for (int i = 0; i < GTypNummer.Length; i++)
                {
                    if (GTypNummer[i] == wert)
                    {
                        name[n] = GTypName[i];
                        return;
                    }
                }

                // ansonsten der Fehlercode zurück gegeben
                name[n] = ml.ml_string(229, "Unbekannt");
            }
            public string GetTypName(int n)
            {
                return name[n];
            }


        }
        public Verkehr()
        {
        }

        public string GetTypName(int n) 
        { return alleUhren.GetTypName(n); }

        public int GetGeraetSerinum(int n)
        {
            return alleUhren.GetSerinum(n);
        }

        public int GetGeraetTyp(int n)
        {
            return alleUhren.GetTyp(n);
        }

        public int GetAnzahlUhren()
        {
            return alleUhren.Anzahl;
        }

        public void SetETH(EtherNet ethernet)
        {
            eth = ethernet;
        }

        public int SendLANModeCommand() {
            string strCmd;
            string srecv;
            // The progress bar callback gets true once per wait and false on each idle polling
            // pass.
            CallBack_Bus cbb = new CallBack_Bus(Program.myForm.ucFindXP1.UpdateProgressbar);

            strCmd = "T02624C";     // alle touch-Uhren anzeigen
            // Later loop rounds send an empty command, which transmits nothing and only waits for
            // further answers within the same timeout.
            srecv = WriteandReadBUS(strCmd,Timeouts.tBusSeriunumWait,cbb);
            
            strCmd = "";
            int count = 0;
            // The loop ends when a wait returns nothing or at 16 entries. A usable answer has at
            // least 16 chars and prefix 626C: chars 4 to 11 hold the serial and chars 12 to 13 the
            // type, both hex. For example, 626C0001E24006 gives serial 123456 and type 6. Other
            // answers are skipped.
            while (!srecv.Equals(""))
            {
                if (srecv.Length >= 16 && srecv.Substring(0, 4).Equals("626C")) { 
                    alleUhren.SetTyp(count,System.Convert.ToInt32(srecv.Substring(12, 2),16));
                    alleUhren.SetSerinum(count, System.Convert.ToInt32(srecv.Substring(4, 8), 16) );
                    count++;

                    if (count == 16) {
                        break;
}
                }
                srecv = WriteandReadBUS(strCmd,Timeouts.tBusSeriunumWait,cbb);
            }
            alleUhren.Anzahl = count;

            return alleUhren.Anzahl;
        }

        public bool Switch2LANMode(int nbr)
        {
            string strCmd,answer;

            // The serial is appended as 8 uppercase hex digits, e.g. 123456 becomes 0001E240.
            strCmd = "T0661" + "4C" + alleUhren.GetSerinum(nbr).ToString("X8");
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait,null);
            // Success needs prefix 616C followed by 00.
            if (!answer.Equals("") && answer.Substring(0, 4).Equals("616C"))
            {
                if (answer.Substring(4, 2).Equals("00"))
                    return true;
            }

            return false;
        }
        public void ReleaseUhr()
        {
            string strCmd, answer;

            strCmd = "T016158";                 // Switch to Release 
            // The answer is not checked.
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);
        }

        public string ReadVersion()
        {
            string strCmd, answer;

            strCmd = "K0156";              // Version lesen
            answer = WriteandReadBUS(strCmd,Timeouts.tBusCmdWait,null);

             // Needs at least 23 chars; chars 4 to 11 are four hex-coded characters, e.g. 41424344
             // gives ABCD. Otherwise the method returns 0.0.
             if (answer.Equals("") || answer.Length < 23)
                 return "0.0";
             else {
                string s1 = answer.Substring(4, 8);     // Version
                return hex2Ascii(s1);
            }
        }

        public string ReadModulName()       // Besser: Modulname jedesmal aus topLAN4 auslesen
        {
            string strCmd, answer;

            strCmd = "K024E47";              // Kommando zum Lesen Modul Name
            // Waits with tXportAnswer instead of tBusCmdWait.
            answer = WriteandReadBUS(strCmd, Timeouts.tXportAnswer, null);
            
            if (answer.Equals("") || answer.Length < 4 || !(answer.Substring(0, 4).Equals("6B4E")))
                return "NOLANC ";
            else
            {
                // Everything after the prefix is decoded pairwise, so the name length follows the
                // answer length.
                return hex2Ascii(answer.Substring(4));       
            }
        }

        public string WriteModulName(string name)       // Besser: Modulname jedesmal aus topLAN4 auslesen
        {
            string hexName = Ascii2Hex(name);
            // Pads to at least 42 hex digits (21 bytes), e.g. AB becomes 4142 plus 19 pairs of 00.
            // Longer names are sent whole.
            while (hexName.Length < 42)
                hexName = hexName + "00";
            string strCmd = "K174E53";              // Kommando zum Schreiben Modul Name
            strCmd += hexName;

            string answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);         
            // Returns the answer without its first character, unchecked.
            return answer;
        }

        public string ReadBUSTime()
        {
           string strCmd, answer;

            strCmd = "T02625A";              // Zeit lesen
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait,null);
            
            // Returns the 12 chars that follow the prefix.
            if (!answer.Equals("") && answer.Substring(0, 4).Equals("627A"))
                return answer.Substring(4, 12);
            else
                return "";
        }

        public string ReadBUSZusInfo(int welche)
        {
            string strCmd, answer;

            // welche is sent as two hex digits. The answer loses six chars: the prefix and the two
            // after it.
            strCmd = "T036249" + welche.ToString("X2");
            answer = WriteandReadBUS(strCmd,Timeouts.tBusCmdWait,null);
            
            if (!answer.Equals("") && answer.Substring(0, 4).Equals("6269"))
            {
                return answer.Substring(6);       // Ohne Fehlercode
            } else
                return "";
        }

        public string ReadBUSKanaele()
        {
            string strCmd, answer;

            strCmd = "T02624B";              
            answer = WriteandReadBUS(strCmd,Timeouts.tBusCmdWait,null);
            
            if (!answer.Equals("") && answer.Substring(0, 4).Equals("626B"))
            {
                return answer.Substring(4);       
            } else
                return "";
        }

        public string ReadBUSKanalNamen(int kanal)
        {
            string strCmd, answer;

            // The channel is sent as two hex digits; only the prefix is cut from the answer.
            strCmd = "T03624E" + kanal.ToString("X2");
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);

            if (!answer.Equals("") && answer.Substring(0, 4).Equals("626E"))
            {
                return answer.Substring(4);       // Ohne Fehlercode
            } else
                return "";
        }

        public string ReadBUSBetriebsZaehler(int kanal)
        {
            string strCmd, answer;

            strCmd = "T036242" + kanal.ToString("X2");
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);
            
            if (!answer.Equals("") && answer.Substring(0, 4).Equals("6262"))
            {
                return answer.Substring(4);       // Ohne Fehlercode
            } else
                return "";
        }

        public string ReadBUSPIN()
        {
            string strCmd, answer;

            strCmd = "T026250";
            answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);

            if (!answer.Equals("") && answer.Substring(0, 4).Equals("6270"))
            {
                return answer.Substring(4);       
            } else
                return "";
        }

        public string WriteModulIPAddr(string ipAdresse)      
        {
            // The address text is hex-coded with no padding or length check.
            string hexAdresse = Ascii2Hex(ipAdresse);
            string strCmd = "K1349";              
            strCmd += hexAdresse;

            string answer = WriteandReadBUS(strCmd, Timeouts.tBusCmdWait, null);
            return answer;
        }

        public string WriteandReadBUS(string cmd, int timeOut,CallBack_Bus cbb = null)
        {
            // ASCIIEncoding turns characters above 127 into a question mark.
            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
            return WriteandReadBUSBuffer(asen.GetBytes(cmd), timeOut,cbb);
        }

        public string WriteandReadBUSBuffer(byte[] buffer, int to,CallBack_Bus cbb)
        {
            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
            // cmd muss so aufgebaut sein (hex-Code im Handbuch): z.B. T012425<CR>
            // gefolgt von der zugeh&ouml;rigen Taste (z.B. OK) 
            // Antwort ist dann: 6125 TS1
            // TS1 ist vom BUSMODUL und ist ignorierbar
      
            // Timeout verweigert, wenn ein Device in LANMode Hex 2 hat

            // timeout timer
            System.Timers.Timer aTimer = new System.Timers.Timer(to);
            // The interval is in milliseconds; the timer fires on its own thread and only flips
            // timedOut.
            aTimer.Elapsed += new ElapsedEventHandler(OnTimeout);
            timedOut = false;
            aTimer.Start();            


            if (buffer.Length != 0)
            {
                if (buffer[0] == 0x54 || buffer[0] == 0x4B)     // T + K
                    Console.WriteLine(asen.GetString(buffer));

                // Clearing before the send keeps earlier received text from being taken as this
                // answer. The send goes through Form1.eth, not the eth field, and the answer
                // arrives in EtherNet's shared statics, so only one exchange may run at a time.
                EtherNet.ClearRX();
                Form1.eth.WriteNet(buffer);
            }

            if (cbb != null)
                cbb(true);

            string receive = "";
            while (timedOut == false)
            {
                if (EtherNet.haveRx == true)
                {
                    EtherNet.haveRx = false;
                    receive = EtherNet.rxString;
                    EtherNet.ClearRX();

                    // checksum: array umwandeln, erstes byte ist chechsum
                    byte[] empfangen = asen.GetBytes(receive);
                    // The first character sets the frame length: the frame is complete when the
                    // characters after it number its code minus 32, e.g. ( (code 40) means 8 more.
                    // Further chunks are appended until then or until the timeout, in which case
                    // the partial text is returned.
                    byte checksumme = empfangen[0];
                    while (receive.Length - 1 != checksumme - 32 && timedOut == false)
                    {
                        if (EtherNet.haveRx == true)
                        {
                            EtherNet.haveRx = false;
                            receive = receive + EtherNet.rxString;
                            EtherNet.ClearRX();
                        }
                    }
                    break;
                }
                if (cbb != null)
                    cbb(false);
            }
            Console.WriteLine("Answer: " + receive + "  TimeOut: " + timedOut);
            aTimer.Close();

            // An empty result means nothing arrived before the timeout.
            if (!receive.Equals(""))
                receive = receive.Substring(1);      // die CheckSum löschen

            return receive;
        }

        public void OnTimeout(object source, ElapsedEventArgs e)
        {
            timedOut = true;
        }


        //------------------------------------------------------------------
        public string hex2Ascii(string str)
        {
            string hlp = "";
            string hlp2 = "";
            // Takes two hex digits per character, e.g. 4142 gives AB.
            while (str.Length > 0)
            {
                hlp = str.Substring(0, 2);
                hlp2 += System.Convert.ToChar((System.Convert.ToUInt32(hlp, 16))).ToString();
                str = str.Substring(2);
            }
            return hlp2;
        }

        //------------------------------------------------------------------
        private string Ascii2Hex(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // Codes below 16 give one digit and codes above 255 give more than two (a tab
                // becomes 9), so the result then no longer splits into pairs.
                sb.Append(System.Convert.ToInt32(str[i]).ToString("x"));
            }
            return sb.ToString().ToUpper();
        }
    }
}
