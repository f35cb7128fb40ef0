/*
 * Twelve monthly correction values. In the OT2 they are keys K1 to K12 in section "DataT"; in the
 * eeprom they are 12 consecutive bytes 0xB0 after the settings base. SetAdressenEep takes that
 * base from the Eep object and must run before SetEep or GetEep.
 */
namespace DatenObelisk
{
    // Astro-Korrektur je Monat in Minuten
    public class AstroTab
    {
        private const int OffsTJAstroTab = 0x00B0;  // ab Einstellungen, 12 Bytes
        private const string NameT = "DataT";

        public int[] korrektur = new int[12];

        private int adrEep = 0;

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            for (int m = 0; m < 12; m++)
                korrektur[m] = ini.ReadInteger(NameT, "K" + (m + 1).ToString(), korrektur[m]);
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            for (int m = 0; m < 12; m++)
                fileOT2.WriteInteger(NameT, "K" + (m + 1).ToString(), korrektur[m]);
        }

        //---------------------------------------------------------
        public void SetAdressenEep(Eep eeprom)
        {
            adrEep = eeprom.adrEinstellungen + OffsTJAstroTab;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            for (int m = 0; m < 12; m++)
                eeprom.SetByte(adrEep + m, korrektur[m]);
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            for (int m = 0; m < 12; m++)
                korrektur[m] = (sbyte)eeprom.GetByte(adrEep + m);
        }
    }
}
