/*
 * Converts a date between the decimal form used in the OT2 file and a packed 16-bit word used in
 * the eeprom.
 */
namespace DatenObelisk
{
    // Datum; jahr 0 = jedes Jahr, monat 0 = kein Datum
    public class Datum
    {
        public int tag = 0;
        public int monat = 0;
        public int jahr = 0;

        // JJJJMMTT in der OT2
        //---------------------------------------------------------
        public int ToZahl()
        {
            // 14 March 2024 gives 20240314; with year 0 it gives 314.
            return jahr * 10000 + monat * 100 + tag;
        }

        //---------------------------------------------------------
        public void ZahlToDatum(int zahl)
        {
            jahr = zahl / 10000;
            monat = zahl / 100 % 100;
            tag = zahl % 100;
        }

        // im Eeprom: Bit 15-9 Jahr ab 2000, Bit 8-5 Monat, Bit 4-0 Tag
        //---------------------------------------------------------
        public int ToWort()
        {
            // 2024-03-14 packs as 24<<9 | 3<<5 | 14 = 12288 + 96 + 14 = 12398. Year 0 packs as 0
            // in bits 15-9.
            return (jahr > 0 ? jahr - 2000 : 0) << 9 | monat << 5 | tag;
        }

        //---------------------------------------------------------
        public void WortToDatum(int wort)
        {
            jahr = (wort >> 9) > 0 ? 2000 + (wort >> 9) : 0;
            // The month is masked to 4 bits and the day to 5 bits, so 12398 unpacks to month 3 and
            // day 14.
            monat = wort >> 5 & 15;
            tag = wort & 31;
        }
    }
}
