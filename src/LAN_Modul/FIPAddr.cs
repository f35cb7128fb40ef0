/*
 * Dialog that takes a new IP address for the LAN module, sends it over a short-lived network
 * connection, and then closes with OK after a fixed wait. Pressing OK validates the text through
 * XPORTFind, opens the connection to MyIPAddr and MyIPPort, writes the address through Verkehr and
 * closes the connection at once. Two timers then run side by side: one fills the progress bar, the
 * other ends the dialog. The constructor sets only the address, so the port stays 0 unless the
 * caller sets MyIPPort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MultiLang;

namespace LAN_Modul
{
	/// <summary>
	/// Dialog, um dem LAN-Modul eine neue IP-Adresse zu übertragen.
	/// </summary>
	public class FIPAddr : System.Windows.Forms.Form
	{
		private Verkehr traffic;
		private System.Windows.Forms.Timer timerWait;
		private System.Windows.Forms.Timer timerProgress;

		private string myIPAddr;
		private short myIPPort;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label lUebertragung;
		private System.Windows.Forms.TextBox tBxFIP_IP;
		private System.Windows.Forms.Label lFIPIP;

		public string MyIPAddr
		{
			get { return myIPAddr; }
			set { myIPAddr = value; }
		}

		public short MyIPPort
		{
			get { return myIPPort; }
			set { myIPPort = value; }
		}

		private System.Windows.Forms.MaskedTextBox[] mtbIPAddr = new System.Windows.Forms.MaskedTextBox[4];
		private System.Windows.Forms.MaskedTextBox[] mtbNetMask = new System.Windows.Forms.MaskedTextBox[4];
		private System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="ipAddr">aktuelle IP-Adresse des Moduls</param>
		public FIPAddr(string ipAddr)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			traffic = new Verkehr();

			// Wartezeit, bis das Modul die neue Adresse übernommen hat
			timerWait = new System.Windows.Forms.Timer();
			timerWait.Interval = 15000;
			timerWait.Tick += new EventHandler(timerWait_Tick);

			timerProgress = new System.Windows.Forms.Timer();
			// The progress timer adds 1 every 150 ms, so 15000 / 150 = 100 ticks bring the bar to
			// its Maximum of 100 about when the wait timer fires.
			timerProgress.Interval = 150;
			timerProgress.Tick += new EventHandler(timerProgress_Tick);

			// These controls exist only after InitializeComponent, so this setup has to come after
			// that call.
			lUebertragung.Visible = false;
			progressBar1.Visible = false;
			progressBar1.Maximum = 100;
			progressBar1.Minimum = 0;
			progressBar1.Step = 1;
			progressBar1.Value = 0;

			myIPAddr = ipAddr;
			tBxFIP_IP.Text = ipAddr;

			// LanguageChanged is static, so it keeps a reference to this form until
			// FIPAddr_Disposed removes the handler.
			Disposed += new EventHandler(FIPAddr_Disposed);
			// Subscribe Sprachwechsel-Event des Runtime-Moduls
			MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
		}

		private void mtbKeyDown(object sender, KeyEventArgs e)
		{
			// Punkt springt ins nächste Feld
			if (e.KeyValue == 190) {
				Console.WriteLine("Punkt");
				SendKeys.Send("\t");
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			XPORTFind find = new XPORTFind();
			// CheckIPEingabe returns "NOIP" for input it rejects; in that case nothing happens and
			// the dialog stays open.
			string ip = find.CheckIPEingabe(tBxFIP_IP.Text);

			if (!ip.Equals("NOIP")) {
				Console.WriteLine(ip);
				lUebertragung.Visible = true;
				progressBar1.Visible = true;
				// Update repaints at once, so the label and the bar show before the blocking
				// network calls run.
				this.Update();
				timerWait.Start();
				timerProgress.Start();

				Form1.eth.OpenNet(MyIPAddr, MyIPPort);
				if (EtherNet.connected != 1) {
					// Modul nicht erreicht: nichts übertragen, Dialog bleibt offen
					timerWait.Stop();
					timerProgress.Stop();
					progressBar1.Value = 0;
					lUebertragung.Visible = false;
					progressBar1.Visible = false;
					Form1.eth.CloseNet();
					ErrTexte et = new ErrTexte();
					MessageBox.Show(String.Format(et.GetErrtext((int)ERRORMESSAGES.CANTREACH), MyIPAddr), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// The address is sent with ".08" appended; after that, the dialog waits for
				// timerWait to close it.
				traffic.WriteModulIPAddr(ip + ".08");
				Form1.eth.CloseNet();
				Console.WriteLine("Adresse übertragen");
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it; the button also carries
			// DialogResult.Cancel and is the form's CancelButton.
			DialogResult = DialogResult.Cancel;
		}

		private void timerWait_Tick(object sender, EventArgs e)
		{
			// Closes the dialog with OK once the 15-second wait has run out.
			DialogResult = DialogResult.OK;
			timerWait.Stop();
			timerProgress.Stop();
		}

		private void timerProgress_Tick(object sender, EventArgs e)
		{
			progressBar1.Value += 1;
		}

		public void FIPAddr_Disposed(object sender, EventArgs e)
		{// Sprachänderungsereignis unsubscriben, Timer freigeben
			timerWait.Dispose();
			timerProgress.Dispose();
			// Removal works with a new delegate because delegates for the same method on the same
			// object compare equal.
			MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
		}

		protected virtual void ml_UpdateControls()
		{
			// This runs only on a language change; the first texts come from the form's resources.
			this.Text = ml.ml_string(11, "IP-Adresse");
			btnCancel.Text = ml.ml_string(14, "ABBRUCH");
			btnOK.Text = ml.ml_string(13, "OK");
			lUebertragung.Text = ml.ml_string(16, "Übertragung läuft ....");
		}

		private void tBxFIP_IP_KeyDown(object sender, KeyEventArgs e)
		{
			// Eingabe bei Enter oder Tab prüfen
			if (e.KeyValue == 13 || e.KeyValue == 9) {
				XPORTFind find = new XPORTFind();
				// Runs the same check that OK uses, before the user presses it.
				find.CheckIPEingabe(tBxFIP_IP.Text);
			}
		}

		/// <summary> 
		/// Bereinigung aller verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für Designerunterstützung - 
		/// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FIPAddr));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lUebertragung = new System.Windows.Forms.Label();
			this.tBxFIP_IP = new System.Windows.Forms.TextBox();
			this.lFIPIP = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.PaleGreen;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// lUebertragung
			// 
			resources.ApplyResources(this.lUebertragung, "lUebertragung");
			this.lUebertragung.Name = "lUebertragung";
			// 
			// tBxFIP_IP
			// 
			resources.ApplyResources(this.tBxFIP_IP, "tBxFIP_IP");
			this.tBxFIP_IP.Name = "tBxFIP_IP";
			this.tBxFIP_IP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBxFIP_IP_KeyDown);
			// 
			// lFIPIP
			// 
			resources.ApplyResources(this.lFIPIP, "lFIPIP");
			this.lFIPIP.Name = "lFIPIP";
			// 
			// FIPAddr
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.lFIPIP);
			this.Controls.Add(this.tBxFIP_IP);
			this.Controls.Add(this.lUebertragung);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FIPAddr";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
