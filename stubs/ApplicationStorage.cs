// Ersatz für CustomStorage.ApplicationStorage: Schlüssel/Wert-Speicher je Benutzer,
// gespeichert in einer Datei unter dem Anwendungsdaten-Ordner des Benutzers.
using System;
using System.Collections.Generic;
using System.IO;

namespace CustomStorage
{
    public class ApplicationStorage
    {
        private static readonly string datei = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMLANtop2", "ApplicationStorage.txt");

        private Dictionary<string, string> werte = new Dictionary<string, string>();

        public ApplicationStorage()
        {
            if (CheckFile())
            {
                foreach (string zeile in File.ReadAllLines(datei))
                {
                    int pos = zeile.IndexOf('=');
                    if (pos > 0)
                        werte[zeile.Substring(0, pos)] = zeile.Substring(pos + 1);
                }
            }
        }

        public object this[string key]
        {
            get { string wert; return werte.TryGetValue(key, out wert) ? wert : null; }
            set { werte[key] = value == null ? null : value.ToString(); }
        }

        public bool CheckFile()
        {
            return File.Exists(datei);
        }

        public void Remove(string key)
        {
            werte.Remove(key);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(datei));
            List<string> zeilen = new List<string>();
            foreach (KeyValuePair<string, string> kv in werte)
                if (kv.Value != null)
                    zeilen.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(datei, zeilen.ToArray());
        }
    }
}
