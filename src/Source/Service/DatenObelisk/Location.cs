/*
 * Holds the clock's location for the astro function in a Stadt: name, longitude, latitude and time
 * zone. In the OT2 it is section "DataL". In the eeprom it sits 0x80 after the settings base:
 * longitude as a word, latitude and zone as bytes, and the name as a string from byte 4.
 * SetAdressenEep must run before SetEep or GetEep.
 */
using Drariza.SI;

namespace DatenObelisk
{
    // Standort der Uhr für die Astrofunktion
    public class Location
    {
        private const int OffsTJLocation = 0x0080;  // ab Einstellungen: Länge, Breite, Zeitzone, Name
        private const string NameL = "DataL";

        public Stadt stadt = new Stadt();

        private int adrEep = 0;

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini)
        {
            // The current values act as defaults, so missing keys keep them.
            stadt.name = ini.ReadString(NameL, "Na", stadt.name);
            stadt.laenge = ini.ReadInteger(NameL, "La", stadt.laenge);
            stadt.breite = ini.ReadInteger(NameL, "Br", stadt.breite);
            stadt.zeitZone = ini.ReadInteger(NameL, "Zz", stadt.zeitZone);
        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            fileOT2.WriteString(NameL, "Na", stadt.name);
            fileOT2.WriteInteger(NameL, "La", stadt.laenge);
            fileOT2.WriteInteger(NameL, "Br", stadt.breite);
            fileOT2.WriteInteger(NameL, "Zz", stadt.zeitZone);
        }

        //---------------------------------------------------------
        public void SetAdressenEep(Eep eeprom)
        {
            adrEep = eeprom.adrEinstellungen + OffsTJLocation;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            // Longitude gets two bytes and is read back as a signed short, latitude one byte read
            // back signed. Their ranges are therefore -32768..32767 and -128..127 in the units the
            // Stadt fields hold.
            eeprom.SetWord(adrEep, stadt.laenge);
            eeprom.SetByte(adrEep + 2, stadt.breite);
            eeprom.SetByte(adrEep + 3, stadt.zeitZone);
            eeprom.SetString(adrEep + 4, stadt.name);
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            stadt.laenge = (short)eeprom.GetWord(adrEep);
            stadt.breite = (sbyte)eeprom.GetByte(adrEep + 2);
            // The zone is read unsigned, so stored zone values stay non-negative, with 12 meaning
            // UTC as in Stadt.
            stadt.zeitZone = eeprom.GetByte(adrEep + 3);
            stadt.name = eeprom.GetString(adrEep + 4);
        }
    }
}
