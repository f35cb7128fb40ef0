// Ersatz für das LAN-Modul EM LAN top2 und seine Uhren:
// eine Uhr am Bus des Moduls mit ihrem Zustand (Zeit, PIN, 8 Kanäle, Zusatz-Info, EEPROM-Abbild)
// und ihren Antworten auf die T-Kommandos.
using System;
using System.Collections.Generic;
using System.Text;

namespace LANModulSim
{
    public class Kanal
    {
        public bool ein;
        public bool autoEin;        // Zustand, den das Programm der Uhr vorgibt (Automatik)
        public int grund;           // Nummer wie ChannelInfo.InitGrundStrings
        public string name;
        public int stundenZehntel;
        public int serviceZehntel;
        public int schaltungen;
        public DateTime seit;
        public DateTime timerEnde;

        public void Schalten(bool an)
        {
            if (an && !ein)
                schaltungen++;
            ein = an;
        }

        public void Automatik()
        {
            Schalten(autoEin);
            grund = 0;
        }
    }

    public class Uhr
    {
        public int typ;
        public int serie;
        public bool ew4;
        public string pin = "0000";
        public Kanal[] kanal = new Kanal[8];
        public Dictionary<int, byte> abbild = new Dictionary<int, byte>();     // leer, bis eines gesendet wird
        private TimeSpan zeitVersatz = TimeSpan.Zero;
        private DateTime start = DateTime.Now;

        public Uhr(int typ, int serie, bool ew4)
        {
            this.typ = typ;
            this.serie = serie;
            this.ew4 = ew4;
            for (int k = 0; k < 8; k++)
            {
                kanal[k] = new Kanal { name = "Ausgang " + (k + 1), autoEin = k % 2 == 0, ein = k % 2 == 0, stundenZehntel = (k + 1) * 1234,
                    serviceZehntel = 5000, schaltungen = (k + 1) * 17, seit = new DateTime(2024, 3, 1) };
            }
        }

        // die Uhrzeit läuft vom gesetzten Wert an weiter
        public DateTime Zeit
        {
            get { return DateTime.Now + zeitVersatz; }
            set { zeitVersatz = value - DateTime.Now; }
        }

        /// <summary>
        /// Antwort (ohne Rahmen) auf ein T-Kommando an diese Uhr, null: die Uhr schweigt
        /// </summary>
        /// <param name="daten">das Kommando ohne "T" und Länge, z.B. "625A", "614B0102"</param>
        public string Antwort(string daten)
        {
            string kopf = daten.Substring(0, 2) + (Hex(daten, 2) | 0x20).ToString("X2");
            foreach (Kanal ka in kanal)
            {
                if (ka.grund == 9 && DateTime.Now >= ka.timerEnde)
                    ka.Automatik();     // Timer abgelaufen
            }
            switch (daten.Substring(0, 4))
            {
                case "625A":
                    DateTime z = Zeit;
                    return kopf + B(z.Day) + B(z.Month) + B(z.Year - 2000) + B(z.Hour) + B(z.Minute) + B(z.Second);
                case "615A":
                    Zeit = new DateTime(2000 + Hex(daten, 4), Hex(daten, 6), Hex(daten, 8), Hex(daten, 10), Hex(daten, 12), Hex(daten, 14));
                    return kopf + "00";
                case "6250":
                    return kopf + pin + (pin == "0000" ? "00" : "01");
                case "6150":
                    pin = daten.Substring(4, 4);    // "0000" löscht die PIN
                    return kopf + "00";
                case "624B":
                    StringBuilder sb = new StringBuilder(kopf);
                    foreach (Kanal ka in kanal)
                        sb.Append(B((ka.ein ? 0x80 : 0) | ka.grund));
                    return sb + "00" + (ew4 ? "01" : "00");
                case "624E":
                    return kopf + daten.Substring(4, 2) + HexText(kanal[Hex(daten, 4)].name.PadRight(13).Substring(0, 13));
                case "6242":
                    Kanal kb = kanal[Hex(daten, 4)];
                    return kopf + daten.Substring(4, 2) + L4(kb.stundenZehntel) + L4(kb.serviceZehntel) + L4(kb.schaltungen)
                        + B(kb.seit.Day) + B(kb.seit.Month) + kb.seit.Year.ToString("X4");
                case "6249":
                    return kopf + "00" + ZusatzInfo(Hex(daten, 4));
                case "614B":
                    Direkt(kanal[Hex(daten, 4)], daten.Substring(6));
                    return kopf + "00";
                case "6153":
                    Kanal ks = kanal[Hex(daten, 4)];
                    if (Hex(daten, 6) == 0)
                        ks.Automatik();
                    else
                        ks.grund = 0x10 + Hex(daten, 6);    // Sonderprogramm nn
                    return kopf + "00";
                case "6142":
                    Kanal kr = kanal[int.Parse(daten.Substring(4, 2))];     // Kanal dezimal
                    kr.stundenZehntel = 0;
                    kr.schaltungen = 0;
                    kr.seit = Zeit.Date;
                    return kopf + "00";
                case "6252":    // Abbild an das Modul senden (das Modul führt es aus)
                    return "617200";
                case "6145":    // Senden an das Modul wieder aus
                    return kopf + "00";
            }
            return null;
        }

        // Direktbefehl aa (+ Parameter) für einen Kanal
        private void Direkt(Kanal ka, string befehl)
        {
            switch (Hex(befehl, 0))
            {
                case 0:     // Hand: umschalten
                    ka.Schalten(!ka.ein);
                    ka.grund = 7;
                    break;
                case 1:     // Dauer AUS
                    ka.Schalten(false);
                    ka.grund = 12;
                    break;
                case 2:     // Dauer EIN
                    ka.Schalten(true);
                    ka.grund = 13;
                    break;
                case 3:
                    ka.Automatik();
                    break;
                case 4:     // Timer hh mm ss, Zustand 01 EIN
                    ka.Schalten(Hex(befehl, 8) == 1);
                    ka.grund = 9;
                    ka.timerEnde = DateTime.Now + new TimeSpan(Hex(befehl, 2), Hex(befehl, 4), Hex(befehl, 6));
                    break;
                case 5:     // Zufall n (dezimal): 0 aus, 1 Unterbrechungen = "Zufall 1", 2 Verschiebungen = "Zufall 2"
                    int n = int.Parse(befehl.Substring(2, 2));
                    if (n == 0)
                        ka.Automatik();
                    else
                        ka.grund = 5 - n;
                    break;
            }
        }

        // wie UhrMonitor.SetZusatzInfo sie liest
        private string ZusatzInfo(int n)
        {
            switch (n)
            {
                case 0:
                    return HexText("0107");                                                 // Software 01.07
                case 1:
                    return L4(875);                                                         // Batteriezeit 87,5 h
                case 2:
                    return L4(123456 + (int)((DateTime.Now - start).TotalHours * 10));      // Netzzeit läuft
                default:
                    return B(15) + B(6) + 2023.ToString("X4");                              // Inbetriebnahme 15.06.2023
            }
        }

        public static int Hex(string s, int i)
        {
            return Convert.ToInt32(s.Substring(i, 2), 16);
        }

        public static string B(int b)
        {
            return b.ToString("X2");
        }

        // 4 Bytes, niedrigstes zuerst
        public static string L4(int v)
        {
            return B(v & 0xFF) + B((v >> 8) & 0xFF) + B((v >> 16) & 0xFF) + B((v >> 24) & 0xFF);
        }

        public static string HexText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
                sb.Append(B(c));
            return sb.ToString();
        }
    }
}
