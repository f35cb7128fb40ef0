using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LAN_Modul
{
    public partial class UhrSetzen
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UhrSetzen));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pTimerSet = new System.Windows.Forms.Panel();
            this.lTimerSet = new System.Windows.Forms.Label();
            this.bTimerAbbr = new System.Windows.Forms.Button();
            this.lTimerZustand = new System.Windows.Forms.Label();
            this.cbTimerZustand = new System.Windows.Forms.ComboBox();
            this.bTimerSend = new System.Windows.Forms.Button();
            this.lTimers = new System.Windows.Forms.Label();
            this.lTimerm = new System.Windows.Forms.Label();
            this.lTimerh = new System.Windows.Forms.Label();
            this.cbTimers = new System.Windows.Forms.ComboBox();
            this.cbTimerm = new System.Windows.Forms.ComboBox();
            this.cbTimerh = new System.Windows.Forms.ComboBox();
            this.pZufall = new System.Windows.Forms.Panel();
            this.bZufallAbbr = new System.Windows.Forms.Button();
            this.bZufallSend = new System.Windows.Forms.Button();
            this.cbZufall = new System.Windows.Forms.ComboBox();
            this.lZufall = new System.Windows.Forms.Label();
            this.tLPDirektbefehle = new System.Windows.Forms.TableLayoutPanel();
            this.tbxSonderPIst = new System.Windows.Forms.TextBox();
            this.lPINZustand = new System.Windows.Forms.Label();
            this.tBxKanalIst = new System.Windows.Forms.TextBox();
            this.lUMKanal = new System.Windows.Forms.Label();
            this.lUMAction = new System.Windows.Forms.Label();
            this.lUMIstwert = new System.Windows.Forms.Label();
            this.bSendHD = new System.Windows.Forms.Button();
            this.cbKanalB = new System.Windows.Forms.ComboBox();
            this.bSendS = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cbActionS = new System.Windows.Forms.ComboBox();
            this.bSendB = new System.Windows.Forms.Button();
            this.bSendDT = new System.Windows.Forms.Button();
            this.cbKanalS = new System.Windows.Forms.ComboBox();
            this.bSendP = new System.Windows.Forms.Button();
            this.lHandDauer = new System.Windows.Forms.Label();
            this.lPIN = new System.Windows.Forms.Label();
            this.lSoProg = new System.Windows.Forms.Label();
            this.lDatSet = new System.Windows.Forms.Label();
            this.lBetrieb = new System.Windows.Forms.Label();
            this.tBxDatIst = new System.Windows.Forms.TextBox();
            this.cbActionHD = new System.Windows.Forms.ComboBox();
            this.cbKanalHD = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.lTastenWert = new System.Windows.Forms.Label();
            this.mTBPIN = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1.SuspendLayout();
            this.pTimerSet.SuspendLayout();
            this.pZufall.SuspendLayout();
            this.tLPDirektbefehle.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Azure;
            this.groupBox1.Controls.Add(this.pTimerSet);
            this.groupBox1.Controls.Add(this.pZufall);
            this.groupBox1.Controls.Add(this.tLPDirektbefehle);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pTimerSet
            // 
            this.pTimerSet.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pTimerSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pTimerSet.Controls.Add(this.lTimerSet);
            this.pTimerSet.Controls.Add(this.bTimerAbbr);
            this.pTimerSet.Controls.Add(this.lTimerZustand);
            this.pTimerSet.Controls.Add(this.cbTimerZustand);
            this.pTimerSet.Controls.Add(this.bTimerSend);
            this.pTimerSet.Controls.Add(this.lTimers);
            this.pTimerSet.Controls.Add(this.lTimerm);
            this.pTimerSet.Controls.Add(this.lTimerh);
            this.pTimerSet.Controls.Add(this.cbTimers);
            this.pTimerSet.Controls.Add(this.cbTimerm);
            this.pTimerSet.Controls.Add(this.cbTimerh);
            resources.ApplyResources(this.pTimerSet, "pTimerSet");
            this.pTimerSet.Name = "pTimerSet";
            // 
            // lTimerSet
            // 
            resources.ApplyResources(this.lTimerSet, "lTimerSet");
            this.lTimerSet.Name = "lTimerSet";
            // 
            // bTimerAbbr
            // 
            this.bTimerAbbr.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bTimerAbbr, "bTimerAbbr");
            this.bTimerAbbr.Name = "bTimerAbbr";
            this.bTimerAbbr.UseVisualStyleBackColor = false;
            this.bTimerAbbr.Click += new System.EventHandler(this.bTimerAbbr_Click);
            // 
            // lTimerZustand
            // 
            resources.ApplyResources(this.lTimerZustand, "lTimerZustand");
            this.lTimerZustand.Name = "lTimerZustand";
            // 
            // cbTimerZustand
            // 
            this.cbTimerZustand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimerZustand.FormattingEnabled = true;
            this.cbTimerZustand.Items.AddRange(new object[] {
            resources.GetString("cbTimerZustand.Items"),
            resources.GetString("cbTimerZustand.Items1")});
            resources.ApplyResources(this.cbTimerZustand, "cbTimerZustand");
            this.cbTimerZustand.Name = "cbTimerZustand";
            // 
            // bTimerSend
            // 
            this.bTimerSend.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bTimerSend, "bTimerSend");
            this.bTimerSend.Name = "bTimerSend";
            this.bTimerSend.UseVisualStyleBackColor = false;
            this.bTimerSend.Click += new System.EventHandler(this.bTimerSet_Click);
            // 
            // lTimers
            // 
            resources.ApplyResources(this.lTimers, "lTimers");
            this.lTimers.Name = "lTimers";
            // 
            // lTimerm
            // 
            resources.ApplyResources(this.lTimerm, "lTimerm");
            this.lTimerm.Name = "lTimerm";
            // 
            // lTimerh
            // 
            resources.ApplyResources(this.lTimerh, "lTimerh");
            this.lTimerh.Name = "lTimerh";
            // 
            // cbTimers
            // 
            this.cbTimers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimers.FormattingEnabled = true;
            resources.ApplyResources(this.cbTimers, "cbTimers");
            this.cbTimers.Name = "cbTimers";
            // 
            // cbTimerm
            // 
            this.cbTimerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimerm.FormattingEnabled = true;
            resources.ApplyResources(this.cbTimerm, "cbTimerm");
            this.cbTimerm.Name = "cbTimerm";
            // 
            // cbTimerh
            // 
            this.cbTimerh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimerh.FormattingEnabled = true;
            resources.ApplyResources(this.cbTimerh, "cbTimerh");
            this.cbTimerh.Name = "cbTimerh";
            // 
            // pZufall
            // 
            this.pZufall.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pZufall.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pZufall.Controls.Add(this.bZufallAbbr);
            this.pZufall.Controls.Add(this.bZufallSend);
            this.pZufall.Controls.Add(this.cbZufall);
            this.pZufall.Controls.Add(this.lZufall);
            this.pZufall.Cursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.pZufall, "pZufall");
            this.pZufall.Name = "pZufall";
            // 
            // bZufallAbbr
            // 
            this.bZufallAbbr.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bZufallAbbr, "bZufallAbbr");
            this.bZufallAbbr.Name = "bZufallAbbr";
            this.bZufallAbbr.UseVisualStyleBackColor = false;
            this.bZufallAbbr.Click += new System.EventHandler(this.bZufallAbbr_Click);
            // 
            // bZufallSend
            // 
            this.bZufallSend.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bZufallSend, "bZufallSend");
            this.bZufallSend.Name = "bZufallSend";
            this.bZufallSend.UseVisualStyleBackColor = false;
            this.bZufallSend.Click += new System.EventHandler(this.bZufall_Click);
            // 
            // cbZufall
            // 
            this.cbZufall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZufall.FormattingEnabled = true;
            this.cbZufall.Items.AddRange(new object[] {
            resources.GetString("cbZufall.Items"),
            resources.GetString("cbZufall.Items1"),
            resources.GetString("cbZufall.Items2")});
            resources.ApplyResources(this.cbZufall, "cbZufall");
            this.cbZufall.Name = "cbZufall";
            // 
            // lZufall
            // 
            resources.ApplyResources(this.lZufall, "lZufall");
            this.lZufall.Name = "lZufall";
            // 
            // tLPDirektbefehle
            // 
            this.tLPDirektbefehle.BackColor = System.Drawing.Color.Azure;
            resources.ApplyResources(this.tLPDirektbefehle, "tLPDirektbefehle");
            this.tLPDirektbefehle.Controls.Add(this.tbxSonderPIst, 2, 2);
            this.tLPDirektbefehle.Controls.Add(this.lPINZustand, 2, 6);
            this.tLPDirektbefehle.Controls.Add(this.tBxKanalIst, 2, 1);
            this.tLPDirektbefehle.Controls.Add(this.lUMKanal, 1, 0);
            this.tLPDirektbefehle.Controls.Add(this.lUMAction, 3, 0);
            this.tLPDirektbefehle.Controls.Add(this.lUMIstwert, 2, 0);
            this.tLPDirektbefehle.Controls.Add(this.bSendHD, 4, 1);
            this.tLPDirektbefehle.Controls.Add(this.cbKanalB, 1, 3);
            this.tLPDirektbefehle.Controls.Add(this.bSendS, 4, 2);
            this.tLPDirektbefehle.Controls.Add(this.dateTimePicker1, 3, 4);
            this.tLPDirektbefehle.Controls.Add(this.cbActionS, 3, 2);
            this.tLPDirektbefehle.Controls.Add(this.bSendB, 4, 3);
            this.tLPDirektbefehle.Controls.Add(this.bSendDT, 4, 4);
            this.tLPDirektbefehle.Controls.Add(this.cbKanalS, 1, 2);
            this.tLPDirektbefehle.Controls.Add(this.bSendP, 4, 5);
            this.tLPDirektbefehle.Controls.Add(this.lHandDauer, 0, 1);
            this.tLPDirektbefehle.Controls.Add(this.lPIN, 0, 5);
            this.tLPDirektbefehle.Controls.Add(this.lSoProg, 0, 2);
            this.tLPDirektbefehle.Controls.Add(this.lDatSet, 0, 4);
            this.tLPDirektbefehle.Controls.Add(this.lBetrieb, 0, 3);
            this.tLPDirektbefehle.Controls.Add(this.tBxDatIst, 2, 4);
            this.tLPDirektbefehle.Controls.Add(this.cbActionHD, 3, 1);
            this.tLPDirektbefehle.Controls.Add(this.cbKanalHD, 1, 1);
            this.tLPDirektbefehle.Controls.Add(this.button6, 3, 5);
            this.tLPDirektbefehle.Controls.Add(this.lTastenWert, 0, 6);
            this.tLPDirektbefehle.Controls.Add(this.mTBPIN, 2, 5);
            this.tLPDirektbefehle.Name = "tLPDirektbefehle";
            // 
            // tbxSonderPIst
            // 
            resources.ApplyResources(this.tbxSonderPIst, "tbxSonderPIst");
            this.tbxSonderPIst.Name = "tbxSonderPIst";
            // 
            // lPINZustand
            // 
            resources.ApplyResources(this.lPINZustand, "lPINZustand");
            this.lPINZustand.Name = "lPINZustand";
            // 
            // tBxKanalIst
            // 
            resources.ApplyResources(this.tBxKanalIst, "tBxKanalIst");
            this.tBxKanalIst.Name = "tBxKanalIst";
            // 
            // lUMKanal
            // 
            resources.ApplyResources(this.lUMKanal, "lUMKanal");
            this.lUMKanal.Name = "lUMKanal";
            // 
            // lUMAction
            // 
            resources.ApplyResources(this.lUMAction, "lUMAction");
            this.lUMAction.Name = "lUMAction";
            // 
            // lUMIstwert
            // 
            resources.ApplyResources(this.lUMIstwert, "lUMIstwert");
            this.lUMIstwert.Name = "lUMIstwert";
            // 
            // bSendHD
            // 
            resources.ApplyResources(this.bSendHD, "bSendHD");
            this.bSendHD.BackColor = System.Drawing.Color.PaleGreen;
            this.bSendHD.Name = "bSendHD";
            this.bSendHD.UseVisualStyleBackColor = false;
            this.bSendHD.Click += new System.EventHandler(this.bSendHD_Click);
            // 
            // cbKanalB
            // 
            resources.ApplyResources(this.cbKanalB, "cbKanalB");
            this.cbKanalB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKanalB.FormattingEnabled = true;
            this.cbKanalB.Name = "cbKanalB";
            // 
            // bSendS
            // 
            resources.ApplyResources(this.bSendS, "bSendS");
            this.bSendS.BackColor = System.Drawing.Color.PaleGreen;
            this.bSendS.Name = "bSendS";
            this.bSendS.UseVisualStyleBackColor = false;
            this.bSendS.Click += new System.EventHandler(this.bSendS_Click);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            this.dateTimePicker1.Enter += new System.EventHandler(this.dateTimePicker1_Enter);
            // 
            // cbActionS
            // 
            resources.ApplyResources(this.cbActionS, "cbActionS");
            this.cbActionS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActionS.FormattingEnabled = true;
            this.cbActionS.Name = "cbActionS";
            // 
            // bSendB
            // 
            resources.ApplyResources(this.bSendB, "bSendB");
            this.bSendB.BackColor = System.Drawing.Color.PaleGreen;
            this.bSendB.Name = "bSendB";
            this.bSendB.UseVisualStyleBackColor = false;
            this.bSendB.Click += new System.EventHandler(this.bSendB_Click);
            // 
            // bSendDT
            // 
            resources.ApplyResources(this.bSendDT, "bSendDT");
            this.bSendDT.BackColor = System.Drawing.Color.PaleGreen;
            this.bSendDT.Name = "bSendDT";
            this.bSendDT.UseVisualStyleBackColor = false;
            this.bSendDT.Click += new System.EventHandler(this.bSendDT_Click);
            // 
            // cbKanalS
            // 
            resources.ApplyResources(this.cbKanalS, "cbKanalS");
            this.cbKanalS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKanalS.FormattingEnabled = true;
            this.cbKanalS.Name = "cbKanalS";
            this.cbKanalS.SelectedIndexChanged += new System.EventHandler(this.cbKanalS_SelectedIndexChanged);
            // 
            // bSendP
            // 
            resources.ApplyResources(this.bSendP, "bSendP");
            this.bSendP.BackColor = System.Drawing.Color.PaleGreen;
            this.bSendP.Name = "bSendP";
            this.bSendP.UseVisualStyleBackColor = false;
            this.bSendP.Click += new System.EventHandler(this.bSendP_Click);
            // 
            // lHandDauer
            // 
            resources.ApplyResources(this.lHandDauer, "lHandDauer");
            this.lHandDauer.Name = "lHandDauer";
            // 
            // lPIN
            // 
            resources.ApplyResources(this.lPIN, "lPIN");
            this.lPIN.Name = "lPIN";
            // 
            // lSoProg
            // 
            resources.ApplyResources(this.lSoProg, "lSoProg");
            this.lSoProg.Name = "lSoProg";
            // 
            // lDatSet
            // 
            resources.ApplyResources(this.lDatSet, "lDatSet");
            this.lDatSet.Name = "lDatSet";
            // 
            // lBetrieb
            // 
            resources.ApplyResources(this.lBetrieb, "lBetrieb");
            this.lBetrieb.Name = "lBetrieb";
            // 
            // tBxDatIst
            // 
            resources.ApplyResources(this.tBxDatIst, "tBxDatIst");
            this.tBxDatIst.Name = "tBxDatIst";
            // 
            // cbActionHD
            // 
            resources.ApplyResources(this.cbActionHD, "cbActionHD");
            this.cbActionHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActionHD.FormattingEnabled = true;
            this.cbActionHD.Items.AddRange(new object[] {
            resources.GetString("cbActionHD.Items"),
            resources.GetString("cbActionHD.Items1"),
            resources.GetString("cbActionHD.Items2"),
            resources.GetString("cbActionHD.Items3"),
            resources.GetString("cbActionHD.Items4"),
            resources.GetString("cbActionHD.Items5")});
            this.cbActionHD.Name = "cbActionHD";
            this.cbActionHD.SelectedIndexChanged += new System.EventHandler(this.cbActionHD_SelectedIndexChanged);
            // 
            // cbKanalHD
            // 
            resources.ApplyResources(this.cbKanalHD, "cbKanalHD");
            this.cbKanalHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKanalHD.FormattingEnabled = true;
            this.cbKanalHD.Name = "cbKanalHD";
            this.cbKanalHD.SelectedIndexChanged += new System.EventHandler(this.cbKanalHD_SelectedIndexChanged);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.BackColor = System.Drawing.Color.PaleGreen;
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.bPINClear_Click);
            // 
            // lTastenWert
            // 
            resources.ApplyResources(this.lTastenWert, "lTastenWert");
            this.lTastenWert.Name = "lTastenWert";
            // 
            // mTBPIN
            // 
            resources.ApplyResources(this.mTBPIN, "mTBPIN");
            this.mTBPIN.Name = "mTBPIN";
            // 
            // UhrSetzen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UhrSetzen";
            this.groupBox1.ResumeLayout(false);
            this.pTimerSet.ResumeLayout(false);
            this.pTimerSet.PerformLayout();
            this.pZufall.ResumeLayout(false);
            this.pZufall.PerformLayout();
            this.tLPDirektbefehle.ResumeLayout(false);
            this.tLPDirektbefehle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox groupBox1;
        private ComboBox cbKanalB;
        private DateTimePicker dateTimePicker1;
        private ComboBox cbActionS;
        private ComboBox cbActionHD;
        private ComboBox cbKanalS;
        private ComboBox cbKanalHD;
        private Label lPIN;
        private Label lBetrieb;
        private Label lDatSet;
        private Label lSoProg;
        private Label lHandDauer;
        private Panel pTimerSet;
        private ComboBox cbTimerm;
        private ComboBox cbTimerh;
        private Label lTimerSet;
        private Label lTimers;
        private Label lTimerm;
        private Label lTimerh;
        private ComboBox cbTimers;
        private Button bTimerSend;
        private Label lTimerZustand;
        private ComboBox cbTimerZustand;
        private Panel pZufall;
        private Button bZufallSend;
        private ComboBox cbZufall;
        private Label lZufall;
        private Button bTimerAbbr;
        private Button bZufallAbbr;
        private TableLayoutPanel tLPDirektbefehle;
        private Label lUMKanal;
        private Label lUMAction;
        private Label lUMIstwert;
        private Button bSendHD;
        private Button bSendS;
        private Button bSendB;
        private Button bSendDT;
        private Button bSendP;
        private Button button6;
        private TextBox tbxSonderPIst;
        private TextBox tBxKanalIst;
        private TextBox tBxDatIst;
        private Label lTastenWert;
        private Label lPINZustand;
        private MaskedTextBox mTBPIN;
    }
}
