/*
 * Shows one channel row as a WinForms control, with labels for number, name, state, reason,
 * operating hours, service hours, switch count and start date, each set as text by its setter.
 * Reason codes map to display texts through grundString, which is built from ml.ml_string lookups.
 * The control subscribes to the static MLRuntime.LanguageChanged event when created and
 * unsubscribes when disposed. On a language change it resets seven labels to column titles and
 * rebuilds the reason texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MLRuntime;
using MultiLang;

namespace LAN_Modul
{
	public class ChannelInfo : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lKNummer;
		private System.Windows.Forms.Label lKZustand;
		private System.Windows.Forms.Label lKGrund;
		private System.Windows.Forms.Label lKStund;
		private System.Windows.Forms.Label lKSchalt;
		private System.Windows.Forms.Label lKseit;
        private System.Windows.Forms.Label lKService;
        private System.Windows.Forms.Label lKName;

        private double bStu;
        /// <summary>
        /// Stored only; the label text comes separately through SetKStunden, so the two can differ.
        /// The same holds for ServiceStunden and SetKService.
        /// </summary>
        public double BetriebsStunden
        {
            get { return bStu; }
            set { bStu = value; }
        }
        private double sStu;
        public double ServiceStunden
        {
            get { return sStu; }
            set { sStu = value; }
        }

        /// <summary>
        /// Entries 0 to 31 are filled and 32 to 39 stay null. An index outside 0 to 39 throws in
        /// SetKGrund(int) and GetGrund.
        /// </summary>
        string[] grundString = new string[40];

        private System.ComponentModel.IContainer components = null;

        public ChannelInfo()
		{
            InitializeComponent();
            InitGrundStrings();
            this.Disposed += new EventHandler(ChannelInfo_Disposed);
            // The static event holds a reference to this control through the delegate until
            // ChannelInfo_Disposed removes it.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

		public void SetKNummer(string nummer)
		{
			this.lKNummer.Text = nummer;
		}

        public void SetKName(string name)
        {
            this.lKName.Text = name;
        }

		public void SetKZustand(string zustand)
		{
			this.lKZustand.Text = zustand;
		}

		public void SetKGrund(string grund)
		{
			this.lKGrund.Text = grund;
		}

        /// <summary>
        /// grundNr indexes grundString directly, so 20 gives Sonder 4.
        /// </summary>
        public void SetKGrund(int grundNr)
        {
            this.lKGrund.Text = grundString[grundNr];
        }


		public void SetKStunden(string stunden)
		{
			this.lKStund.Text = stunden;
		}

        public void SetKService(string stunden)
        {
            this.lKService.Text = stunden;
        }

		public void SetKSchaltung(string schaltungen)
		{
			this.lKSchalt.Text = schaltungen;
		}

		public void SetKDatum(string datum)
		{
			this.lKseit.Text = datum;
		}

		/// <summary>
		/// Builds one bold font from lKNummer's font and shares it with six labels; lKName keeps
		/// its own font.
		/// </summary>
		public void SetLineBold()
		{
			this.lKNummer.Font = new Font(this.lKNummer.Font, FontStyle.Bold);
			this.lKZustand.Font = this.lKNummer.Font;
			this.lKGrund.Font = this.lKNummer.Font;
			this.lKStund.Font = this.lKNummer.Font;
            this.lKService.Font = this.lKNummer.Font;
			this.lKSchalt.Font = this.lKNummer.Font;
			this.lKseit.Font = this.lKNummer.Font;
		}

        public string GetGrund(int g)
        {
            return grundString[g];
        }

        private void InitGrundStrings()
        {
            // Codes 0 to 2 share one text, as do 12 and 13, and 14 and 15.
            grundString[0] = ml.ml_string(182, "Auto");             // Auto
            grundString[1] = ml.ml_string(182, "Auto");             // Auto
            grundString[2] = ml.ml_string(182, "Auto");             // Auto
            grundString[3] = ml.ml_string(249, "Zufall 2");         // Zufall 2
            grundString[4] = ml.ml_string(250, "Zufall 1");         // Zufall 1
            grundString[5] = ml.ml_string(185, "Impuls");           // Impuls
            grundString[6] = ml.ml_string(186, "Zyklus");           // Zyklus
			grundString[7] = ml.ml_string(132, "Hand");             // Hand
            grundString[8] = ml.ml_string(187, "Treppe ext");       // Treppe ext
            grundString[9] = ml.ml_string(251, "Timer int");        // Timer int
            grundString[10] = ml.ml_string(189, "Timer ext");       // Timer ext
            grundString[11] = ml.ml_string(190, "Ferien");          // Ferien
            grundString[12] = ml.ml_string(191, "Dauer int");       // Dauer int
            grundString[13] = ml.ml_string(191, "Dauer int");       // Dauer int
            grundString[14] = ml.ml_string(192, "Dauer ext");       // Dauer ext
            grundString[15] = ml.ml_string(192, "Dauer ext");       // Dauer ext
            grundString[16] = ml.ml_string(193, "Signal");          // Signal
            // Fills index 16+i, so 17 holds Sonder 1 and 30 holds Sonder 14.
            for (int i = 1; i <= 14; i++)
                grundString[16 + i] = ml.ml_string(194, "Sonder") + " " + i;
            grundString[31] = ml.ml_string(279, "Service");          // Service
        }

        public void ChannelInfo_Disposed(object sender, EventArgs e)
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // one added in the constructor.
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        protected virtual void ml_UpdateControls()
        {
            // Overwrites any value set through the setters with the column title; lKName is not
            // touched.
            lKGrund.Text = ml.ml_string(72, "Grund");
            lKNummer.Text = ml.ml_string(70, "Kanal");
            lKSchalt.Text = ml.ml_string(74, "EIN-Schaltungen");
            lKseit.Text = ml.ml_string(75, "seit");
            lKService.Text = ml.ml_string(76, "Serv.-Stunden");
            lKStund.Text = ml.ml_string(73, "Betr.-Stunden");
            lKZustand.Text = ml.ml_string(71, "Zustand");
            
            // Later SetKGrund(int) and GetGrund calls then return texts in the new language.
            InitGrundStrings();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Each label's layout and text come from the control's resource file through
		/// ApplyResources; the order of Controls.Add sets the labels' stacking order.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelInfo));
            this.lKNummer = new System.Windows.Forms.Label();
            this.lKZustand = new System.Windows.Forms.Label();
            this.lKGrund = new System.Windows.Forms.Label();
            this.lKStund = new System.Windows.Forms.Label();
            this.lKSchalt = new System.Windows.Forms.Label();
            this.lKseit = new System.Windows.Forms.Label();
            this.lKService = new System.Windows.Forms.Label();
            this.lKName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lKNummer
            // 
            resources.ApplyResources(this.lKNummer, "lKNummer");
            this.lKNummer.Name = "lKNummer";
            // 
            // lKZustand
            // 
            resources.ApplyResources(this.lKZustand, "lKZustand");
            this.lKZustand.Name = "lKZustand";
            // 
            // lKGrund
            // 
            resources.ApplyResources(this.lKGrund, "lKGrund");
            this.lKGrund.Name = "lKGrund";
            // 
            // lKStund
            // 
            resources.ApplyResources(this.lKStund, "lKStund");
            this.lKStund.Name = "lKStund";
            // 
            // lKSchalt
            // 
            resources.ApplyResources(this.lKSchalt, "lKSchalt");
            this.lKSchalt.Name = "lKSchalt";
            // 
            // lKseit
            // 
            resources.ApplyResources(this.lKseit, "lKseit");
            this.lKseit.Name = "lKseit";
            // 
            // lKService
            // 
            resources.ApplyResources(this.lKService, "lKService");
            this.lKService.Name = "lKService";
            // 
            // lKName
            // 
            resources.ApplyResources(this.lKName, "lKName");
            this.lKName.Name = "lKName";
            // 
            // ChannelInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.Controls.Add(this.lKName);
            this.Controls.Add(this.lKService);
            this.Controls.Add(this.lKseit);
            this.Controls.Add(this.lKSchalt);
            this.Controls.Add(this.lKStund);
            this.Controls.Add(this.lKGrund);
            this.Controls.Add(this.lKZustand);
            this.Controls.Add(this.lKNummer);
            this.Name = "ChannelInfo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	
	}
}
