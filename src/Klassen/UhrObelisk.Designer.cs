using DatenObelisk;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LAN_Modul
{
        public partial class UhrObelisk
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LAN_Modul.UhrObelisk));
			this.pSendPrgEinst = new System.Windows.Forms.Panel();
			this.bSendAll = new System.Windows.Forms.Button();
			this.lPrgEinstSend = new System.Windows.Forms.Label();
			this.bSendPrg = new System.Windows.Forms.Button();
			this.lSendPrg = new System.Windows.Forms.Label();
			this.pEmpfPrgEins = new System.Windows.Forms.Panel();
			this.bEmpfPrg = new System.Windows.Forms.Button();
			this.lPrgEinstEmpf = new System.Windows.Forms.Label();
			this.gbObelisk = new System.Windows.Forms.GroupBox();
			this.pEmpfUhr = new System.Windows.Forms.Panel();
			this.tBx_Empfange = new System.Windows.Forms.TextBox();
			this.lRXFilename = new System.Windows.Forms.Label();
			this.pBEmpfUhr = new System.Windows.Forms.ProgressBar();
			this.bEmpUhr_Abbruch = new System.Windows.Forms.Button();
			this.lRXProgCnt = new System.Windows.Forms.Label();
			this.lEmpfUhr_Zeit = new System.Windows.Forms.Label();
			this.pSend2Uhr = new System.Windows.Forms.Panel();
			this.tbx_Sende = new System.Windows.Forms.TextBox();
			this.bSen2Uhr_Abbruch = new System.Windows.Forms.Button();
			this.lSend2Uhr_Zeit = new System.Windows.Forms.Label();
			this.pBSend2Uhr = new System.Windows.Forms.ProgressBar();
			this.lUeberschrift = new System.Windows.Forms.Label();
			this.pSendPrgEinst.SuspendLayout();
			this.pEmpfPrgEins.SuspendLayout();
			this.gbObelisk.SuspendLayout();
			this.pEmpfUhr.SuspendLayout();
			this.pSend2Uhr.SuspendLayout();
			this.SuspendLayout();
			this.pSendPrgEinst.BackColor = System.Drawing.Color.LightSkyBlue;
			this.pSendPrgEinst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pSendPrgEinst.Controls.Add(this.bSendAll);
			this.pSendPrgEinst.Controls.Add(this.lPrgEinstSend);
			this.pSendPrgEinst.Controls.Add(this.bSendPrg);
			this.pSendPrgEinst.Controls.Add(this.lSendPrg);
			resources.ApplyResources(this.pSendPrgEinst, "pSendPrgEinst");
			this.pSendPrgEinst.Name = "pSendPrgEinst";
			this.bSendAll.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.bSendAll, "bSendAll");
			this.bSendAll.Name = "bSendAll";
			this.bSendAll.UseVisualStyleBackColor = false;
			this.bSendAll.Click += new System.EventHandler(this.bSendAll_Click);
			resources.ApplyResources(this.lPrgEinstSend, "lPrgEinstSend");
			this.lPrgEinstSend.Name = "lPrgEinstSend";
			this.bSendPrg.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.bSendPrg, "bSendPrg");
			this.bSendPrg.Name = "bSendPrg";
			this.bSendPrg.UseVisualStyleBackColor = false;
			this.bSendPrg.Click += new System.EventHandler(this.bSendPrg_Click_1);
			resources.ApplyResources(this.lSendPrg, "lSendPrg");
			this.lSendPrg.Name = "lSendPrg";
			this.pEmpfPrgEins.BackColor = System.Drawing.Color.LightSkyBlue;
			this.pEmpfPrgEins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pEmpfPrgEins.Controls.Add(this.bEmpfPrg);
			this.pEmpfPrgEins.Controls.Add(this.lPrgEinstEmpf);
			resources.ApplyResources(this.pEmpfPrgEins, "pEmpfPrgEins");
			this.pEmpfPrgEins.Name = "pEmpfPrgEins";
			this.bEmpfPrg.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.bEmpfPrg, "bEmpfPrg");
			this.bEmpfPrg.Name = "bEmpfPrg";
			this.bEmpfPrg.UseVisualStyleBackColor = false;
			this.bEmpfPrg.Click += new System.EventHandler(this.bEmpfPrg_Click);
			resources.ApplyResources(this.lPrgEinstEmpf, "lPrgEinstEmpf");
			this.lPrgEinstEmpf.Name = "lPrgEinstEmpf";
			this.gbObelisk.BackColor = System.Drawing.Color.Azure;
			this.gbObelisk.Controls.Add(this.pEmpfPrgEins);
			this.gbObelisk.Controls.Add(this.pEmpfUhr);
			this.gbObelisk.Controls.Add(this.pSendPrgEinst);
			this.gbObelisk.Controls.Add(this.pSend2Uhr);
			this.gbObelisk.Controls.Add(this.lUeberschrift);
			resources.ApplyResources(this.gbObelisk, "gbObelisk");
			this.gbObelisk.Name = "gbObelisk";
			this.gbObelisk.TabStop = false;
			this.pEmpfUhr.BackColor = System.Drawing.Color.LightSkyBlue;
			this.pEmpfUhr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pEmpfUhr.Controls.Add(this.tBx_Empfange);
			this.pEmpfUhr.Controls.Add(this.lRXFilename);
			this.pEmpfUhr.Controls.Add(this.pBEmpfUhr);
			this.pEmpfUhr.Controls.Add(this.bEmpUhr_Abbruch);
			this.pEmpfUhr.Controls.Add(this.lRXProgCnt);
			this.pEmpfUhr.Controls.Add(this.lEmpfUhr_Zeit);
			resources.ApplyResources(this.pEmpfUhr, "pEmpfUhr");
			this.pEmpfUhr.Name = "pEmpfUhr";
			this.tBx_Empfange.BackColor = System.Drawing.Color.LightSkyBlue;
			resources.ApplyResources(this.tBx_Empfange, "tBx_Empfange");
			this.tBx_Empfange.Name = "tBx_Empfange";
			resources.ApplyResources(this.lRXFilename, "lRXFilename");
			this.lRXFilename.Name = "lRXFilename";
			resources.ApplyResources(this.pBEmpfUhr, "pBEmpfUhr");
			this.pBEmpfUhr.Name = "pBEmpfUhr";
			this.pBEmpfUhr.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.bEmpUhr_Abbruch.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.bEmpUhr_Abbruch, "bEmpUhr_Abbruch");
			this.bEmpUhr_Abbruch.Name = "bEmpUhr_Abbruch";
			this.bEmpUhr_Abbruch.UseVisualStyleBackColor = false;
			this.bEmpUhr_Abbruch.Click += new System.EventHandler(this.bEmpUhr_Abbruch_Click);
			resources.ApplyResources(this.lRXProgCnt, "lRXProgCnt");
			this.lRXProgCnt.Name = "lRXProgCnt";
			resources.ApplyResources(this.lEmpfUhr_Zeit, "lEmpfUhr_Zeit");
			this.lEmpfUhr_Zeit.Name = "lEmpfUhr_Zeit";
			this.pSend2Uhr.BackColor = System.Drawing.Color.LightSkyBlue;
			this.pSend2Uhr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pSend2Uhr.Controls.Add(this.tbx_Sende);
			this.pSend2Uhr.Controls.Add(this.bSen2Uhr_Abbruch);
			this.pSend2Uhr.Controls.Add(this.lSend2Uhr_Zeit);
			this.pSend2Uhr.Controls.Add(this.pBSend2Uhr);
			resources.ApplyResources(this.pSend2Uhr, "pSend2Uhr");
			this.pSend2Uhr.Name = "pSend2Uhr";
			this.tbx_Sende.BackColor = System.Drawing.Color.LightSkyBlue;
			resources.ApplyResources(this.tbx_Sende, "tbx_Sende");
			this.tbx_Sende.Name = "tbx_Sende";
			this.bSen2Uhr_Abbruch.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.bSen2Uhr_Abbruch, "bSen2Uhr_Abbruch");
			this.bSen2Uhr_Abbruch.Name = "bSen2Uhr_Abbruch";
			this.bSen2Uhr_Abbruch.UseVisualStyleBackColor = false;
			this.bSen2Uhr_Abbruch.Click += new System.EventHandler(this.bSend2Uhr_Abbruch_Click);
			resources.ApplyResources(this.lSend2Uhr_Zeit, "lSend2Uhr_Zeit");
			this.lSend2Uhr_Zeit.Name = "lSend2Uhr_Zeit";
			resources.ApplyResources(this.pBSend2Uhr, "pBSend2Uhr");
			this.pBSend2Uhr.Maximum = 11100;
			this.pBSend2Uhr.Name = "pBSend2Uhr";
			this.pBSend2Uhr.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			resources.ApplyResources(this.lUeberschrift, "lUeberschrift");
			this.lUeberschrift.Name = "lUeberschrift";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.gbObelisk);
			base.Name = "UhrObelisk";
			this.pSendPrgEinst.ResumeLayout(false);
			this.pSendPrgEinst.PerformLayout();
			this.pEmpfPrgEins.ResumeLayout(false);
			this.pEmpfPrgEins.PerformLayout();
			this.gbObelisk.ResumeLayout(false);
			this.gbObelisk.PerformLayout();
			this.pEmpfUhr.ResumeLayout(false);
			this.pEmpfUhr.PerformLayout();
			this.pSend2Uhr.ResumeLayout(false);
			this.pSend2Uhr.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pSendPrgEinst;
		private System.Windows.Forms.Button bSendAll;
		private System.Windows.Forms.Label lPrgEinstSend;
		private System.Windows.Forms.Button bSendPrg;
		private System.Windows.Forms.Label lSendPrg;
		private System.Windows.Forms.Panel pEmpfPrgEins;
		private System.Windows.Forms.Button bEmpfPrg;
		private System.Windows.Forms.Label lPrgEinstEmpf;
		private System.Windows.Forms.GroupBox gbObelisk;
		private System.Windows.Forms.Label lUeberschrift;
		private System.Windows.Forms.Panel pEmpfUhr;
		private System.Windows.Forms.Label lEmpfUhrTxt;
		private System.Windows.Forms.Button bEmpUhr_Abbruch;
		private System.Windows.Forms.Label lEmpfUhr_Zeit;
		private System.Windows.Forms.ProgressBar pBEmpfUhr;
		private System.Windows.Forms.Panel pSend2Uhr;
		private System.Windows.Forms.Button bSen2Uhr_Abbruch;
		private System.Windows.Forms.Label lSend2Uhr_Zeit;
		private System.Windows.Forms.ProgressBar pBSend2Uhr;
		private System.Windows.Forms.Label lRXFilename;
		private System.Windows.Forms.TextBox tbx_Sende;
		private System.Windows.Forms.TextBox tBx_Empfange;
		private System.Windows.Forms.Label lRXProgCnt;
	}
}
