/*
 * These tests start Form1 as the program does, either against a LANModulSim.Modul on port 10001 or
 * with no module at all. They check finding the module and its clocks, choosing a clock, changing
 * the module address, and several menu entries. A WinForms timer started in the constructor
 * answers dialogs while a test waits. For message boxes it collects their string fields into
 * meldungen and closes them, and any other form except Form1 goes to the test's dialog delegate.
 * Warten pumps messages so that timer ticks and search results arrive. Dispose releases the form,
 * the connection and the module before the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CustomStorage;
using LAN_Modul;
using Xunit;

// Modul und Uhren finden, Uhr wählen, Such-Art, neue IP-Adresse des Moduls, Menüs DEBUG, Hilfe, Datei
public class SucheTests : IDisposable
{
    /// <summary>
    /// This stays null when a test starts no module, as UnerreichbaresModulMeldetSich does.
    /// </summary>
    private LANModulSim.Modul sim;
    /// <summary>
    /// Every string field of each closed message box is added, so the list may hold more than the
    /// shown text. Tests therefore look for exact entries.
    /// </summary>
    private List<string> meldungen = new List<string>();
    private System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();
    /// <summary>
    /// The default does nothing, so dialogs that a test does not handle stay open.
    /// </summary>
    private Action<Form> dialog = delegate(Form f) { };

    public SucheTests()
    {
        Form1.mode = Form1.Mode.START;
        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
        // offene Dialoge (auch MessageBoxen) bedienen, während der Test wartet
        dialogTimer.Interval = 100;
        dialogTimer.Tick += delegate
        {
            // The forms are copied first because closing one inside the loop changes
            // Application.OpenForms.
            foreach (Form f in new List<Form>(EnumerateForms()))
            {
                // The message box is recognised by its type name, not by a type reference.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                        if (fi.FieldType == typeof(string)) meldungen.Add((string)fi.GetValue(f));
                    f.Close();
                }
                else if (!(f is Form1)) dialog(f);
            }
        };
        dialogTimer.Start();
    }

    /// <summary>
    /// This yields lazily, so callers wrap it in a List to get a snapshot.
    /// </summary>
    private static IEnumerable<Form> EnumerateForms()
    {
        foreach (Form f in Application.OpenForms) yield return f;
    }

    public void Dispose()
    {
        dialogTimer.Stop();
        // The form may already be disposed, for example after Datei › Beenden.
        if (Program.myForm != null && !Program.myForm.IsDisposed)
        {
            Program.myForm.RefreshTimerCnt = 0;     // ihr tickTimer läuft weiter und fragte sonst später mit der Verbindung des nächsten Tests den Monitor ab
            Program.myForm.Close();
            Program.myForm.Dispose();
        }
        if (Form1.eth != null) Form1.eth.CloseNet();
        Form1.eth = null;
        if (sim != null) sim.Dispose();
    }

    private void StarteModul(params string[] uhren)
    {
        // Called with no arguments, the module has no clocks, which LeererBusMeldetKeineUhr relies
        // on.
        sim = new LANModulSim.Modul(10001, false, uhren);
        sim.Start();
    }

    private static void Speichern(string schluessel, string wert)
    {
        ApplicationStorage st = new ApplicationStorage();
        st[schluessel] = wert;
        // Passing null removes the key, so Form1 finds no stored address, as on a first start.
        if (wert == null) st.Remove(schluessel);
        st.Save();
    }

    // Form1 so, wie Program sie erzeugt
    private static void StarteProgramm()
    {
        Form1.eth = null;       // sonst fragen die Handler von UhrSetzen schon beim Erzeugen den Bus (alte Form1)
        Program.myForm = new Form1();
        // Show makes the form visible, and the tests then wait for its search results.
        Program.myForm.Show();
    }

    private static void Warten(Func<bool> bis, int ms)
    {
        // This pumps messages every 10 ms until the condition holds or ms have passed, then
        // asserts it. With 10000 the loop runs about 1000 times before a timeout fails the test.
        Stopwatch sw = Stopwatch.StartNew();
        while (!bis() && sw.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(bis());
    }

    private static ListBox Liste
    {
        // The list first shows found modules, and after one is chosen it shows that module's
        // clocks.
        get { return (ListBox)Program.myForm.ucFindXP1.Controls["lbListe"]; }
    }

    private static void Waehlen(int index)
    {
        Liste.SelectedIndex = index;
        // Setting SelectedIndex raises no Click event, so OnClick is invoked to run the form's
        // click handling.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Liste, new object[] { EventArgs.Empty });
    }

    // Programm mit dem Modul-Ersatz starten, Modul und erste Uhr wählen: der Monitor ist sichtbar
    private void UhrGewaehlt()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteModul("8:12345678", "33:87654321");
        StarteProgramm();
        Warten(() => Liste.Items.Count == 1, 10000);
        // The first choice picks the module, and the second picks the first listed clock, after
        // which the monitor is shown.
        Waehlen(0);
        Waehlen(0);
    }

    private static ToolStripMenuItem Menue(string name)
    {
        return (ToolStripMenuItem)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.myForm);
    }

    private static string Hex(string s)
    {
        StringBuilder sb = new StringBuilder();
        // Each character becomes two uppercase hex digits of its code, so "1." gives "312E". This
        // matches text the way it appears in the module log.
        foreach (char c in s) sb.Append(((int)c).ToString("X2"));
        return sb.ToString();
    }

    [Fact]
    public void ErsterStartFragtAdresseListetModulUndUhrenUndFuelltMonitor()
    {
        Speichern(UCSuche.ADRESSE, null);
        StarteModul("8:12345678", "33:87654321");
        bool gefragt = false;
        dialog = delegate(Form f)
        {
            FSuche fs = f as FSuche;
            // gefragt keeps the dialog from being filled twice if the timer ticks again before it
            // closes.
            if (fs == null || gefragt) return;
            gefragt = true;
            fs.Controls["tBxAdresse"].Text = "127.0.0.1";
            ((Button)fs.Controls["bOK"]).PerformClick();
        };
        StarteProgramm();

        Warten(() => Liste.Items.Count == 1, 10000);
        Assert.True(gefragt);
        Assert.Equal("127.0.0.1", new ApplicationStorage()[UCSuche.ADRESSE]);
        Assert.Contains("EM LAN top2 Sim", (string)Liste.Items[0]);

        Waehlen(0);
        // Once the module is chosen, the list shows its two clocks in place of the module.
        Assert.Equal(2, Liste.Items.Count);
        Assert.Contains("TR 644 top2 RC", (string)Liste.Items[0]);
        Assert.Contains("087654321", (string)Liste.Items[1]);
        Assert.Equal("127.0.0.1", Program.myForm.ucFindXP1.GetSetIpAdresse);

        Waehlen(0);
        Assert.False(Program.myForm.ucFindXP1.Visible);
        Assert.True(Program.myForm.TabControl1.Visible);
        Assert.Equal(123.4, Program.myForm.uhrMonitor1.chInfo[1].BetriebsStunden);
    }

    [Fact]
    public void UnerreichbaresModulMeldetSich()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteProgramm();

        // No module is running, so connecting fails and the message is expected within 10 s.
        Warten(() => meldungen.Contains("Kann 127.0.0.1 nicht erreichen"), 10000);
        Assert.Empty(Liste.Items);
    }

    [Fact]
    public void LeererBusMeldetKeineUhr()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteModul();
        StarteProgramm();
        Warten(() => Liste.Items.Count == 1, 10000);

        Waehlen(0);
        // The timeout is shorter here because the module has already answered.
        Warten(() => meldungen.Contains("Es meldet sich keine Uhr"), 2000);
        Assert.True(Program.myForm.ucFindXP1.XPWahl);
    }

    [Fact]
    public void IPEingabeWirdGeprueft()
    {
        XPORTFind find = new XPORTFind();
        // Input is trimmed and each part is padded to three digits. Too few parts or a part above
        // 255 give NOIP, and each rejection shows one message.
        Assert.Equal("192.168.020.051", find.CheckIPEingabe(" 192.168.20.51 "));    // so erwartet sie das Modul
        Assert.Equal("NOIP", find.CheckIPEingabe("192.168.20"));
        Assert.Equal("NOIP", find.CheckIPEingabe("192.168.20.256"));
        Assert.Equal(2, meldungen.FindAll(m => m == "Ungültige IP-Adresse").Count);
    }

    [Fact]
    public void NeueIPAdresseErreichtDasModul()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteModul("8:12345678");
        FIPAddr gesendet = null;
        dialog = delegate(Form f)
        {
            // Only the first FIPAddr is handled, and keeping it allows its timer to be checked
            // after it has closed.
            if (!(f is FIPAddr) || gesendet != null) return;
            gesendet = (FIPAddr)f;
            f.Controls["tBxFIP_IP"].Text = "192.168.1.77";
            ((Button)f.Controls["btnOK"]).PerformClick();      // der Dialog schliesst sich nach 15 s selbst
        };
        StarteProgramm();
        Warten(() => Liste.Items.Count == 1, 10000);

        ((Button)Program.myForm.ucFindXP1.Controls["bIPAddr"]).PerformClick();
        // The assertion runs right after the click, so the command must already be in the log by
        // the time PerformClick returns.
        Assert.Contains("K1349" + Hex("192.168.001.077.08"), sim.Log);
        Assert.False(WarteTimer(gesendet).Enabled);      // feuert nach dem Schliessen nicht weiter
        Warten(() => Liste.Items.Count == 1, 10000);    // danach wird neu gesucht
    }

    private static System.Windows.Forms.Timer WarteTimer(FIPAddr f)
    {
        return (System.Windows.Forms.Timer)typeof(FIPAddr).GetField("timerWait", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
    }

    // Neue IP-Adresse, aber das Modul ist nicht erreichbar: Meldung, der Dialog bleibt offen und schliesst nicht mit OK
    [Fact]
    public void NeueIPAdresseOhneModulMeldetFehler()
    {
        // A bare EtherNet with nothing listening on the port makes OK fail, and no Form1 is
        // needed.
        Form1.eth = new EtherNet();
        FIPAddr f = new FIPAddr("127.0.0.1") { MyIPAddr = "127.0.0.1", MyIPPort = UCFindXP1.PORT };
        f.Show();
        f.Controls["tBxFIP_IP"].Text = "192.168.1.77";
        ((Button)f.Controls["btnOK"]).PerformClick();
        Assert.Contains("Kann 127.0.0.1 nicht erreichen", meldungen);
        Assert.False(WarteTimer(f).Enabled);
        f.Dispose();
    }

    // Such-Art speichert die neue Adresse und sucht dort neu; Uhr(en) neu suchen listet die Uhren wieder
    [Fact]
    public void SuchArtSuchtUnterNeuerAdresseUndUhrenWerdenNeuGesucht()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteModul("8:12345678", "33:87654321");
        FSuche suche = null;
        dialog = delegate(Form f)
        {
            if (!(f is FSuche)) return;
            suche = (FSuche)f;
            // The address is written with three-digit parts, and that form is what gets stored and
            // shown in the list.
            f.Controls["tBxAdresse"].Text = "127.000.000.001";
            ((Button)f.Controls["bOK"]).PerformClick();
        };
        StarteProgramm();
        Warten(() => Liste.Items.Count == 1, 10000);

        Menue("suchArtToolStripMenuItem").PerformClick();
        // The click returns only after the dialog has been answered and closed, so the stored
        // address can be read at once.
        Assert.True(suche.IsDisposed);
        Assert.Equal("127.000.000.001", new ApplicationStorage()[UCSuche.ADRESSE]);
        Warten(() => Liste.Items.Count == 1, 10000);
        Assert.Contains("127.000.000.001", (string)Liste.Items[0]);

        Waehlen(0);
        Waehlen(0);
        // Going back to clock selection lists the two clocks again without repeating the module
        // step.
        Menue("tSMIAuswahlUhr").PerformClick();
        Assert.True(Program.myForm.ucFindXP1.Visible);
        Assert.Equal(2, Liste.Items.Count);
        Assert.False(Program.myForm.ucFindXP1.XPWahl);
    }

    // DEBUG › IP-Setzen: erreicht das Modul unter der eingestellten Adresse, ohne Fehlermeldung
    [Fact]
    public void IPSetzenErreichtDasModulOhneMeldung()
    {
        // The address is stored before the program starts, for the menu entry to read.
        Speichern("IPSetzenAdresse", "127.0.0.1");
        UhrGewaehlt();

        Menue("iPSetzenToolStripMenuItem").PerformClick();
        Stopwatch sw = Stopwatch.StartNew();
        // This waits until a message appears or about one second has passed. The 2000 ms limit
        // only bounds the loop.
        Warten(() => meldungen.Count > 0 || sw.ElapsedMilliseconds > 1000, 2000);
        // Here the address parts are not padded, unlike the FIPAddr path above.
        Assert.Contains("K1349" + Hex("192.168.20.55.08"), sim.Log);
        Assert.Empty(meldungen);
    }

    // DEBUG › EW vorhanden zeigt die Kanäle 5–8 und verbirgt sie wieder
    [Fact]
    public void EWVorhandenZeigtUndVerbirgtKanaele5bis8()
    {
        UhrGewaehlt();
        ToolStripMenuItem ew = Menue("eWVorhandenToolStripMenuItem");
        ew.PerformClick();
        Assert.True(ew.Checked);
        Assert.True(Program.myForm.uhrMonitor1.chInfo[5].Visible && Program.myForm.uhrMonitor1.chInfo[8].Visible);
        ew.PerformClick();
        Assert.False(Program.myForm.uhrMonitor1.chInfo[5].Visible || Program.myForm.uhrMonitor1.chInfo[8].Visible);
        // Channel 4 stays visible whether or not the extra channels are shown.
        Assert.True(Program.myForm.uhrMonitor1.chInfo[4].Visible);
    }

    // Hilfe › Über... zeigt Produktname und Version
    [Fact]
    public void UeberZeigtProduktUndVersion()
    {
        StarteProgramm();
        Menue("überToolStripMenuItem").PerformClick();
        // The dialog delegate does nothing, so this lookup after the click relies on the about box
        // not blocking PerformClick.
        AboutBox1 about = (AboutBox1)new List<Form>(EnumerateForms()).Find(f => f is AboutBox1);
        try
        {
            Assembly a = typeof(Form1).Assembly;
            Assert.Equal(((AssemblyProductAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyProductAttribute))).Product, about.Controls.Find("lProdukt", true)[0].Text);
            // The expected text uses Version.ToString of the assembly version.
            Assert.Equal("Version " + a.GetName().Version, about.Controls.Find("lVersion", true)[0].Text);
        }
        finally
        {
            about.Dispose();
        }
    }

    // Datei › Beenden schliesst das Fenster und beendet die Suche
    [Fact]
    public void BeendenSchliesstFensterUndSuche()
    {
        Speichern(UCSuche.ADRESSE, "127.0.0.1");
        StarteModul("8:12345678");
        StarteProgramm();
        // The test waits until the pSuch panel is visible before quitting.
        Warten(() => Program.myForm.ucFindXP1.Controls["pSuch"].Visible, 10000);

        Menue("tSMIBeenden").PerformClick();
        // The search thread is read through reflection. After Beenden it must have ended, and the
        // form must be disposed.
        Thread t = (Thread)typeof(UCFindXP1).GetField("suchThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.myForm.ucFindXP1);
        Assert.False(t.IsAlive);
        Assert.True(Program.myForm.IsDisposed);
    }
}
