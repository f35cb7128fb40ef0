using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LAN_Modul;
using Xunit;

// OT2-Datei zur Uhr senden und von der Uhr empfangen, über den LAN-Modul-Ersatz
public class UebertragungTests : IClassFixture<UhrVerbindung>
{
    private UhrVerbindung v;
    private UhrObelisk uo;
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own folder.
    /// </summary>
    private string ordner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private string meldung;
    private static string Tr644 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daten", "TR644.OT2");

    public UebertragungTests(UhrVerbindung v)
    {
        this.v = v;
        Program.myForm.TabControl1.SelectedIndex = 2;      // Datenübertragung: der Monitor fragt nicht dazwischen
        uo = (UhrObelisk)Program.myForm.Controls.Find("uhrObelisk1", true)[0];
        Directory.CreateDirectory(ordner);
    }

    private string Datei(string name, string inhalt)
    {
        File.WriteAllText(Path.Combine(ordner, name), inhalt);
        return Path.Combine(ordner, name);
    }

    private void Aufruf(string handler)
    {
        // Handlers are invoked directly, with the control as sender, instead of through their
        // buttons.
        typeof(UhrObelisk).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uo, new object[] { uo, EventArgs.Empty });
    }

    // Klickt einen Knopf von UhrObelisk (gleich danach ggf. den zweiten) und wartet das Ende ab; ein Timer trägt im Dateidialog die Datei ein und schließt Meldungen (ihr Text → meldung).
    private void Klick(string handler, string datei, string danach = null)
    {
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
        // Each tick handles only the first dialog besides the main form. A message box has its
        // text recorded; any other dialog counts as the file dialog.
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f == Program.myForm) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    meldung = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.Close();
                    break;
                }
                foreach (Control c in f.Controls)
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = datei;
                ((Button)f.AcceptButton).PerformClick();
                break;
            }
        };
        t.Start();
        Aufruf(handler);
        if (danach != null)
        {
            // The second handler must arrive while the transfer is still running, or it would have
            // nothing to act on.
            Assert.True(uo.UebertragungLaeuft);
            Aufruf(danach);
        }
        // Caps the wait at 60 s and pumps messages, so the dialog timer and the transfer can
        // progress.
        for (DateTime bis = DateTime.Now.AddSeconds(60); uo.UebertragungLaeuft && DateTime.Now < bis; Thread.Sleep(10))
            Application.DoEvents();
        t.Stop();
        Assert.False(uo.UebertragungLaeuft);
    }

    // Anzahl der Modul-Kommandos K NN kkkk… (4644 Block schreiben, 4653 Start)
    private int Anzahl(string kennung)
    {
        lock (v.modul.Log)
            return v.modul.Log.FindAll(b => b.StartsWith("K") && b.Length >= 7 && b.Substring(3, 4) == kennung).Count;
    }

    // Senden "Programm und Einstellungen", dann Empfangen: dieselbe OT2-Datei
    [Fact]
    public void SendenUndEmpfangenGibtDieselbeDatei()
    {
        string zurueck = Path.Combine(ordner, "zurueck.OT2");
        Klick("bSendAll_Click", Tr644);
        Klick("bEmpfPrg_Click", zurueck);
        Assert.Null(meldung);
        Assert.Equal(File.ReadAllText(Tr644), File.ReadAllText(zurueck));
    }

    // "Nur Programm" ändert die Schaltzeit, nicht den Ort
    [Fact]
    public void NurProgrammAendertNurDieProgramme()
    {
        string a = File.ReadAllText(Tr644);
        string zurueck = Path.Combine(ordner, "zurueck.OT2");
        Klick("bSendAll_Click", Tr644);
        // Both time and place are changed, but only the time is expected back.
        Klick("bSendPrg_Click_1", Datei("b.OT2", a.Replace("Ze=23400", "Ze=23460").Replace("Na=Berlin", "Na=Bremen")));
        Klick("bEmpfPrg_Click", zurueck);
        Assert.Equal(a.Replace("Ze=23400", "Ze=23460"), File.ReadAllText(zurueck));
    }

    // Empfangen: die Wartezeit läuft im Sekundentakt des Timers ab (1 % von 100 s je Tick)
    [Fact]
    public void EmpfangsZeitLaeuftJeTickEineSekunde()
    {
        // One tick out of 100 s comes to 1 %.
        foreach (string feld in new[] { "waitTime", "waitTimeStart" })
            typeof(UhrObelisk).GetField(feld, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uo, 100);
        typeof(UhrObelisk).GetField("allRead", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uo, (int)Rx_allread.START);
        Aufruf("wait4DataInPCTimer_Tick");
        Assert.Equal("1%", uo.Controls.Find("lEmpfUhr_Zeit", true)[0].Text);
    }

    // Datei eines anderen Uhrtyps (TR 642 statt TR 644): Meldung, nichts gesendet
    [Fact]
    public void AndererUhrTypWirdAbgewiesen()
    {
        // The module log is shared through the class fixture, so counts are taken relative to the
        // start of the test.
        int bloecke = Anzahl("4644");
        string tr642 = Datei("tr642.OT2", File.ReadAllText(Tr644).Replace("Device=8", "Device=7"));
        Klick("bSendAll_Click", tr642);
        Assert.Equal(String.Format(new ErrTexte().GetErrtext(21), tr642), meldung);
        Assert.Equal(bloecke, Anzahl("4644"));
    }

    // Abbruch während die Blöcke ins Modul gehen: kein Startbefehl
    [Fact]
    public void AbbruchBeendetDasSenden()
    {
        int bloecke = Anzahl("4644"), start = Anzahl("4653");
        Klick("bSendAll_Click", Tr644, "bSend2Uhr_Abbruch_Click");
        ((Thread)typeof(UhrObelisk).GetField("sendThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uo)).Join(10000);
        Assert.Equal(start, Anzahl("4653"));
        // Fewer blocks than the full file shows the abort stopped the writing before the end.
        Assert.True(Anzahl("4644") - bloecke < 168);     // 10704 Bytes = 168 Blöcke
    }
}
