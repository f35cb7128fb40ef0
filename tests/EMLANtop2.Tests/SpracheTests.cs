/*
 * This test uses the language entries in the Options menu. It checks that switching language
 * changes the menu texts at once, stores the choice under Language in ApplicationStorage and
 * reports it through GetSprache. It then checks that switching back also reaches the file filter
 * of the Obelisk control.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CustomStorage;
using LAN_Modul;
using Xunit;

public class SpracheTests
{
    // Optionen › Sprache schaltet alle Texte um und merkt sich die Wahl für den nächsten Start
    [Fact]
    public void SpracheWechselnAendertTexteUndWirdGespeichert()
    {
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        // START mode and a cleared eth put Form1 in its start state, as the other test classes do.
        Form1.mode = Form1.Mode.START;
        Form1.eth = null;       // wie beim Programmstart: noch keine Verbindung einer früheren Form1
        Program.myForm = new Form1();
        ToolStripMenuItem datei = (ToolStripMenuItem)Program.myForm.MainMenuStrip.Items[0];
        // Menus are addressed by position. Item 0 is Datei, and the first entry of item 1 is
        // Sprache, with de-DE at 0 and en-US at 1.
        ToolStripMenuItem sprache = (ToolStripMenuItem)((ToolStripMenuItem)Program.myForm.MainMenuStrip.Items[1]).DropDownItems[0];
        try
        {
            Assert.Equal("Datei", datei.Text);

            sprache.DropDownItems[1].PerformClick();     // en-US
            Assert.Equal("File", datei.Text);
            Assert.Equal("Language", sprache.Text);
            // A fresh ApplicationStorage reads the value that the click stored.
            Assert.Equal("en-US", new ApplicationStorage()["Language"]);
            Assert.Equal("en-US", Program.myForm.GetSprache());

            sprache.DropDownItems[0].PerformClick();     // de-DE
            Assert.Equal("Datei", datei.Text);
            Assert.Equal("de-DE", Program.myForm.GetSprache());
            // Two private fields lead to the dialog, which shows that the language switch also
            // reaches controls outside Form1's menus.
            Obelisk obelisk = (Obelisk)typeof(UhrObelisk).GetField("obelisk1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.myForm.Controls.Find("uhrObelisk1", true)[0]);
            FileDialog dlg = (FileDialog)typeof(Obelisk).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obelisk);
            Assert.Equal("Obelisk-Dateien (*.OT2)|*.OT2|Alle Dateien (*.*)|*.*", dlg.Filter);
        }
        finally
        {
            // The culture is restored in finally, so a failing assertion does not leave English
            // set on this thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            Program.myForm.Dispose();
        }
    }
}
