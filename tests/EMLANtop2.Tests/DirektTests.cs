/*
 * These tests drive Form1's direct-command panel (UhrSetzen) and its monitor against a
 * LANModulSim.Modul on local port 10001, then compare what the panel and monitor show.
 * UhrVerbindung is a class fixture, so the module, the Form1 and the connection are created once
 * and shared by every test in DirektTests. Clock state that one test changes therefore stays in
 * place for the tests that run after it. Private event handlers are invoked through reflection
 * with the control itself as sender. Controls are looked up by name, and the expected texts come
 * from ml.ml_string.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LAN_Modul;
using LANModulSim;
using MultiLang;
using Xunit;

// Verbindung über den LAN-Modul-Ersatz, wie Form1 sie aufbaut: verbinden, Uhren listen, die erste wählen
public class UhrVerbindung : IDisposable
{
    /// <summary>
    /// Port 10001 has to match the OpenNet call in the constructor.
    /// </summary>
    public Modul modul = new Modul(10001, true, "8:12345678");
    /// <summary>
    /// This is the direct-command control inside Form1, and every Feld lookup searches beneath it.
    /// </summary>
    public UhrSetzen setzen;

    public UhrVerbindung()
    {
        // The UI culture is set before Form1 is constructed, so the form builds its texts in
        // German.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        // The module has to be listening before OpenNet tries to connect to it.
        modul.Start();
        Form1.eth = null;       // wie beim Programmstart: noch keine Verbindung einer früheren Form1
        // Constructing Form1 sets Form1.eth again, and OpenNet is then called on that new
        // instance.
        Program.myForm = new Form1();
        Form1.eth.OpenNet("127.0.0.1", 10001);
        Program.myForm.SwitchUhr2LANMode();
        Program.myForm.SelectedUhr2LANMode(0);
        // Find searches recursively, and [0] throws if the name is missing, so a renamed control
        // fails the whole fixture instead of a single test.
        setzen = (UhrSetzen)Program.myForm.Controls.Find("uhrSetzen2", true)[0];
    }

    public void Dispose()
    {
        Program.myForm.RefreshTimerCnt = 0;     // ihr tickTimer läuft weiter und fragte sonst später mit der Verbindung des nächsten Tests den Monitor ab
        // The connection is closed before the module is stopped, and the form is disposed last.
        Form1.eth.CloseNet();
        modul.Dispose();
        Program.myForm.Dispose();
    }
}

// Direktbefehle und Monitor gegen den LAN-Modul-Ersatz
public class DirektTests : IClassFixture<UhrVerbindung>
{
    private UhrVerbindung v;

    public DirektTests(UhrVerbindung v)
    {
        this.v = v;
        // CurrentUICulture is per thread, so it is set again on the thread that runs this test.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
    }

    private static void Klick(Control c, string handler)
    {
        // This calls the private handler by name with the control as sender. A wrong name makes
        // GetMethod return null, and Invoke then throws.
        c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { c, EventArgs.Empty });
    }

    private T Feld<T>(string name) where T : Control
    {
        // This searches recursively under UhrSetzen and uses the first match.
        return (T)v.setzen.Controls.Find(name, true)[0];
    }

    private static string Kanal(int nr, string label)
    {
        // chInfo is indexed with the channel number as the tests write it (Kanal(8, …) is channel
        // 8), and label names a child control such as lKStund.
        return Program.myForm.uhrMonitor1.chInfo[nr].Controls[label].Text;
    }

    /// <summary>
    /// The combo boxes are zero-based, so Hand(0, …) addresses channel 1. The method returns the
    /// state text that tBxKanalIst shows after bSendHD_Click.
    /// </summary>
    private string Hand(int kanal, int aktion)
    {
        Feld<ComboBox>("cbKanalHD").SelectedIndex = kanal;
        Feld<ComboBox>("cbActionHD").SelectedIndex = aktion;
        Klick(v.setzen, "bSendHD_Click");
        return Feld<TextBox>("tBxKanalIst").Text;
    }

    [Fact]
    public void DatumZeitWirdGesetzt()
    {
        Feld<DateTimePicker>("dateTimePicker1").Value = new DateTime(2031, 5, 6, 7, 8, 9);
        Klick(v.setzen, "bSendDT_Click");
        // The seconds are left out because the clock keeps running between sending the time and
        // reading it back.
        Assert.StartsWith("2031-05-06  07:08:", Feld<TextBox>("tBxDatIst").Text);
    }

    [Fact]
    public void PINSetzenUndLoeschen()
    {
        Feld<MaskedTextBox>("mTBPIN").Text = "4711";
        Klick(v.setzen, "bSendP_Click");
        // Each state is read right after its click, so the handlers must update lPINZustand before
        // they return.
        Assert.Equal(ml.ml_string(228, "PIN aktiv"), Feld<Label>("lPINZustand").Text);
        Klick(v.setzen, "bPINClear_Click");
        Assert.Equal(ml.ml_string(120, "PIN nicht aktiv"), Feld<Label>("lPINZustand").Text);
    }

    // Meldung statt Kommando: Jahr außerhalb 2010–2099, PIN nicht vierstellig
    [Fact]
    public void FehleingabenMeldenUndSendenNichts()
    {
        string meldung = null;
        // The handlers show a modal message and only return once it is closed. A WinForms timer
        // still ticks inside that modal loop, so this timer closes the message and records its
        // Text.
        System.Windows.Forms.Timer schliesser = new System.Windows.Forms.Timer { Interval = 200 };
        schliesser.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f != Program.myForm)
                {
                    meldung = f.Text;
                    f.Close();
                    break;
                }
            }
        };
        // The log size is taken before the wrong inputs. An unchanged size at the end shows that
        // neither input reached the module.
        int gesendet = v.modul.Log.Count;
        schliesser.Start();
        Feld<DateTimePicker>("dateTimePicker1").Value = new DateTime(2005, 1, 1);
        Klick(v.setzen, "bSendDT_Click");
        Assert.Equal(new ErrTexte().GetErrtext(13), meldung);
        // meldung is reset so that the PIN check cannot pass on the date message.
        meldung = null;
        Feld<MaskedTextBox>("mTBPIN").Text = "12";
        Klick(v.setzen, "bSendP_Click");
        schliesser.Stop();
        // For the short PIN, only the presence of a message is checked.
        Assert.NotNull(meldung);
        Assert.Equal(gesendet, v.modul.Log.Count);
    }

    [Fact]
    public void HandUndDauerUndAutomatik()
    {
        // Each expected text is the state word, three spaces and the reason.
        string ein = ml.ml_string(110, "EIN") + "   ", aus = ml.ml_string(111, "AUS") + "   ";
        // The order matters. Action 2 gives AUS Dauer, two presses of action 1 switch EIN then AUS
        // by hand, action 3 gives EIN Dauer, and action 0 returns to the program.
        Assert.Equal(aus + ml.ml_string(191, "Dauer int"), Hand(0, 2));
        Assert.Equal(ein + ml.ml_string(132, "Hand"), Hand(0, 1));
        Assert.Equal(aus + ml.ml_string(132, "Hand"), Hand(0, 1));
        Assert.Equal(ein + ml.ml_string(191, "Dauer int"), Hand(0, 3));
        Assert.Equal(ein + ml.ml_string(182, "Auto"), Hand(0, 0));   // Kanal 1 ist im Programm EIN
    }

    [Fact]
    public void TimerSchaltetFuerEineZeit()
    {
        Feld<ComboBox>("cbKanalHD").SelectedIndex = 2;
        Feld<ComboBox>("cbActionHD").SelectedIndex = 4;
        Feld<ComboBox>("cbTimerm").SelectedIndex = 5;
        Feld<ComboBox>("cbTimerZustand").SelectedIndex = 0;
        Klick(v.setzen, "bTimerSet_Click");
        Assert.Equal(ml.ml_string(110, "EIN") + "   " + ml.ml_string(251, "Timer int"), Feld<TextBox>("tBxKanalIst").Text);
        // Besides the displayed state, the exact command the module received is checked in its
        // log.
        Assert.Contains("T08614B020400050001", v.modul.Log);
    }

    [Fact]
    public void ZufallVerschiebungen()
    {
        Feld<ComboBox>("cbKanalHD").SelectedIndex = 3;
        Feld<ComboBox>("cbActionHD").SelectedIndex = 5;
        Feld<ComboBox>("cbZufall").SelectedIndex = 2;
        Klick(v.setzen, "bZufall_Click");
        Assert.Equal(ml.ml_string(111, "AUS") + "   " + ml.ml_string(249, "Zufall 2"), Feld<TextBox>("tBxKanalIst").Text);
    }

    [Fact]
    public void SonderprogrammUndZurueck()
    {
        Feld<ComboBox>("cbKanalS").SelectedIndex = 1;
        Feld<ComboBox>("cbActionS").SelectedIndex = 3;
        Klick(v.setzen, "bSendS_Click");
        Assert.Equal(ml.ml_string(220, "Sonderprogramm") + " 3", Feld<TextBox>("tbxSonderPIst").Text);
        Feld<ComboBox>("cbActionS").SelectedIndex = 0;
        Klick(v.setzen, "bSendS_Click");
        Assert.Equal(ml.ml_string(131, "Automatik"), Feld<TextBox>("tbxSonderPIst").Text);
    }

    [Fact]
    public void BetriebsstundenZuruecksetzen()
    {
        // Channel 3 starts at 370.2 hours. Both sides are formatted with "0.0" in the current
        // culture, so the decimal separator matches.
        Assert.Equal(370.2.ToString("0.0"), Kanal(3, "lKStund"));
        // Combo index 2 is channel 3 in the monitor.
        Feld<ComboBox>("cbKanalB").SelectedIndex = 2;
        Klick(v.setzen, "bSendB_Click");
        // The monitor is reloaded through button1_Click before the label is read.
        Klick(Program.myForm, "button1_Click");
        Assert.Equal(0.0.ToString("0.0"), Kanal(3, "lKStund"));
    }

    // Der Monitor zeigt die Werte des Moduls; ein Direktbefehl zeigt sich bei der nächsten Aktualisierung
    [Fact]
    public void MonitorZeigtWerteUndAktualisiertNachIntervall()
    {
        Klick(Program.myForm, "button1_Click");
        Assert.Equal("Ausgang 6", Kanal(6, "lKName").Trim());
        Assert.Equal(740.4.ToString("0.0"), Kanal(6, "lKStund"));
        Assert.Equal("102", Kanal(6, "lKSchalt"));
        Assert.Equal(new DateTime(2024, 3, 1).ToShortDateString(), Kanal(6, "lKseit"));
        // Channel 8 still shows Auto before the direct command below changes it.
        Assert.Equal(ml.ml_string(182, "Auto"), Kanal(8, "lKGrund"));

        Hand(7, 3);     // Kanal 8: Dauer EIN
        // Tab 0 and RefreshTimerCnt = 1 prepare a single direct tickTimer_Tick call to refresh the
        // monitor, instead of waiting for the timer.
        Program.myForm.TabControl1.SelectedIndex = 0;
        Program.myForm.RefreshTimerCnt = 1;
        Program.myForm.GetType().GetMethod("tickTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.myForm, new object[] { null, EventArgs.Empty });
        Assert.Equal(ml.ml_string(110, "EIN"), Kanal(8, "lKZustand"));
        Assert.Equal(ml.ml_string(191, "Dauer int"), Kanal(8, "lKGrund"));
    }

    [Fact]
    public void ZusatzInfo()
    {
        Klick(Program.myForm, "bZusatzInfo_Click");
        Assert.Equal("01.07", Program.myForm.uhrMonitor1.Controls.Find("lZISoftversion", true)[0].Text);
        // The battery time is expected in the format 00.0 h, so 87.5 is shown as 87.5 h with the
        // current decimal separator.
        Assert.Equal(87.5.ToString("00.0 h"), Program.myForm.uhrMonitor1.Controls.Find("lZIBattZeit", true)[0].Text);
        Assert.Equal("15.06.2023", Program.myForm.uhrMonitor1.Controls.Find("lZIInbetrieb", true)[0].Text);
    }
}
