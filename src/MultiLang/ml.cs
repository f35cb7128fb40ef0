using System.Globalization;
using System.Resources;

namespace MultiLang
{
    /// <summary>
    /// Texttabelle: Deutsch ist der Text im Code, die englischen Texte stehen in ml.resx (Eintrag "s" + Nummer).
    /// </summary>
    public class ml
    {
        public static string[] SupportedCultures = { "de-DE", "en-US" };

        private static ResourceManager rm = new ResourceManager(typeof(ml));

        public static string ml_string(int id, string text)
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("en"))
            {
                string s = rm.GetString("s" + id, CultureInfo.InvariantCulture);
                if (s != null)
                    return s;
            }
            return text;
        }
    }
}
