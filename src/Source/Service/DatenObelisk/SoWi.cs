/*
 * Holds the daylight saving settings: the mode (none, rule or table) and the two switch points,
 * winter to summer and back. In the OT2 they are keys SWa, SWw and SWs in section "DataS". In the
 * eeprom they take 7 bytes from the address given by SetAdressenEep, which must be called first.
 * These are a mode byte, then two 3-byte switch points encoded by SoWiTab.
 */
namespace DatenObelisk
{
    // Sommer-/Winterzeit: Umschaltung am ersten Sonntag ab dem Datum der Regel oder nach der Tabelle
    public class SoWi
    {
        private const string NameS = "DataS";       // steht zwischen den übrigen Einstellungen

        public int art = 1;                         // 0 keine, 1 nach Regel, 2 nach Tabelle
        public WSTab ws = new WSTab();              // Winter -> Sommer (Jahr 0)
        public WSTab sw = new WSTab();              // Sommer -> Winter

        private int adrEep = 0;

        public SoWi()
        {
            // The defaults are 25 March at 2 o'clock and 25 October at 3 o'clock with year 0,
            // which means every year.
            ws.datum.tag = 25; ws.datum.monat = 3; ws.stunde = 2;
            sw.datum.tag = 25; sw.datum.monat = 10; sw.stunde = 3;
        }

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            art = ini.ReadInteger(NameS, "SWa", art);
            // The default for ws is 325 * 100 + 2 = 32502 (year 0, 25 March, hour 2), so a missing
            // key keeps it.
            SoWiTab.ZahlToWS(ws, ini.ReadInteger(NameS, "SWw", SoWiTab.WSToZahl(ws)));
            SoWiTab.ZahlToWS(sw, ini.ReadInteger(NameS, "SWs", SoWiTab.WSToZahl(sw)));
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            fileOT2.WriteInteger(NameS, "SWa", art);
            fileOT2.WriteInteger(NameS, "SWw", SoWiTab.WSToZahl(ws));
            fileOT2.WriteInteger(NameS, "SWs", SoWiTab.WSToZahl(sw));
        }

        //---------------------------------------------------------
        public void SetAdressenEep(int adr)
        {
            adrEep = adr;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            eeprom.SetByte(adrEep, art);
            SoWiTab.SetWSEep(eeprom, adrEep + 1, ws);
            // ws takes bytes 1-3 and sw bytes 4-6.
            SoWiTab.SetWSEep(eeprom, adrEep + 4, sw);
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            art = eeprom.GetByte(adrEep);
            SoWiTab.GetWSEep(eeprom, adrEep + 1, ws);
            SoWiTab.GetWSEep(eeprom, adrEep + 4, sw);
        }
    }
}
