namespace LAN_Modul
{
    partial class UCSuche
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSuche));
            this.lSuche = new System.Windows.Forms.Label();
            this.lAdresse = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lSuche
            // 
            resources.ApplyResources(this.lSuche, "lSuche");
            this.lSuche.Name = "lSuche";
            // 
            // lAdresse
            // 
            resources.ApplyResources(this.lAdresse, "lAdresse");
            this.lAdresse.Name = "lAdresse";
            // 
            // UCSuche
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lAdresse);
            this.Controls.Add(this.lSuche);
            this.Name = "UCSuche";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lSuche;
        private System.Windows.Forms.Label lAdresse;
    }
}
