using System;
using System.Reflection;
using System.Windows.Forms;

namespace LAN_Modul
{
    /// <summary>
    /// Hilfe › Über...: Produktname und Version aus den Assembly-Attributen
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            lProdukt.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            lCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;

            this.Disposed += new EventHandler(AboutBox1_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            ml_UpdateControls();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void AboutBox1_Disposed(object sender, EventArgs e)
        {
            // A new delegate instance still removes the handler, because delegates compare equal
            // by target and method. Without this, the static event would keep the disposed form
            // reachable and call into it.
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        protected virtual void ml_UpdateControls()
        {
            // The title reuses lProdukt.Text, so it has to be filled before the first call, as the
            // constructor does.
            this.Text = String.Format(MultiLang.ml.ml_string(307, "Über {0}"), lProdukt.Text);
            lVersion.Text = String.Format(MultiLang.ml.ml_string(308, "Version {0}"), Assembly.GetExecutingAssembly().GetName().Version);
            bOK.Text = MultiLang.ml.ml_string(13, "OK");
        }
    }
}
