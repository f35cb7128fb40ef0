namespace LAN_Modul
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pTypSn = new System.Windows.Forms.Panel();
            this.lName = new System.Windows.Forms.Label();
            this.lSeriNum = new System.Windows.Forms.Label();
            this.lGeraet = new System.Windows.Forms.Label();
            this.lSeriNum_fix = new System.Windows.Forms.Label();
            this.lGeraet_fix = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIAuswahlLANModul = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIAuswahlUhr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tSMIBeenden = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spracheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualisierungszeiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ref5 = new System.Windows.Forms.ToolStripMenuItem();
            this.suchArtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dEBUGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eWVorhandenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPSetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tSSLVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lAktuText2 = new System.Windows.Forms.Label();
            this.lAktuZeit = new System.Windows.Forms.Label();
            this.lAktuText1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabObelisk = new System.Windows.Forms.TabPage();
            this.uhrObelisk1 = new UhrObelisk();
            this.tabUhrSet = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lRefreshCounter_direkt = new System.Windows.Forms.Label();
            this.uhrSetzen2 = new UhrSetzen();
            this.tabUhrMonitor = new System.Windows.Forms.TabPage();
            this.pRefresh = new System.Windows.Forms.Panel();
            this.lRefresh = new System.Windows.Forms.Label();
            this.pAktualisierung = new System.Windows.Forms.Panel();
            this.lRfereshCounter_Monitor = new System.Windows.Forms.Label();
            this.bZusatzInfo = new System.Windows.Forms.Button();
            this.bRefresh = new System.Windows.Forms.Button();
            this.uhrMonitor1 = new UhrMonitor();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pBx_Logo = new System.Windows.Forms.PictureBox();
            this.pBx_ZalrizaLogo = new System.Windows.Forms.PictureBox();
            this.ucFindXP1 = new UCFindXP1();
            this.ucSuche1 = new UCSuche();
            this.pTypSn.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabObelisk.SuspendLayout();
            this.tabUhrSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabUhrMonitor.SuspendLayout();
            this.pRefresh.SuspendLayout();
            this.pAktualisierung.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBx_Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBx_ZalrizaLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pTypSn
            // 
            this.pTypSn.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pTypSn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pTypSn.Controls.Add(this.lName);
            this.pTypSn.Controls.Add(this.lSeriNum);
            this.pTypSn.Controls.Add(this.lGeraet);
            this.pTypSn.Controls.Add(this.lSeriNum_fix);
            this.pTypSn.Controls.Add(this.lGeraet_fix);
            resources.ApplyResources(this.pTypSn, "pTypSn");
            this.pTypSn.Name = "pTypSn";
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lSeriNum
            // 
            resources.ApplyResources(this.lSeriNum, "lSeriNum");
            this.lSeriNum.Name = "lSeriNum";
            // 
            // lGeraet
            // 
            resources.ApplyResources(this.lGeraet, "lGeraet");
            this.lGeraet.Name = "lGeraet";
            // 
            // lSeriNum_fix
            // 
            resources.ApplyResources(this.lSeriNum_fix, "lSeriNum_fix");
            this.lSeriNum_fix.Name = "lSeriNum_fix";
            // 
            // lGeraet_fix
            // 
            resources.ApplyResources(this.lGeraet_fix, "lGeraet_fix");
            this.lGeraet_fix.Name = "lGeraet_fix";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.optionenToolStripMenuItem,
            this.hilfeToolStripMenuItem,
            this.dEBUGToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIAuswahlLANModul,
            this.tSMIAuswahlUhr,
            this.toolStripMenuItem2,
            this.tSMIBeenden});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tSMIAuswahlLANModul
            // 
            this.tSMIAuswahlLANModul.Name = "tSMIAuswahlLANModul";
            resources.ApplyResources(this.tSMIAuswahlLANModul, "tSMIAuswahlLANModul");
            this.tSMIAuswahlLANModul.Click += new System.EventHandler(this.tSMIAuswahlModul_Click);
            // 
            // tSMIAuswahlUhr
            // 
            this.tSMIAuswahlUhr.Name = "tSMIAuswahlUhr";
            resources.ApplyResources(this.tSMIAuswahlUhr, "tSMIAuswahlUhr");
            this.tSMIAuswahlUhr.Click += new System.EventHandler(this.tSMIAuswahlUhr_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tSMIBeenden
            // 
            this.tSMIBeenden.Name = "tSMIBeenden";
            resources.ApplyResources(this.tSMIBeenden, "tSMIBeenden");
            this.tSMIBeenden.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // optionenToolStripMenuItem
            // 
            this.optionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spracheToolStripMenuItem,
            this.aktualisierungszeiToolStripMenuItem,
            this.suchArtToolStripMenuItem});
            this.optionenToolStripMenuItem.Name = "optionenToolStripMenuItem";
            resources.ApplyResources(this.optionenToolStripMenuItem, "optionenToolStripMenuItem");
            // 
            // spracheToolStripMenuItem
            // 
            this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
            resources.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
            // 
            // aktualisierungszeiToolStripMenuItem
            // 
            this.aktualisierungszeiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_ref0,
            this.tSMI_ref1,
            this.tSMI_ref2,
            this.tSMI_ref3,
            this.tSMI_ref4,
            this.tSMI_ref5});
            this.aktualisierungszeiToolStripMenuItem.Name = "aktualisierungszeiToolStripMenuItem";
            resources.ApplyResources(this.aktualisierungszeiToolStripMenuItem, "aktualisierungszeiToolStripMenuItem");
            // 
            // tSMI_ref0
            // 
            this.tSMI_ref0.CheckOnClick = true;
            this.tSMI_ref0.Name = "tSMI_ref0";
            resources.ApplyResources(this.tSMI_ref0, "tSMI_ref0");
            this.tSMI_ref0.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // tSMI_ref1
            // 
            this.tSMI_ref1.CheckOnClick = true;
            this.tSMI_ref1.Name = "tSMI_ref1";
            resources.ApplyResources(this.tSMI_ref1, "tSMI_ref1");
            this.tSMI_ref1.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // tSMI_ref2
            // 
            this.tSMI_ref2.CheckOnClick = true;
            this.tSMI_ref2.Name = "tSMI_ref2";
            resources.ApplyResources(this.tSMI_ref2, "tSMI_ref2");
            this.tSMI_ref2.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // tSMI_ref3
            // 
            this.tSMI_ref3.Checked = true;
            this.tSMI_ref3.CheckOnClick = true;
            this.tSMI_ref3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSMI_ref3.Name = "tSMI_ref3";
            resources.ApplyResources(this.tSMI_ref3, "tSMI_ref3");
            this.tSMI_ref3.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // tSMI_ref4
            // 
            this.tSMI_ref4.CheckOnClick = true;
            this.tSMI_ref4.Name = "tSMI_ref4";
            resources.ApplyResources(this.tSMI_ref4, "tSMI_ref4");
            this.tSMI_ref4.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // tSMI_ref5
            // 
            this.tSMI_ref5.CheckOnClick = true;
            this.tSMI_ref5.Name = "tSMI_ref5";
            resources.ApplyResources(this.tSMI_ref5, "tSMI_ref5");
            this.tSMI_ref5.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // suchArtToolStripMenuItem
            // 
            this.suchArtToolStripMenuItem.Name = "suchArtToolStripMenuItem";
            resources.ApplyResources(this.suchArtToolStripMenuItem, "suchArtToolStripMenuItem");
            this.suchArtToolStripMenuItem.Click += new System.EventHandler(this.suchArtToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.überToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            // 
            // überToolStripMenuItem
            // 
            this.überToolStripMenuItem.Name = "überToolStripMenuItem";
            resources.ApplyResources(this.überToolStripMenuItem, "überToolStripMenuItem");
            this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
            // 
            // dEBUGToolStripMenuItem
            // 
            this.dEBUGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eWVorhandenToolStripMenuItem,
            this.iPSetzenToolStripMenuItem});
            this.dEBUGToolStripMenuItem.Name = "dEBUGToolStripMenuItem";
            resources.ApplyResources(this.dEBUGToolStripMenuItem, "dEBUGToolStripMenuItem");
            // 
            // eWVorhandenToolStripMenuItem
            // 
            this.eWVorhandenToolStripMenuItem.CheckOnClick = true;
            this.eWVorhandenToolStripMenuItem.Name = "eWVorhandenToolStripMenuItem";
            resources.ApplyResources(this.eWVorhandenToolStripMenuItem, "eWVorhandenToolStripMenuItem");
            this.eWVorhandenToolStripMenuItem.Click += new System.EventHandler(this.eWVorhandenToolStripMenuItem_Click);
            // 
            // iPSetzenToolStripMenuItem
            // 
            this.iPSetzenToolStripMenuItem.Name = "iPSetzenToolStripMenuItem";
            resources.ApplyResources(this.iPSetzenToolStripMenuItem, "iPSetzenToolStripMenuItem");
            this.iPSetzenToolStripMenuItem.Click += new System.EventHandler(this.iPSetzenToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.tSSLVersion,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Stretch = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // tSSLVersion
            // 
            this.tSSLVersion.BackColor = System.Drawing.Color.LightGray;
            this.tSSLVersion.Name = "tSSLVersion";
            resources.ApplyResources(this.tSSLVersion, "tSSLVersion");
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // lAktuText2
            // 
            resources.ApplyResources(this.lAktuText2, "lAktuText2");
            this.lAktuText2.Name = "lAktuText2";
            // 
            // lAktuZeit
            // 
            resources.ApplyResources(this.lAktuZeit, "lAktuZeit");
            this.lAktuZeit.Name = "lAktuZeit";
            // 
            // lAktuText1
            // 
            resources.ApplyResources(this.lAktuText1, "lAktuText1");
            this.lAktuText1.Name = "lAktuText1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tabObelisk
            // 
            this.tabObelisk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabObelisk.Controls.Add(this.uhrObelisk1);
            resources.ApplyResources(this.tabObelisk, "tabObelisk");
            this.tabObelisk.Name = "tabObelisk";
            // 
            // uhrObelisk1
            // 
            resources.ApplyResources(this.uhrObelisk1, "uhrObelisk1");
            this.uhrObelisk1.Name = "uhrObelisk1";
            this.uhrObelisk1.UebertragungLaeuft = false;
            // 
            // tabUhrSet
            // 
            this.tabUhrSet.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabUhrSet.Controls.Add(this.panel1);
            this.tabUhrSet.Controls.Add(this.uhrSetzen2);
            resources.ApplyResources(this.tabUhrSet, "tabUhrSet");
            this.tabUhrSet.Name = "tabUhrSet";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lRefreshCounter_direkt);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lRefreshCounter_direkt
            // 
            resources.ApplyResources(this.lRefreshCounter_direkt, "lRefreshCounter_direkt");
            this.lRefreshCounter_direkt.Name = "lRefreshCounter_direkt";
            // 
            // uhrSetzen2
            // 
            resources.ApplyResources(this.uhrSetzen2, "uhrSetzen2");
            this.uhrSetzen2.Name = "uhrSetzen2";
            this.uhrSetzen2.UpdatePCTime = true;
            // 
            // tabUhrMonitor
            // 
            this.tabUhrMonitor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabUhrMonitor.Controls.Add(this.pRefresh);
            this.tabUhrMonitor.Controls.Add(this.pAktualisierung);
            this.tabUhrMonitor.Controls.Add(this.bZusatzInfo);
            this.tabUhrMonitor.Controls.Add(this.bRefresh);
            this.tabUhrMonitor.Controls.Add(this.uhrMonitor1);
            resources.ApplyResources(this.tabUhrMonitor, "tabUhrMonitor");
            this.tabUhrMonitor.Name = "tabUhrMonitor";
            // 
            // pRefresh
            // 
            this.pRefresh.BackColor = System.Drawing.Color.Azure;
            this.pRefresh.Controls.Add(this.lRefresh);
            resources.ApplyResources(this.pRefresh, "pRefresh");
            this.pRefresh.Name = "pRefresh";
            // 
            // lRefresh
            // 
            resources.ApplyResources(this.lRefresh, "lRefresh");
            this.lRefresh.Name = "lRefresh";
            // 
            // pAktualisierung
            // 
            this.pAktualisierung.Controls.Add(this.lRfereshCounter_Monitor);
            resources.ApplyResources(this.pAktualisierung, "pAktualisierung");
            this.pAktualisierung.Name = "pAktualisierung";
            // 
            // lRfereshCounter_Monitor
            // 
            resources.ApplyResources(this.lRfereshCounter_Monitor, "lRfereshCounter_Monitor");
            this.lRfereshCounter_Monitor.Name = "lRfereshCounter_Monitor";
            // 
            // bZusatzInfo
            // 
            this.bZusatzInfo.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bZusatzInfo, "bZusatzInfo");
            this.bZusatzInfo.Name = "bZusatzInfo";
            this.bZusatzInfo.UseVisualStyleBackColor = false;
            this.bZusatzInfo.Click += new System.EventHandler(this.bZusatzInfo_Click);
            // 
            // bRefresh
            // 
            this.bRefresh.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bRefresh, "bRefresh");
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.UseVisualStyleBackColor = false;
            this.bRefresh.Click += new System.EventHandler(this.button1_Click);
            // 
            // uhrMonitor1
            // 
            resources.ApplyResources(this.uhrMonitor1, "uhrMonitor1");
            this.uhrMonitor1.Name = "uhrMonitor1";
            // 
            // tabControl1
            // 
            this.tabControl1.CausesValidation = false;
            this.tabControl1.Controls.Add(this.tabUhrMonitor);
            this.tabControl1.Controls.Add(this.tabUhrSet);
            this.tabControl1.Controls.Add(this.tabObelisk);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // pBx_Logo
            // 
            resources.ApplyResources(this.pBx_Logo, "pBx_Logo");
            this.pBx_Logo.Name = "pBx_Logo";
            this.pBx_Logo.TabStop = false;
            // 
            // pBx_ZalrizaLogo
            // 
            this.pBx_ZalrizaLogo.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pBx_ZalrizaLogo, "pBx_ZalrizaLogo");
            this.pBx_ZalrizaLogo.Name = "pBx_ZalrizaLogo";
            this.pBx_ZalrizaLogo.TabStop = false;
            // 
            // ucFindXP1
            // 
            this.ucFindXP1.GetSetIpAdresse = null;
            this.ucFindXP1.GetSetIpName = null;
            resources.ApplyResources(this.ucFindXP1, "ucFindXP1");
            this.ucFindXP1.Name = "ucFindXP1";
            this.ucFindXP1.XPWahl = true;
            // 
            // ucSuche1
            // 
            this.ucSuche1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ucSuche1, "ucSuche1");
            this.ucSuche1.Name = "ucSuche1";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.ucFindXP1);
            this.Controls.Add(this.pBx_ZalrizaLogo);
            this.Controls.Add(this.pBx_Logo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pTypSn);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucSuche1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.pTypSn.ResumeLayout(false);
            this.pTypSn.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabObelisk.ResumeLayout(false);
            this.tabUhrSet.ResumeLayout(false);
            this.tabUhrSet.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabUhrMonitor.ResumeLayout(false);
            this.pRefresh.ResumeLayout(false);
            this.pRefresh.PerformLayout();
            this.pAktualisierung.ResumeLayout(false);
            this.pAktualisierung.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBx_Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBx_ZalrizaLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pTypSn;
        private System.Windows.Forms.Label lGeraet_fix;
        private System.Windows.Forms.Label lSeriNum;
        private System.Windows.Forms.Label lGeraet;
        private System.Windows.Forms.Label lSeriNum_fix;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tSMIBeenden;
        private System.Windows.Forms.ToolStripMenuItem optionenToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel tSSLVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualisierungszeiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tSMIAuswahlUhr;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem dEBUGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eWVorhandenToolStripMenuItem;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label lAktuText2;
        private System.Windows.Forms.Label lAktuZeit;
        private System.Windows.Forms.Label lAktuText1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public UCFindXP1 ucFindXP1;
        private System.Windows.Forms.TabPage tabObelisk;
        private UhrObelisk uhrObelisk1;
        private System.Windows.Forms.TabPage tabUhrSet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lRefreshCounter_direkt;
        private UhrSetzen uhrSetzen2;
        private System.Windows.Forms.TabPage tabUhrMonitor;
        private System.Windows.Forms.Panel pAktualisierung;
        private System.Windows.Forms.Label lRfereshCounter_Monitor;
        private System.Windows.Forms.Button bZusatzInfo;
        private System.Windows.Forms.Button bRefresh;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolStripMenuItem iPSetzenToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.PictureBox pBx_Logo;
        private System.Windows.Forms.PictureBox pBx_ZalrizaLogo;
        private System.Windows.Forms.ToolStripMenuItem spracheToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref0;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref1;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref2;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref3;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref4;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ref5;
        private System.Windows.Forms.Panel pRefresh;
        private System.Windows.Forms.Label lRefresh;
        private System.Windows.Forms.ToolStripMenuItem tSMIAuswahlLANModul;
        private System.Windows.Forms.ToolStripMenuItem suchArtToolStripMenuItem;
        private UCSuche ucSuche1;
    }
}
