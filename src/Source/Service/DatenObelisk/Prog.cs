/*
 * Holds one program of a channel, where index 0 is the week program. It keeps a list of switching
 * times (SZ) and an optional date range. In the OT2 these live under "Data<channel>P<index>", with
 * one subsection per switching time and a "DB" subsection for the range. In the eeprom they are a
 * sequence of switching commands passed through Eep's buffer. ReadOT2 and GetEep both append to sz
 * without clearing it, so they expect to start from an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatenObelisk
{
    // Wochenprogramm (index 0) oder Sonderprogramm eines Kanals: Schaltzeiten und Datumsbereich
    public class Prog
    {
        /// <summary>
        /// The date range is a command of its own, told apart from switching times by this value in
        /// byte 3.
        /// </summary>
        private const int TypDatum = 0x02;      // Schaltbefehl Datumsbereich: Byte 4-5 von, 8-9 bis

        private int index;
        public List<SZ> sz = new List<SZ>();
        public Datum von = new Datum();         // monat 0: kein Datumsbereich
        public Datum bis = new Datum();

        public Prog(int index)
        {
            this.index = index;
        }

        //---------------------------------------------------------
        private string GetNameP(int kNr)
        {
            // Channel 2 with index 5 gives "Data2P05".
            return "Data" + kNr.ToString() + 'P' + index.ToString("00");
        }

        //---------------------------------------------------------
        public void ReadOT2(Ini.IniFile ini, int kNr)
        {
            string data = GetNameP(kNr);
            // A missing Anz means no switching times; otherwise sections "...S0" up to
            // "...S<anz-1>" are read.
            int anz = ini.ReadInteger(data, "Anz", 0);
            for (int i = 0; i < anz; i++)
            {
                SZ schaltzeit = new SZ();
                schaltzeit.ReadOT2(ini, data + 'S' + i.ToString());
                sz.Add(schaltzeit);
            }
            // The default 0 leaves month 0, meaning no date range, when the "DB" section is
            // missing.
            von.ZahlToDatum(ini.ReadInteger(data + "DB", "Vo", 0));
            bis.ZahlToDatum(ini.ReadInteger(data + "DB", "Bi", 0));
        }

        //---------------------------------------------------------
        public void WriteSZOT2(FileOT2 fileOT2, int kNr)
        {
            string data = GetNameP(kNr);
            // With an empty list no Anz is written; ReadOT2 then defaults it to 0, which gives the
            // same result.
            if (sz.Count > 0)
                fileOT2.WriteInteger(data, "Anz", sz.Count);
            for (int i = 0; i < sz.Count; i++)
                sz[i].WriteOT2(fileOT2, data + 'S' + i.ToString());
        }

        //---------------------------------------------------------
        public void WriteDBOT2(FileOT2 fileOT2, int kNr)
        {
            // The range is written only when it exists; ReadOT2 reads the missing keys back as 0.
            if (von.monat > 0)
            {
                fileOT2.WriteInteger(GetNameP(kNr) + "DB", "Vo", von.ToZahl());
                fileOT2.WriteInteger(GetNameP(kNr) + "DB", "Bi", bis.ToZahl());
            }
        }

        // Schaltzeiten, die sich nur in den Wochentagen unterscheiden, zusammenfassen und nach der Zeit sortieren.
        // Fix-Schaltzeiten bleiben einzeln, ihr Ende hängt am Wochentag.
        //---------------------------------------------------------
        public void Optimize()
        {
            // i counts up while j counts down from the end, so RemoveAt(j) never shifts an entry
            // still to be compared with sz[i]. Merging ORs the weekday bits into sz[i]: entries at
            // 6:00 for Monday and for Friday, otherwise equal, become one entry with both bits.
            // Fixed-type entries are never merged, either as base or as partner, since
            // NurWochentageAnders also demands equal types.
            for (int i = 0; i < sz.Count; i++)
                for (int j = sz.Count - 1; j > i; j--)
                    if (sz[i].typ != SZ.TypFixSZ && NurWochentageAnders(sz[i], sz[j]))
                    {
                        sz[i].weekDay.value |= sz[j].weekDay.value;
                        sz.RemoveAt(j);
                    }
            // OrderBy is stable, so entries with equal time and type keep their list order. The
            // result is a new list, so code holding the old list reference does not see it.
            sz = sz.OrderBy(s => s.zeit.ToSek()).ThenBy(s => s.typ).ToList();
        }

        //---------------------------------------------------------
        private static bool NurWochentageAnders(SZ a, SZ b)
        {
            // All durations are compared through ToSek, so the same time split differently over
            // the fields still matches.
            return a.typ == b.typ && a.zustand == b.zustand && a.zeit.ToSek() == b.zeit.ToSek()
                && a.impuls.ToSek() == b.impuls.ToSek() && a.zyPuls.ToSek() == b.zyPuls.ToSek()
                && a.zyPause.ToSek() == b.zyPause.ToSek() && a.zyEnd.ToSek() == b.zyEnd.ToSek()
                && a.zyEndDay.value == b.zyEndDay.value;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            // The range command, if any, is written before the program's switching times.
            // SetAdrNext is called before filling the buffer, and PutSchaltbefehl stores the
            // buffer.
            if (von.monat > 0)
            {
                eeprom.SetAdrNext();
                // Byte 2 holds the program index and byte 3 the type, which is the layout GetEep
                // checks.
                eeprom.SetBufByte(2, index);
                eeprom.SetBufByte(3, TypDatum);
                eeprom.SetBufWord(4, von.ToWort());
                eeprom.SetBufWord(8, bis.ToWort());
                eeprom.PutSchaltbefehl();
            }
            foreach (SZ schaltzeit in sz)
                schaltzeit.SetEep(eeprom, index);
        }

        // ein gelesener Schaltbefehl dieses Programms
        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            // A command of type TypDatum fills the range; any other type becomes a new switching
            // time decoded by SZ.GetEep.
            if (eeprom.GetBufByte(3) == TypDatum)
            {
                von.WortToDatum(eeprom.GetBufWord(4));
                bis.WortToDatum(eeprom.GetBufWord(8));
            }
            else
            {
                SZ schaltzeit = new SZ();
                schaltzeit.GetEep(eeprom);
                sz.Add(schaltzeit);
            }
        }
    }
}
