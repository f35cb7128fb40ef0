/*
 * Holds one channel's holiday period, from and to. In the OT2 it is section "DataS<n>F" with
 * decimal dates. In the eeprom it is two packed date words inside the channel's 13-byte block,
 * starting 4 bytes in.
 */
namespace DatenObelisk
{
    // Ferien eines Kanals: von - bis
    public class Ferien
    {
        private const int OffsFerien = 4;           // im Block je Kanal nach dem externen Eingang
        private const int OffsManuellNext = 13;

        private int kNr;
        private int adrEep = 0;

        public Datum von = new Datum();             // monat 0: keine Ferien
        public Datum bis = new Datum();

        public Ferien(int nr)
        {
            kNr = nr;
        }

        //---------------------------------------------------------
        private string GetNameF()
        {
            return "DataS" + kNr.ToString() + 'F';
        }

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            // The ini default is the current date as a number, so a missing key keeps the date.
            von.ZahlToDatum(ini.ReadInteger(GetNameF(), "Vo", von.ToZahl()));
            bis.ZahlToDatum(ini.ReadInteger(GetNameF(), "Bi", bis.ToZahl()));
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            fileOT2.WriteInteger(GetNameF(), "Vo", von.ToZahl());
            fileOT2.WriteInteger(GetNameF(), "Bi", bis.ToZahl());
        }

        //---------------------------------------------------------
        public void SetAdressenEep(int offset)
        {
            // offset is the start of the channel blocks. Channel 2 with offset 0x200 gives 0x200 +
            // 13 + 4 = 0x211, with "von" at 0x211 and "bis" at 0x213.
            adrEep = offset + (kNr - 1) * OffsManuellNext + OffsFerien;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            // Each date takes one word, hence the +2 for the second date.
            eeprom.SetWord(adrEep, von.ToWort());
            eeprom.SetWord(adrEep + 2, bis.ToWort());
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            von.WortToDatum(eeprom.GetWord(adrEep));
            bis.WortToDatum(eeprom.GetWord(adrEep + 2));
        }
    }
}
