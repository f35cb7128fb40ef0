// Ersatz für das LAN-Modul EM LAN top2 und seine Uhren:
// lauscht nur auf 127.0.0.1, beantwortet die K-Kommandos (an das Modul) und die T-Kommandos
// (an die zuletzt mit T06614C gewählte Uhr), eine Zeile auf stdout je Kommando.
// Aufruf: mono LANModulSim.exe [--port 10001] [--uhr TYP:SERIENNUMMER]... [--ew4] [--ohne-uhren]
//   ohne --uhr: eine Uhr 8:12345678 (TR 644 top2 RC); --ohne-uhren: leerer Bus; EW4 nur mit --ew4.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LANModulSim
{
    public class Modul : IDisposable
    {
        public List<string> Log = new List<string>();      // jedes empfangene Kommando

        private const double WARTEN = 0.5, DAUER = 10.0;    // Sekunden einer simulierten Übertragung zwischen Modul und Uhr
        // Bytes je gelesenem Block. Achtung: ein Rahmen über 95 Zeichen hat ein Längenzeichen über 127,
        // das EtherNet (ASCII) als '?' liest – die Antwort kommt dann erst nach dem Timeout an.
        private const int LESEBLOCK = 64;

        private TcpListener horcher;
        private List<TcpClient> verbindungen = new List<TcpClient>();
        private List<Uhr> uhren = new List<Uhr>();
        private Uhr gewaehlt;
        private Dictionary<int, byte> puffer = new Dictionary<int, byte>();         // vom PC geschriebene Adressen
        private Dictionary<int, byte> sendDaten;                                    // läuft zur Uhr, null: keine Übertragung
        private Uhr sendUhr;
        private int sendEnde;
        private DateTime sendStart;
        private Dictionary<int, byte> empfDaten = new Dictionary<int, byte>();     // von der Uhr gesendetes Abbild
        private DateTime empfStart;

        /// <param name="uhren">je Uhr "TYP:SERIENNUMMER" dezimal, z.B. "8:12345678"</param>
        public Modul(int port, bool ew4, params string[] uhren)
        {
            horcher = new TcpListener(IPAddress.Loopback, port);
            horcher.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            foreach (string u in uhren)
                this.uhren.Add(new Uhr(int.Parse(u.Split(':')[0]), int.Parse(u.Split(':')[1]), ew4));
        }

        public void Start()
        {
            horcher.Start();
            new Thread(Annehmen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            horcher.Stop();
            lock (verbindungen)
            {
                foreach (TcpClient c in verbindungen)
                    c.Close();
            }
        }

        private void Annehmen()
        {
            try
            {
                while (true)
                {
                    TcpClient c = horcher.AcceptTcpClient();
                    lock (verbindungen)
                        verbindungen.Add(c);
                    new Thread(Lesen) { IsBackground = true }.Start(c);
                }
            }
            catch (Exception)
            {
                // horcher gestoppt
            }
        }

        private void Lesen(object o)
        {
            TcpClient c = (TcpClient)o;
            byte[] buf = new byte[4096];
            string rest = "";
            int n, l;
            try
            {
                NetworkStream ns = c.GetStream();
                while (true)
                {
                    if (rest.Length >= 3 && !c.Client.Poll(300000, SelectMode.SelectRead))
                    {
                        // kürzer als angegeben (IP-Setzen: K13 mit "192.168.20.55.08"): was da ist, ist das Kommando
                        Ausfuehren(rest, ns);
                        rest = "";
                        continue;
                    }
                    if ((n = ns.Read(buf, 0, buf.Length)) <= 0)
                        break;
                    rest += Encoding.ASCII.GetString(buf, 0, n);
                    l = rest.IndexOfAny(new char[] { 'T', 'K' });
                    rest = l < 0 ? "" : rest.Substring(l);
                    // Kommando: T/K, 2 Hex-Ziffern N, 2N Hex-Ziffern; was bis zum nächsten T/K folgt, gehört dazu (T016158)
                    while (rest.Length >= 3 && rest.Length >= (l = 3 + 2 * Convert.ToInt32(rest.Substring(1, 2), 16)))
                    {
                        while (l < rest.Length && rest[l] != 'T' && rest[l] != 'K')
                            l++;
                        Ausfuehren(rest.Substring(0, l), ns);
                        rest = rest.Substring(l);
                    }
                }
            }
            catch (Exception)
            {
                // Verbindung zu
            }
            c.Close();
        }

        private void Ausfuehren(string cmd, NetworkStream ns)
        {
            lock (Log)
                Log.Add(cmd);
            List<string> antworten = new List<string>();
            try
            {
                lock (this)
                    antworten = Antworten(cmd[0], cmd.Substring(3));
            }
            catch (Exception e)
            {
                Console.WriteLine(cmd + ": " + e.Message);
            }
            Console.WriteLine(cmd + " -> " + (antworten.Count == 0 ? "(keine Antwort)" : string.Join(" ", antworten)));
            for (int i = 0; i < antworten.Count; i++)
            {
                if (i > 0)
                    Thread.Sleep(100);     // jede Uhr antwortet in ihrem eigenen Rahmen
                // Rahmen: ein Zeichen 32 + L, dann L Zeichen
                byte[] rahmen = new byte[antworten[i].Length + 1];
                rahmen[0] = (byte)(32 + antworten[i].Length);
                Encoding.ASCII.GetBytes(antworten[i], 0, antworten[i].Length, rahmen, 1);
                ns.Write(rahmen, 0, rahmen.Length);
            }
        }

        private List<string> Antworten(char art, string daten)
        {
            List<string> a = new List<string>();
            if (sendDaten != null && (DateTime.Now - sendStart).TotalSeconds >= WARTEN + DAUER)
            {
                // die Uhr hat alles: sie übernimmt die gesendeten Adressen
                foreach (KeyValuePair<int, byte> p in sendDaten)
                    sendUhr.abbild[p.Key] = p.Value;
                sendDaten = null;
            }
            if (art == 'T')
            {
                switch (daten.Substring(0, 4))
                {
                    case "624C":    // alle Uhren melden sich, danach Stille
                        foreach (Uhr u in uhren)
                            a.Add("626C" + u.serie.ToString("X8") + Uhr.B(u.typ) + "00");
                        break;
                    case "614C":    // Uhr wählen
                        gewaehlt = uhren.Find(u => u.serie == Convert.ToInt32(daten.Substring(4, 8), 16));
                        if (gewaehlt != null)
                            a.Add("616C00");
                        break;
                    case "6158":    // Uhr freigeben
                        gewaehlt = null;
                        a.Add("617800");
                        break;
                    default:
                        if (gewaehlt == null)
                            break;
                        if (daten.StartsWith("6252"))
                        {
                            empfDaten = new Dictionary<int, byte>(gewaehlt.abbild);
                            empfStart = DateTime.Now;
                        }
                        else if (daten.StartsWith("6145"))
                            empfStart = DateTime.MinValue;
                        string s = gewaehlt.Antwort(daten);
                        if (s != null)
                            a.Add(s);
                        break;
                }
            }
            else if (daten.StartsWith("56"))       // Version
                a.Add("6B56" + Uhr.HexText("2.05") + Uhr.HexText("LANSIM"));
            else if (daten.StartsWith("4E47"))     // Name
                a.Add("6B4E" + Uhr.HexText("EM LAN top2 Sim"));
            else if (daten.StartsWith("49"))       // neue IP-Adresse "a.b.c.d.08"
            {
                StringBuilder ip = new StringBuilder();
                for (int i = 2; i < daten.Length; i += 2)
                    ip.Append((char)Uhr.Hex(daten, i));
                Console.WriteLine("Neue IP-Adresse des Moduls: " + ip + " (der Ersatz bleibt auf 127.0.0.1)");
                a.Add("6B4900");
            }
            else if (daten.StartsWith("46"))
                a.Add("6B46" + Abbild(daten));
            return a;
        }

        // Übertragung des EEPROM-Abbilds: PC -> Modul -> Uhr und Uhr -> Modul -> PC
        private string Abbild(string daten)
        {
            int adr = daten.Length >= 8 ? Convert.ToInt32(daten.Substring(4, 4), 16) : 0;
            switch (daten.Substring(2, 2))
            {
                case "44":      // Block in das Modul schreiben: AAAA + Daten
                    for (int i = 8; i < daten.Length; i += 2)
                        puffer[adr++] = (byte)Uhr.Hex(daten, i);
                    return "00";
                case "53":      // geschriebene Adressen bis LLLL an die Uhr senden: MM LLLL
                    sendEnde = Convert.ToInt32(daten.Substring(6, 4), 16);
                    sendDaten = puffer.Where(p => p.Key <= sendEnde).ToDictionary(p => p.Key, p => p.Value);
                    puffer.Clear();
                    sendUhr = gewaehlt;
                    sendStart = DateTime.Now;
                    return "00";
                case "57":      // Stand der Übertragung an die Uhr: 01 + letzte Adresse, 00 fertig
                    if (sendDaten == null)
                        return "00";
                    double t = (DateTime.Now - sendStart).TotalSeconds;
                    return "01" + (t < WARTEN ? 0xFFFF : (int)(sendEnde * (t - WARTEN) / DAUER)).ToString("X4");
                case "41":      // Abbruch der Übertragung an die Uhr
                    sendDaten = null;
                    return "00";
                case "52":      // 01, solange die Uhr noch an das Modul sendet
                    return (DateTime.Now - empfStart).TotalSeconds < WARTEN + DAUER ? "01" : "00";
                case "4C":      // Block des von der Uhr gesendeten Abbilds lesen: AAAA + LESEBLOCK Bytes
                    StringBuilder sb = new StringBuilder("00" + daten.Substring(4, 4));
                    for (int i = 0; i < LESEBLOCK; i++)
                        sb.Append(Uhr.B(empfDaten.TryGetValue(adr + i, out byte b) ? b : 0xFF));
                    return sb.ToString();
            }
            return "01";
        }

        public static void Main(string[] args)
        {
            int port = 10001;
            bool ew4 = false, leer = false;
            List<string> uhren = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[++i]);
                else if (args[i] == "--uhr")
                    uhren.Add(args[++i]);
                else if (args[i] == "--ew4")
                    ew4 = true;
                else if (args[i] == "--ohne-uhren")
                    leer = true;
            }
            if (uhren.Count == 0 && !leer)
                uhren.Add("8:12345678");
            new Modul(port, ew4, uhren.ToArray()).Start();
            Console.WriteLine("LAN-Modul-Ersatz auf 127.0.0.1:" + port + ", Uhren: " + string.Join(" ", uhren) + (ew4 ? ", EW4" : ""));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
