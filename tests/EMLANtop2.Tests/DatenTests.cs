/*
 * Tests the path of program data between an OT2 file, the Data model and an Eep image buffer in
 * both directions, plus the error codes that GetOT2 and GetEep return. Abbild and Lesen each use a
 * fresh Eep and a buffer of ProgBufferMax bytes, so every conversion starts from an empty image.
 * Datei writes any text to a temporary file so that tests can feed in hand-made OT2 content. A
 * return value of 0 means success, and the error tests assert specific nonzero codes.
 */
using System;
using System.IO;
using DatenObelisk;
using Xunit;

public class DatenTests
{
    const int ProgBufferMax = 16384;    // wie Obelisk

    static string Datei(string inhalt)
    {
        string name = Path.GetTempFileName();
        File.WriteAllText(name, inhalt);
        return name;
    }

    /// <summary>
    /// The reference file is read from a Daten folder beside the test assembly.
    /// </summary>
    static string Tr644 { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daten", "TR644.OT2"); } }

    // wie Obelisk.ReadProg: OT2 lesen und ins Eeprom-Abbild
    static byte[] Abbild(Data dt)
    {
        Eep eeprom = new Eep();
        dt.SetEep(eeprom);
        byte[] progBuffer = new byte[ProgBufferMax];
        eeprom.GetAll(progBuffer, ProgBufferMax);
        return progBuffer;
    }

    // wie Obelisk.WriteProg: Abbild der Uhr lesen
    static int Lesen(byte[] progBuffer, Data dt)
    {
        Eep eeprom = new Eep();
        eeprom.SetAll(progBuffer, ProgBufferMax);
        return dt.GetEep(eeprom);
    }

    // TR 644 top2 RC: OT2 -> Eeprom-Abbild -> OT2 ergibt dieselbe Datei
    [Fact]
    public void OT2UeberEepromZurueckGleich()
    {
        Data dt = new Data();
        Assert.Equal(0, dt.GetOT2(Tr644));
        byte[] progBuffer = Abbild(dt);

        Data zurueck = new Data();
        Assert.Equal(0, Lesen(progBuffer, zurueck));
        string ziel = Path.GetTempFileName();
        zurueck.SetOT2(ziel);
        // Comparing the whole file text means that any field lost or reformatted in either
        // direction fails the test.
        Assert.Equal(File.ReadAllText(Tr644), File.ReadAllText(ziel));

        Eep eeprom = new Eep();
        eeprom.SetAdressen();
        // The used layout must end below 11100, which is well inside the 16384-byte buffer.
        Assert.True(eeprom.adrEnde < 11100);
    }

    // "Nur Programm": Einstellungen aus einer Datei, Programme aus einer anderen; Kennung und Prüfsummen
    [Fact]
    public void EepromBereicheUndFehler()
    {
        Data dt = new Data();
        dt.GetOT2(Tr644);
        byte[] einstellungen = Abbild(dt);
        dt.location.stadt.name = "Paris";
        dt.kanal[1].prog[0].sz.RemoveAt(0);
        byte[] programme = Abbild(dt);
        Eep eeprom = new Eep();
        eeprom.SetAdressen();
        // Copying every byte below adrProgramme from the first image over the second puts the
        // settings of the unchanged file (city Berlin) together with the programs of the edited
        // one. That is why the city reads Berlin while the removed switching time stays gone.
        Array.Copy(einstellungen, programme, eeprom.adrProgramme);

        Data zurueck = new Data();
        Assert.Equal(0, Lesen(programme, zurueck));
        Assert.Equal("Berlin", zurueck.location.stadt.name);
        Assert.Equal(5, zurueck.kanal[1].prog[0].sz.Count);

        // Flipping the lowest bit of the last used byte must give code 127. Zeroing the first byte
        // must then give 125, the check on the identifier named in the test heading.
        programme[eeprom.adrEnde - 1] ^= 1;
        Assert.Equal(127, Lesen(programme, new Data()));
        programme[0] = 0;
        Assert.Equal(125, Lesen(programme, new Data()));
    }

    // Texte mit Umlaut (Ort, Favorit) werden im Abbild nicht abgeschnitten, nur das Zeichen hat 7 Bit
    [Fact]
    public void TexteMitUmlautNichtAbgeschnitten()
    {
        Data dt = new Data();
        dt.GetOT2(Tr644);
        dt.location.stadt.name = "München";
        dt.fav.favorit[0].stadt.name = "Zürich";

        Data zurueck = new Data();
        Assert.Equal(0, Lesen(Abbild(dt), zurueck));
        // The dot accepts any character in the umlaut's place, since only 7 bits of it are kept.
        // The anchored length proves that the rest of the text is not cut off.
        Assert.Matches("^M.nchen$", zurueck.location.stadt.name);
        Assert.Matches("^Z.rich$", zurueck.fav.favorit[0].stadt.name);
    }

    // fehlt "Erw" in der OT2, bleibt die Erweiterung aus
    [Fact]
    public void OT2OhneErwOhneErweiterung()
    {
        Data dt = new Data();
        // The Replace matches only if the file uses \n line endings. Otherwise the line stays in,
        // and the assertion on erweiterung fails.
        Assert.Equal(0, dt.GetOT2(Datei(File.ReadAllText(Tr644).Replace("Erw=1\n", ""))));
        Assert.False(dt.setting.erweiterung);
    }

    /// <summary>
    /// Each ident breaks one thing. The first has a Name without " top2" (141), the second has
    /// Error=1 (143), and the third has Device=9 (142), a number that is not among Konfig's
    /// accepted types.
    /// </summary>
    [Theory]
    [InlineData("Name=OBELISK\nCompany=Zalriza\nDevice=8\n[Info]\nError=0", 141)]
    [InlineData("Name=OBELISK top2\nCompany=Zalriza\nDevice=8\n[Info]\nError=1", 143)]
    [InlineData("Name=OBELISK top2\nCompany=Zalriza\nDevice=9\n[Info]\nError=0", 142)]
    public void OT2Fehler(string ident, int fehler)
    {
        Assert.Equal(fehler, new Data().GetOT2(Datei("[Ident]\n" + ident + "\n")));
    }

    // Schaltzeiten, die sich nur in den Wochentagen unterscheiden, werden eine; sortiert nach der Zeit
    [Fact]
    public void OptimizeFasstWochentageZusammen()
    {
        Data dt = new Data();
        // S0 and S2 both switch at 72000 s (20:00) and differ only in their weekday bits, 128 and
        // 32. They are expected to merge into one time with 128|32. Sorting by time puts S1 at
        // 3600 s (01:00) first, and the section [Data1P00] is expected to land in
        // kanal[1].prog[0].
        Assert.Equal(0, dt.GetOT2(Datei("[Ident]\nName=OBELISK top2\nCompany=Zalriza\nDevice=6\n[Info]\nError=0\n"
            + "[Data1P00]\nAnz=3\n[Data1P00S0]\nZe=72000\nWe=128\n[Data1P00S1]\nZe=3600\nZu=1\nWe=64\n[Data1P00S2]\nZe=72000\nWe=32\n")));
        Assert.Equal(2, dt.kanal[1].prog[0].sz.Count);
        Assert.Equal(3600, dt.kanal[1].prog[0].sz[0].zeit.ToSek());
        Assert.Equal(128 | 32, dt.kanal[1].prog[0].sz[1].weekDay.value);
    }
}
