/*
 * Holds one channel's astro settings, which are the function on/off flag and the minute offsets
 * for sunrise and sunset. It moves them between the OT2 ini file and the eeprom image. Each
 * channel takes three bytes in a block 0xC0 after the settings base. SetAdressenEep must run
 * before SetEep or GetEep, since adrEep stays 0 until then.
 */
namespace DatenObelisk
{
    // Astrofunktion eines Kanals: Schalten nach Sonnenauf- und -untergang mit Verschiebung
    public class Astro
    {
        private const int OffsTJAstro = 0x00C0;     // ab Einstellungen, je Kanal 3 Bytes

        private int kNr;
        private int adrEep = 0;

        public int funktion = 0;        // 0 aus, 1 ein
        public int offsetAuf = 0;       // Minuten
        public int offsetUnter = 0;     // Minuten

        public Astro(int nr)
        {
            kNr = nr;
        }

        //---------------------------------------------------------
        private string GetNameA()
        {
            // The section name is per channel; channel 3 gives "Data3A".
            return "Data" + kNr.ToString() + 'A';
        }

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            // The current values serve as defaults, so keys missing from the file leave the fields
            // unchanged.
            funktion = ini.ReadInteger(GetNameA(), "Fu", funktion);
            offsetAuf = ini.ReadInteger(GetNameA(), "Oa", offsetAuf);
            offsetUnter = ini.ReadInteger(GetNameA(), "Ou", offsetUnter);
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            fileOT2.WriteInteger(GetNameA(), "Fu", funktion);
            fileOT2.WriteInteger(GetNameA(), "Oa", offsetAuf);
            fileOT2.WriteInteger(GetNameA(), "Ou", offsetUnter);
        }

        //---------------------------------------------------------
        public void SetAdressenEep(int adrEinstellungen)
        {
            // kNr is 1-based. With the settings base at 0x1000, channel 1 starts at 0x10C0 and
            // channel 2 at 0x10C3.
            adrEep = adrEinstellungen + OffsTJAstro + (kNr - 1) * 3;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            eeprom.SetByte(adrEep, funktion);
            eeprom.SetByte(adrEep + 1, offsetAuf);
            eeprom.SetByte(adrEep + 2, offsetUnter);
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            funktion = eeprom.GetByte(adrEep);
            // The offsets are read as signed bytes, so a stored 0xF6 becomes -10 minutes; funktion
            // is read unsigned.
            offsetAuf = (sbyte)eeprom.GetByte(adrEep + 1);
            offsetUnter = (sbyte)eeprom.GetByte(adrEep + 2);
        }
    }
}
