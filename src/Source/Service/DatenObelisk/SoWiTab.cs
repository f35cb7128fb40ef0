/*
 * Holds up to ten yearly rows of daylight saving switch points, each with an active flag. It also
 * provides the static conversions for one switch point, which SoWi uses too. Those are a decimal
 * number for the OT2, and a date word plus an hour byte for the eeprom. In the eeprom the rows lie
 * 7 bytes apart, starting at the address set by SetAdressenEep.
 */
namespace DatenObelisk
{
    // Tabelle der Sommer-/Winterzeit-Umschaltungen, eine Zeile je Jahr
    public class SoWiTab
    {
        private const int SoWiTabMax = 10;

        private const string NameW = "DataW";
        private const int LenRow = 7;               // aktiv, ws (Datum, Stunde), sw (Datum, Stunde)

        /// <summary>
        /// The constructor fills the array with objects so the read methods can write into them
        /// directly.
        /// </summary>
        public RowSoWiTab[] row = new RowSoWiTab[SoWiTabMax];

        private int adrEep = 0;

        public SoWiTab()
        {
            for (int i = 0; i < SoWiTabMax; i++)
                row[i] = new RowSoWiTab();
        }

        // Umschaltzeitpunkt in der OT2: JJJJMMTTSS
        //---------------------------------------------------------
        public static int WSToZahl(WSTab ws)
        {
            // 31 March 2024 at 2 o'clock gives 20240331 * 100 + 2 = 2024033102. Years from 2148 on
            // no longer fit in an int.
            return ws.datum.ToZahl() * 100 + ws.stunde;
        }

        //---------------------------------------------------------
        public static void ZahlToWS(WSTab ws, int zahl)
        {
            // In the other direction, 2024033102 / 100 = 20240331 gives the date and the remainder
            // 2 gives the hour.
            ws.datum.ZahlToDatum(zahl / 100);
            ws.stunde = zahl % 100;
        }

        // im Eeprom: Datum (Wort), Stunde
        //---------------------------------------------------------
        public static void SetWSEep(Eep eeprom, int adr, WSTab ws)
        {
            // Each switch point takes three bytes: the date word at adr and the hour at adr+2.
            // With the active flag this makes LenRow = 1 + 3 + 3.
            eeprom.SetWord(adr, ws.datum.ToWort());
            eeprom.SetByte(adr + 2, ws.stunde);
        }

        //---------------------------------------------------------
        public static void GetWSEep(Eep eeprom, int adr, WSTab ws)
        {
            ws.datum.WortToDatum(eeprom.GetWord(adr));
            ws.stunde = eeprom.GetByte(adr + 2);
        }

        // nur aktive Zeilen stehen in der OT2
        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            for (int i = 0; i < SoWiTabMax; i++)
            {
                // A missing A key reads as inactive, and missing W or S keys keep the current
                // values. This matches WriteOT2, which leaves inactive rows out.
                row[i].aktiv = ini.ReadInteger(NameW, "A" + i.ToString(), 0) != 0;
                ZahlToWS(row[i].ws, ini.ReadInteger(NameW, "W" + i.ToString(), WSToZahl(row[i].ws)));
                ZahlToWS(row[i].sw, ini.ReadInteger(NameW, "S" + i.ToString(), WSToZahl(row[i].sw)));
            }
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            // Inactive rows are not stored in the OT2, whereas the eeprom holds all ten rows.
            for (int i = 0; i < SoWiTabMax; i++)
                if (row[i].aktiv)
                {
                    fileOT2.WriteBool(NameW, "A" + i.ToString(), true);
                    fileOT2.WriteInteger(NameW, "W" + i.ToString(), WSToZahl(row[i].ws));
                    fileOT2.WriteInteger(NameW, "S" + i.ToString(), WSToZahl(row[i].sw));
                }
        }

        //---------------------------------------------------------
        public void SetAdressenEep(int adr)
        {
            adrEep = adr;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            for (int i = 0; i < SoWiTabMax; i++)
            {
                // Row i starts at adrEep + 7 * i. Row 3 starts at +21, with its ws at +22 and its
                // sw at +25. The ten rows take 70 bytes.
                eeprom.SetBool(adrEep + i * LenRow, row[i].aktiv);
                SetWSEep(eeprom, adrEep + i * LenRow + 1, row[i].ws);
                SetWSEep(eeprom, adrEep + i * LenRow + 4, row[i].sw);
            }
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            for (int i = 0; i < SoWiTabMax; i++)
            {
                row[i].aktiv = eeprom.GetBool(adrEep + i * LenRow);
                GetWSEep(eeprom, adrEep + i * LenRow + 1, row[i].ws);
                GetWSEep(eeprom, adrEep + i * LenRow + 4, row[i].sw);
            }
        }
    }
}
