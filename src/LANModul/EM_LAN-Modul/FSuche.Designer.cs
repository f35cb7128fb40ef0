namespace LAN_Modul
{
    partial class FSuche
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSuche));
            this.lAdresse = new System.Windows.Forms.Label();
            this.tBxAdresse = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lAdresse
            // 
            resources.ApplyResources(this.lAdresse, "lAdresse");
            this.lAdresse.Name = "lAdresse";
            // 
            // tBxAdresse
            // 
            resources.ApplyResources(this.tBxAdresse, "tBxAdresse");
            this.tBxAdresse.Name = "tBxAdresse";
            // 
            // bOK
            // 
            this.bOK.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = false;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bAbbruch
            // 
            this.bAbbruch.BackColor = System.Drawing.Color.PaleGreen;
            this.bAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bAbbruch, "bAbbruch");
            this.bAbbruch.Name = "bAbbruch";
            this.bAbbruch.UseVisualStyleBackColor = false;
            // 
            // FSuche
            // 
            this.AcceptButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bAbbruch;
            this.Controls.Add(this.bAbbruch);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.tBxAdresse);
            this.Controls.Add(this.lAdresse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSuche";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lAdresse;
        private System.Windows.Forms.TextBox tBxAdresse;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bAbbruch;
    }
}
