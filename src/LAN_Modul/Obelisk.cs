using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DatenObelisk;
using MultiLang;

namespace LAN_Modul
{
	/// <summary>
	/// Control, um OT2-Dateien zu lesen oder zu schreiben.
	/// </summary>
	public class Obelisk : System.Windows.Forms.UserControl
	{
		const int ProgBufferMax = 16384;
		
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// This is a fixed 16384-byte image. Buffer accessors do no range check, so addresses
		/// outside 0..16383 throw.
		/// </summary>
		private byte[] progBuffer = new byte[ProgBufferMax];
		
		private string fileName;

		private ErrTexte et = new ErrTexte();

		/// <summary>
		/// Konstruktor
		/// </summary>
		public Obelisk()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			
			Disposed += new EventHandler(Obelisk_Disposed);
			// Subscribe Sprachwechsel-Event des Runtime-Moduls
			// Sprachwechsel-Event immer nach dem Disposed-Event deabbonieren!!
			MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);

		}
		
		public string GetFilename
		{
			get {
				// Returns the part after the last backslash, or the whole name if there is none.
				// fileName is null until a dialog has set it.
				int pos = fileName.LastIndexOf('\\');
				return fileName.Substring(pos+1);
			}
		}

		/// <summary>
		/// Bestimmt den vorhandenen Programmpeicher-Inhalt.
		/// </summary>
		/// <returns>
		/// 1: Programmpeicher gefüllt, 0: nicht gefüllt.
		/// </returns>
		public int ReadProg()
		{
			Data dt = null;
			Eep eeprom = null;

			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				this.Update();
				dt = new Data();

				fileName = openFileDialog1.FileName;
				
				// GetOT2 returns 0 on success. Any other value leaves the error code in dt.error.
				if (dt.GetOT2(fileName) == 0 ) {	// Datenfile ist OT2-Datenfile
					eeprom = new Eep();
					// The chain is file, then Data, then Eep image, then a copy into progBuffer.
					dt.SetEep(eeprom);
					eeprom.GetAll(progBuffer, ProgBufferMax);
					return 1;
				}
				else {
					MessageBox.Show(
						et.GetErrtext(dt.error),
						et.GetErrtext((int)ERRORMESSAGES.ERROR),MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Programmieren des Programmpeichers.
		/// </summary>
		/// <returns></returns>
		public int WriteProg()
		{
			Data dt = new Data();
			Eep eeprom = new Eep();
			
			// This is the reverse chain: progBuffer, then Eep, then Data, then file. fileName must
			// already be set by ReadProg or GetSaveFilename.
			eeprom.SetAll(progBuffer, ProgBufferMax);
			
			if (dt.GetEep(eeprom) == 0) {
				dt.SetOT2(fileName);
			}
			else {
				MessageBox.Show(
					et.GetErrtext(dt.error),
					ml.ml_string(8, "Fehler"),MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Returns 1 whether or not the file was written.
			return 1;
		}
		
		/// <summary>
		/// Datenfile zum Speichern öffnen.
		/// </summary>
		/// <returns></returns>
		public bool GetSaveFilename()
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				fileName = saveFileDialog1.FileName;
				return true;
			}
			return false;
		}
		
		//Programmpeicheroperationen
		public void PutByteInBuffer(int addr, byte by)
		{
			progBuffer[addr] = by;
		}
		
		public byte GetBufferByte(int n)
		{
			return progBuffer[n];
		}
		
		public int GetBufferLength()
		{
			return progBuffer.Length;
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für Designerunterstützung - 
		/// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Obelisk));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// Obelisk
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Obelisk";
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Meldet das Sprachwechsel-Event ab.
		/// </summary>
		public void Obelisk_Disposed(object sender, EventArgs e)
		{// Sprachänderungsereignis unsubscriben
			// The static event holds a reference to this control until the handler is removed
			// here.
			MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
		}
		protected virtual void ml_UpdateControls()
		{
			openFileDialog1.Filter = ml.ml_string(67, "Obelisk-Dateien (*.OT2)|*.OT2|Alle Dateien (*.*)|*.*");
			openFileDialog1.Title = ml.ml_string(68, "Obeliskdatei senden");
			saveFileDialog1.Filter = ml.ml_string(67, "Obelisk-Dateien (*.OT2)|*.OT2|Alle Dateien (*.*)|*.*");
			saveFileDialog1.Title = ml.ml_string(69, "Obeliskdatei speichern");
		}
		
	}
}
