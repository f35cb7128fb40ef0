/*
 * Shows status read from a clock: nine ChannelInfo rows, labels for date/time, extension module
 * and PIN lock, and a box of extra values that can be hidden. Callers push data in through the
 * public Set methods. SetChannel writes the hours through SetChannelB before the state through
 * SetChannelK, because K reads back the hours B just stored. Rows live in the public chInfo array:
 * index 0 gets no number or data, 1 to 4 are the base channels, and ShowEWChannels toggles 5 to 8.
 * Label texts are rebuilt from MultiLang whenever the static LanguageChanged event fires, and that
 * subscription is removed on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LAN_Modul
{
    public class UhrMonitor : UserControl
    {
        private GroupBox groupBox1;
        private Label lEW4_txt;
        private Label lEW4_fix;
        private Label lDatUhr_txt;
        private Label lDatUhr_fix;
        private Label lPINSperre;
        private Label lPINSperre_txt;
        private GroupBox gbZusInfo;
        private Label lZINetzZeit;
        private Label lZIInbetrieb_txt;
        private Label lZIInbetrieb;
        private Label lZINetzZeit_txt;
        private Label lZIBattZeit;
        private Label lZIBattZeit_txt;
        private Label lZISoftversion;
        private Label lZISoftVerion_txt;
        private Button button1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UhrMonitor));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbZusInfo = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lZINetzZeit = new System.Windows.Forms.Label();
            this.lZIInbetrieb_txt = new System.Windows.Forms.Label();
            this.lZIInbetrieb = new System.Windows.Forms.Label();
            this.lZINetzZeit_txt = new System.Windows.Forms.Label();
            this.lZIBattZeit = new System.Windows.Forms.Label();
            this.lZIBattZeit_txt = new System.Windows.Forms.Label();
            this.lZISoftversion = new System.Windows.Forms.Label();
            this.lZISoftVerion_txt = new System.Windows.Forms.Label();
            this.lPINSperre_txt = new System.Windows.Forms.Label();
            this.lPINSperre = new System.Windows.Forms.Label();
            this.lEW4_txt = new System.Windows.Forms.Label();
            this.lEW4_fix = new System.Windows.Forms.Label();
            this.lDatUhr_txt = new System.Windows.Forms.Label();
            this.lDatUhr_fix = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbZusInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Azure;
            this.groupBox1.Controls.Add(this.gbZusInfo);
            this.groupBox1.Controls.Add(this.lPINSperre_txt);
            this.groupBox1.Controls.Add(this.lPINSperre);
            this.groupBox1.Controls.Add(this.lEW4_txt);
            this.groupBox1.Controls.Add(this.lEW4_fix);
            this.groupBox1.Controls.Add(this.lDatUhr_txt);
            this.groupBox1.Controls.Add(this.lDatUhr_fix);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // gbZusInfo
            // 
            this.gbZusInfo.BackColor = System.Drawing.Color.LightSkyBlue;
            this.gbZusInfo.Controls.Add(this.button1);
            this.gbZusInfo.Controls.Add(this.lZINetzZeit);
            this.gbZusInfo.Controls.Add(this.lZIInbetrieb_txt);
            this.gbZusInfo.Controls.Add(this.lZIInbetrieb);
            this.gbZusInfo.Controls.Add(this.lZINetzZeit_txt);
            this.gbZusInfo.Controls.Add(this.lZIBattZeit);
            this.gbZusInfo.Controls.Add(this.lZIBattZeit_txt);
            this.gbZusInfo.Controls.Add(this.lZISoftversion);
            this.gbZusInfo.Controls.Add(this.lZISoftVerion_txt);
            resources.ApplyResources(this.gbZusInfo, "gbZusInfo");
            this.gbZusInfo.Name = "gbZusInfo";
            this.gbZusInfo.TabStop = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lZINetzZeit
            // 
            resources.ApplyResources(this.lZINetzZeit, "lZINetzZeit");
            this.lZINetzZeit.Name = "lZINetzZeit";
            // 
            // lZIInbetrieb_txt
            // 
            resources.ApplyResources(this.lZIInbetrieb_txt, "lZIInbetrieb_txt");
            this.lZIInbetrieb_txt.Name = "lZIInbetrieb_txt";
            // 
            // lZIInbetrieb
            // 
            resources.ApplyResources(this.lZIInbetrieb, "lZIInbetrieb");
            this.lZIInbetrieb.Name = "lZIInbetrieb";
            // 
            // lZINetzZeit_txt
            // 
            resources.ApplyResources(this.lZINetzZeit_txt, "lZINetzZeit_txt");
            this.lZINetzZeit_txt.Name = "lZINetzZeit_txt";
            // 
            // lZIBattZeit
            // 
            resources.ApplyResources(this.lZIBattZeit, "lZIBattZeit");
            this.lZIBattZeit.Name = "lZIBattZeit";
            // 
            // lZIBattZeit_txt
            // 
            resources.ApplyResources(this.lZIBattZeit_txt, "lZIBattZeit_txt");
            this.lZIBattZeit_txt.Name = "lZIBattZeit_txt";
            // 
            // lZISoftversion
            // 
            resources.ApplyResources(this.lZISoftversion, "lZISoftversion");
            this.lZISoftversion.Name = "lZISoftversion";
            // 
            // lZISoftVerion_txt
            // 
            resources.ApplyResources(this.lZISoftVerion_txt, "lZISoftVerion_txt");
            this.lZISoftVerion_txt.Name = "lZISoftVerion_txt";
            // 
            // lPINSperre_txt
            // 
            resources.ApplyResources(this.lPINSperre_txt, "lPINSperre_txt");
            this.lPINSperre_txt.Name = "lPINSperre_txt";
            // 
            // lPINSperre
            // 
            resources.ApplyResources(this.lPINSperre, "lPINSperre");
            this.lPINSperre.Name = "lPINSperre";
            // 
            // lEW4_txt
            // 
            resources.ApplyResources(this.lEW4_txt, "lEW4_txt");
            this.lEW4_txt.Name = "lEW4_txt";
            // 
            // lEW4_fix
            // 
            resources.ApplyResources(this.lEW4_fix, "lEW4_fix");
            this.lEW4_fix.Name = "lEW4_fix";
            // 
            // lDatUhr_txt
            // 
            resources.ApplyResources(this.lDatUhr_txt, "lDatUhr_txt");
            this.lDatUhr_txt.Name = "lDatUhr_txt";
            // 
            // lDatUhr_fix
            // 
            resources.ApplyResources(this.lDatUhr_fix, "lDatUhr_fix");
            this.lDatUhr_fix.Name = "lDatUhr_fix";
            // 
            // UhrMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UhrMonitor";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbZusInfo.ResumeLayout(false);
            this.gbZusInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;

        #region Konstruktoren

        /// <summary>
        /// Holds nine rows, indexed 0 to 8. Every Set and Get method indexes it directly, so a
        /// channel number outside 0 to 8 throws IndexOutOfRangeException.
        /// </summary>
        public ChannelInfo[] chInfo = new ChannelInfo[9];

        public UhrMonitor()
        {
            InitializeComponent();
            this.InitChannels();
            // LanguageChanged is static, so without this handler the event would keep the control
            // reachable after disposal; UhrMonitor_Disposed removes the subscription again.
            this.Disposed += new EventHandler(this.UhrMonitor_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        #endregion


        void InitChannels()
        {
            // dv is the default date given to every channel row at start-up.
            DateTime dv = new DateTime(2010, 1, 12);

            for (int i = 0; i < 9; i++)
            {
                chInfo[i] = new ChannelInfo();
                // Rows are stacked 28 pixels apart from y = 90, so row 0 sits at 90 and row 8 at
                // 314 inside groupBox1.
                chInfo[i].Location = new Point(20, 28 * i + 90);
                groupBox1.Controls.Add(chInfo[i]);
                
            }
            // Starts at 1 because row 0 gets no C-number and no default data, only the bold line
            // below.
            for (int i = 1; i < 9; i++)
            {
                chInfo[i].SetKNummer( MultiLang.ml.ml_string(208, "C")+i.ToString());  //"C"
                // Defaults are off, reason 0, 0.0 operating and service hours.
                SetChannel(i, false, 0, 0.0, 0.0, 23412, dv);
            }
            chInfo[0].SetLineBold();
            // Rows 5 to 8 stay hidden until ShowEWChannels(true) is called.
            ShowEWChannels(false);
        }

        /// <summary>
        /// Each call first makes rows 1 to 4 visible again, so hiding from an earlier type does not
        /// stick. Types 6 and 32 hide row 2 and then, through the goto into case 7, rows 3 and 4,
        /// leaving one row. Types 7 and 33 hide rows 3 and 4, leaving two. Any other value shows
        /// all four. Rows 0 and 5 to 8 are not touched.
        /// </summary>
        public void InitChannelDisplay(int typ)
        {
            for (int i = 1; i < 5; i++)
            {
                chInfo[i].Visible = true;

            }
            switch (typ)
            {
                case 6:
                case 32:
                    chInfo[2].Visible = false;
                    goto case 7;
                case 7:
                case 33:
                    chInfo[3].Visible = false;
                    chInfo[4].Visible = false;
                    break;

            }
        }

        public void ShowEWChannels(bool show)
        {
            for (int i = 5; i < 9; i++)
            {
                chInfo[i].Visible = show;
            }

        }

        /// <summary>
        /// Relies on the hours already stored by SetChannelB. Reason 17 becomes 31 when the stored
        /// operating hours reach the service hours. Example: 120.0 operating and 100.0 service with
        /// reason 17 gives 31. With service 0.0 the check is skipped and 17 stays.
        /// </summary>
        public void SetChannelK(int nbr, bool zustand, int grund)
        {
            chInfo[nbr].SetKZustand(zustand ? MultiLang.ml.ml_string(110, "EIN") : MultiLang.ml.ml_string(111, "AUS"));    //EIN AUS

            double banz = chInfo[nbr].BetriebsStunden;
            double sanz = chInfo[nbr].ServiceStunden;
            if (grund == 17)    // der Schalter wurde eingeschaltet
            {
                if (banz >= sanz && sanz != 0)
                    grund = 31;     // Betriebsst > Servicest.
            }
            chInfo[nbr].SetKGrund(grund);

        }

        /// <summary>
        /// Besides filling the labels with one-decimal text, keeps the raw hour values on the row,
        /// where SetChannelK and the two getters read them back.
        /// </summary>
        public void SetChannelB(int nbr, double stunden, double servicestd, Int32 schaltungen, DateTime dat)
        {
            System.Console.WriteLine( MultiLang.ml.ml_string(209, "Kanal: ")+nbr); //"Kanal: "
            chInfo[nbr].SetKStunden(stunden.ToString("0.0"));
            chInfo[nbr].SetKService(servicestd.ToString("0.0"));
            chInfo[nbr].BetriebsStunden = stunden;
            chInfo[nbr].ServiceStunden = servicestd;
            chInfo[nbr].SetKSchaltung(schaltungen.ToString());
            // ToShortDateString formats with the current culture, so the date text follows the
            // machine's regional settings.
            chInfo[nbr].SetKDatum(dat.ToShortDateString());
        }
        /// <summary>
        /// Only the array slot changes; groupBox1.Controls is not touched here.
        /// </summary>
        public void CopyChannelInfo(ChannelInfo von, int kanal)
        {
            System.Console.WriteLine("Copy KanalInfo Nr. " + kanal);
            chInfo[kanal] = von;
        }

        /// <summary>
        /// The order B then K is required; see SetChannelK.
        /// </summary>
        public void SetChannel(int nbr, bool zustand, int grund, double stunden, double servicestd, Int32 schaltungen, DateTime dat)
        {
            this.SetChannelB(nbr, stunden, servicestd, schaltungen, dat);
            this.SetChannelK(nbr, zustand, grund);

        }

        public void SetChannelName(int nbr, String name)
        {
            chInfo[nbr].SetKName(name);
        }
        public void SetDateTime(String dt)
        {
            lDatUhr_txt.Text = dt;
        }
        public void SetEW4da(bool da)
        {
            lEW4_txt.Text = da ? MultiLang.ml.ml_string(210, "vorhanden") : MultiLang.ml.ml_string(90, "nicht vorhanden");  //"vorhanden""nicht vorhanden"
        }
        public void SetPINaktive(bool active)
        {
            if (active)
            {
                lPINSperre_txt.Text = MultiLang.ml.ml_string(211, "aktiv"); //"aktiv"
            }
            else
            {
                lPINSperre_txt.Text = MultiLang.ml.ml_string(212, "nicht aktiv");   //"nicht aktiv"
            }
        }

        /// <summary>
        /// Returns the value last stored by SetChannelB, which is 0.0 for rows 1 to 8 after
        /// construction.
        /// </summary>
        public Double GetChannelBetriebsZeit(int k)
        {
            return chInfo[k].BetriebsStunden;
        }

        public Double GetChannelServiecezeit(int k)
        {
            return chInfo[k].ServiceStunden;
        }


        /// <summary>
        /// Decodes one hex string per value index n; indexes other than 0 to 3 are ignored. Every
        /// case reads at least eight hex digits through Substring, so a shorter string throws.
        /// </summary>
        public void SetZusatzInfo(Int32 n, String wert)
        {
            String ts;
            Int32 i1;
            Int32 i2;
            Double f;

            switch (n)
            {
                case 0:
                    ts = hex2Ascii(wert);
                    // Example: "30313233" decodes to "0123" and is shown as "01.23".
                    lZISoftversion.Text = ts.Substring(0, 2) + "." + ts.Substring(2, 2);
                    break;
                case 1:
                    // Bytes come low first. Example "10270000": i1 = 0x10 + 0x27 * 256 = 10000 and
                    // i2 = 0, so f = 10000, and after the division by 10 the label reads "1000.0
                    // h".
                    i1 = Convert.ToInt32(wert.Substring(0, 2), 16) + Convert.ToInt32(wert.Substring(2, 2), 16) * 256;
                    i2 = Convert.ToInt32(wert.Substring(4, 2), 16) + Convert.ToInt32(wert.Substring(6, 2), 16) * 256;
                    f = (i2 << 16) + i1;
                    f = f / 10;
                    // The format pads to at least two integer digits, so 5.0 is shown as "05.0 h".
                    lZIBattZeit.Text = f.ToString("00.0 h");
                    break;
                case 2:
                    i1 = Convert.ToInt32(wert.Substring(0, 2), 16) + Convert.ToInt32(wert.Substring(2, 2), 16) * 256;
                    i2 = Convert.ToInt32(wert.Substring(4, 2), 16) + Convert.ToInt32(wert.Substring(6, 2), 16) * 256;
                    // Same two little-endian words as case 1, shown in the mains-time label.
                    f = (i2 << 16) + i1;
                    f = f / 10;
                    lZINetzZeit.Text = f.ToString("00.0 h");
                    break;
                case 3:
                    Int32 tag = Convert.ToInt32(wert.Substring(0, 2), 16);
                    Int32 monat = Convert.ToInt32(wert.Substring(2, 2), 16);
                    // The year is four hex digits read as one number, not byte-swapped like the
                    // words in cases 1 and 2.
                    Int32 jahr = Convert.ToInt32(wert.Substring(4, 4), 16);
                    lZIInbetrieb.Text = tag.ToString("00") + "." + monat.ToString("00") + "." + jahr.ToString("0000");
                    break;
            }

        }

        public void ShowZusatzInfo()
        {
            gbZusInfo.Visible = true;
        }

        /// <summary>
        /// Only hides the box, and its values stay. ShowZusatzInfo makes it visible again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            gbZusInfo.Visible = false;
        }

        /// <summary>
        /// Turns each pair of hex digits into one character code. An empty input returns "", and an
        /// odd length makes the last Substring(0, 2) throw.
        /// </summary>
        String hex2Ascii(String str)
        {
            String tstr = "";
            while (str.Length > 0)
            {
                tstr += Convert.ToChar(Convert.ToUInt32(str.Substring(0, 2), 16)).ToString();
                str = str.Substring(2);
            }
            return tstr;
        }

        public void UhrMonitor_Disposed(object sender, EventArgs e)
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in the constructor.
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        /// <summary>
        /// Also resets lEW4_txt and lPINSperre_txt to their default texts, so after a language
        /// change they show those until SetEW4da or SetPINaktive runs again. The C-numbers of rows
        /// 1 to 8 are rebuilt as in InitChannels.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            button1.Text = MultiLang.ml.ml_string(79, "Schließen");
            gbZusInfo.Text = MultiLang.ml.ml_string(78, "Zusatz-Info");
            groupBox1.Text = MultiLang.ml.ml_string(77, "Monitor - Statusinformation aus der Uhr");
            lDatUhr_fix.Text = MultiLang.ml.ml_string(93, "Datum/Uhrzeit:");
            lEW4_fix.Text = MultiLang.ml.ml_string(91, "Erweiterungs-Modul:");
            lEW4_txt.Text = MultiLang.ml.ml_string(90, "nicht vorhanden");
            lPINSperre.Text = MultiLang.ml.ml_string(89, "PIN:");
            lPINSperre_txt.Text = MultiLang.ml.ml_string(88, "nicht aktiviert");
            lZIBattZeit_txt.Text = MultiLang.ml.ml_string(85, "Batterie-Zeit");
            lZIInbetrieb_txt.Text = MultiLang.ml.ml_string(81, "Inbetriebnahme");
            lZINetzZeit_txt.Text = MultiLang.ml.ml_string(83, "Netz-Zeit");
            lZISoftVerion_txt.Text = MultiLang.ml.ml_string(87, "Software-Version");

            for (int i = 1; i < 9; i++)
                chInfo[i].SetKNummer(MultiLang.ml.ml_string(208, "C") + i.ToString());     //"C"
        }
    }
}
