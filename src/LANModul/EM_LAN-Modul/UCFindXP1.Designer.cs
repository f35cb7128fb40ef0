namespace LAN_Modul
{
    partial class UCFindXP1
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

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFindXP1));
            this.lListe = new System.Windows.Forms.Label();
            this.lbListe = new System.Windows.Forms.ListBox();
            this.bIPAddr = new System.Windows.Forms.Button();
            this.pSuch = new System.Windows.Forms.Panel();
            this.lSuch = new System.Windows.Forms.Label();
            this.pbSuch = new System.Windows.Forms.ProgressBar();
            this.pSuch.SuspendLayout();
            this.SuspendLayout();
            // 
            // lListe
            // 
            resources.ApplyResources(this.lListe, "lListe");
            this.lListe.Name = "lListe";
            // 
            // lbListe
            // 
            resources.ApplyResources(this.lbListe, "lbListe");
            this.lbListe.Name = "lbListe";
            this.lbListe.Click += new System.EventHandler(this.lbListe_Click);
            // 
            // bIPAddr
            // 
            this.bIPAddr.BackColor = System.Drawing.Color.PaleGreen;
            this.bIPAddr.Enabled = false;
            resources.ApplyResources(this.bIPAddr, "bIPAddr");
            this.bIPAddr.Name = "bIPAddr";
            this.bIPAddr.UseVisualStyleBackColor = false;
            this.bIPAddr.Click += new System.EventHandler(this.bIPAddr_Click);
            // 
            // pSuch
            // 
            this.pSuch.BackColor = System.Drawing.Color.Azure;
            this.pSuch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pSuch.Controls.Add(this.lSuch);
            this.pSuch.Controls.Add(this.pbSuch);
            resources.ApplyResources(this.pSuch, "pSuch");
            this.pSuch.Name = "pSuch";
            // 
            // lSuch
            // 
            resources.ApplyResources(this.lSuch, "lSuch");
            this.lSuch.Name = "lSuch";
            // 
            // pbSuch
            // 
            resources.ApplyResources(this.pbSuch, "pbSuch");
            this.pbSuch.Name = "pbSuch";
            this.pbSuch.Maximum = 50;
            // 
            // UCFindXP1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.pSuch);
            this.Controls.Add(this.bIPAddr);
            this.Controls.Add(this.lbListe);
            this.Controls.Add(this.lListe);
            this.Name = "UCFindXP1";
            this.pSuch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lListe;
        private System.Windows.Forms.ListBox lbListe;
        private System.Windows.Forms.Button bIPAddr;
        private System.Windows.Forms.Panel pSuch;
        private System.Windows.Forms.Label lSuch;
        private System.Windows.Forms.ProgressBar pbSuch;
    }
}
