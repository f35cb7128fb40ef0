/*
 * Holds one switching-program entry: a type (plain switch, pulse, cycle or fixed span), an on/off
 * state, and several time and weekday values. The entry moves three ways: to and from an OT2
 * ini-style file with two-letter keys, into a device buffer through SetEep, and back through
 * GetEep, which undoes SetEep's encoding. Fixed spans are handled as seconds within a week (604800
 * = 7 * 86400). GetWFixStartEnde and SetEep both turn start and end into week seconds and correct
 * an end that falls before the start by one week. A cycle uses two consecutive buffer records, so
 * SetEep and GetEep depend on that order.
 */
using System;

namespace DatenObelisk
{
    public class SZ
    {
        /// <summary>
        /// typ takes a Typ* constant and zustand a Zustand* constant; the defaults give a plain
        /// switch command that is off.
        /// </summary>
        public int typ = TypSZ;
        public int zustand = ZustandAus;
        /// <summary>
        /// zeit is the start time and weekDay its days. In SetEep and GetEep the zy* fields belong
        /// to cycle entries, the fix* fields to fixed-span entries and impuls to pulse entries.
        /// </summary>
        public Zeit zeit = new Zeit();
        public Week weekDay = new Week();
        public Zeit impuls = new Zeit();
        public Zeit zyPuls = new Zeit();
        public Zeit zyPause = new Zeit();
        public Zeit zyEnd = new Zeit();
        public Week zyEndDay = new Week();
        public Zeit fixEnd = new Zeit();
        public Week fixEndDay = new Week();

        #region Konstanten
        public const int TypSZ = 0x00;
        public const int TypImpuls = 0x01;
        public const int TypZyklus = 0x02;
        public const int TypFixSZ = 0x03;

        public const int ZustandAus = 0x00;
        public const int ZustandEin = 0x01;
        public const int ZustandFixAus = 0x02;
        public const int ZustandFixEin = 0x03;

        public const int artZyklusAus = 0x10;
        public const int artZyklusEin = 17;

        public const int artImpulsAus = 32;
        public const int artImpulsEin = 33;

        public const int artAus = 64;
        public const int artEin = 65;

        public const int artFixAus = 128;
        public const int artFixEin = 129;

        public const int artAstroAus = 256;
        public const int artAstroEin = 257;

        public const int artZufall = 512;
        public const int artZufallEin = 513;

        public const int artAstroImpulsEin = 1025;

        public const int artAstroInaktiv = 4096;

        #endregion

        #region Konstruktoren
        public SZ()
        {
        }
        #endregion

        #region datei lesen / schreiben

        // einlesen von OT2 Datei
        public void ReadOT2(Ini.IniFile ini, String s1)
        {
            // Each key falls back to the current field value, so a missing key leaves that field
            // unchanged. Times are kept in the file as seconds through ToSek and SekToZeit.
            typ = ini.ReadInteger(s1, "Ty", typ);
            zustand = ini.ReadInteger(s1, "Zu", zustand);
            zeit.SekToZeit(ini.ReadInteger(s1, "Ze", zeit.ToSek()));
            weekDay.value = (Byte)ini.ReadInteger(s1, "We", weekDay.value);
            impuls.SekToZeit(ini.ReadInteger(s1, "Im", impuls.ToSek()));
            zyPuls.SekToZeit(ini.ReadInteger(s1, "Pu", zyPuls.ToSek()));
            zyPause.SekToZeit(ini.ReadInteger(s1, "Pa", zyPause.ToSek()));
            zyEnd.SekToZeit(ini.ReadInteger(s1, "En", zyEnd.ToSek()));
            zyEndDay.value = (Byte)ini.ReadInteger(s1, "Ed", zyEndDay.value);

            fixEnd.SekToZeit(ini.ReadInteger(s1, "Fe", fixEnd.ToSek()));
            fixEndDay.value = (Byte)ini.ReadInteger(s1, "Fd", fixEndDay.value);
        }

        // schreiben in OT2 Datei
        public void WriteOT2(FileOT2 fileOT2, String s1)
        {
            // Writes the same eleven keys that ReadOT2 reads, with times as seconds, so a written
            // entry reads back into the same fields.
            fileOT2.WriteInteger(s1, "Ty", typ);
            fileOT2.WriteInteger(s1, "Zu", zustand);
            fileOT2.WriteInteger(s1, "Ze", zeit.ToSek());
            fileOT2.WriteInteger(s1, "We", weekDay.value);
            fileOT2.WriteInteger(s1, "Im", impuls.ToSek());
            fileOT2.WriteInteger(s1, "Pu", zyPuls.ToSek());
            fileOT2.WriteInteger(s1, "Pa", zyPause.ToSek());
            fileOT2.WriteInteger(s1, "En", zyEnd.ToSek());
            fileOT2.WriteInteger(s1, "Ed", zyEndDay.value);
            fileOT2.WriteInteger(s1, "Fe", fixEnd.ToSek());
            fileOT2.WriteInteger(s1, "Fd", fixEndDay.value);
        }

        #endregion

        #region spezielldaten bzw. Verarbeitung der Daten

        // für ganz speziellen Datensatz, einzelner Feste Tag = Wochenendschalter
        // Neuberechnung des Zyklus
        public void GetWFixStartEnde(WStartEnde tempWFix, int woTagNr)
        {
            // Fills tempWFix with start and end as week seconds for day woTagNr. With exactly one
            // weekday the end day comes from fixEndDay, and fixEndDay 0 gives a zero-length span.
            tempWFix.start = zeit.ToWSek(woTagNr);
            tempWFix.zustand = zustand;

            if (weekDay.Anzahl() == 1)
            {
                if (fixEndDay.value == 0)
                {
                    tempWFix.ende = tempWFix.start;
                }
                else
                {
                    tempWFix.ende = fixEnd.ToWSek(fixEndDay.ToFirstWoTagNr());
                    // With this clock-type flag, an end equal to the start means a whole week
                    // later (604800 seconds), not zero length.
                    if (Konfig.UhrTypP(16384u) != 0)
                    {
                        // 20.09.2012
                        if (tempWFix.ende == tempWFix.start)
                        {   // Ende der Zyklus eine ganze Woche 
                            tempWFix.ende = tempWFix.ende + 7 * 86400;
                        }

                    }
                }
            }
            else
            {
                // With several weekdays the end falls on the same day when CheckThisDay(fixEnd)
                // holds, otherwise on the next day, with day 7 wrapping to day 1.
                if (zeit.CheckThisDay(fixEnd))
                {
                    tempWFix.ende = fixEnd.ToWSek(woTagNr);
                }
                else
                {
                    if (woTagNr < 7)               // MO - SO
                        tempWFix.ende = fixEnd.ToWSek(woTagNr + 1);
                    else
                        tempWFix.ende = fixEnd.ToWSek(1);
                }
            }
            // Example: start 590400 and end 3600 give end 608400, a span of 18000 seconds. After
            // this step ende is never below start.
            if (tempWFix.ende < tempWFix.start)
            {
                tempWFix.ende = tempWFix.ende + 7*86400;
            }
        }
        /// <summary>
        /// True only for a single-weekday entry whose span is more than zero and less than 86400
        /// seconds. A zero span, a full day or more, and entries with several weekdays all give
        /// false.
        /// </summary>
        public Boolean CheckFixOneDay()
        {
            WStartEnde tempWFix = new WStartEnde();

            if (weekDay.Anzahl() == 1)
            {
                GetWFixStartEnde(tempWFix, weekDay.ToFirstWoTagNr());
                Int32 diff = tempWFix.ende - tempWFix.start;
                if (diff > 0 && diff < 86400)
                {
                    return true;
                }
            }
            return false;
        }

        // Übermitteln in den EEPorm-Buffer
        public void SetEep(Eep eeprom, Int32 prNr)
        {
            // Each record starts at the next buffer address. Byte 2 holds the program number, byte
            // 3 the command type, word 4 the start in minutes (seconds of zeit are dropped), byte
            // 7 the weekday bits and word 8 a duration.
            eeprom.SetAdrNext();
            eeprom.SetBufByte(2, prNr);      // Programmnummer = PrNr
            eeprom.SetBufWord(4, zeit.std * 60 + zeit.min);     // SchaltZeit = Zeit
            // Bit 0 of byte 7 is then ORed in as the on flag; GetEep clears it again before
            // reading the days.
            eeprom.SetBufByte(7, weekDay.value);        // weekDay


            switch (typ)
            {
                case DatenObelisk.SZ.TypSZ:
                    eeprom.SetBufByte(3, 0x06);         // Typ = Schaltbefehl

                    if (zustand == ZustandEin)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) | 0x01);  // Bit0Set = Schalteinschaltbefehl
                    }
                    break;

                case DatenObelisk.SZ.TypImpuls:
                    eeprom.SetBufByte(3, 0x05);         // Typ = ImpulsBefehl
                    eeprom.SetBufByte(6, zeit.sek);     // Impulszeit == SchaltSek

                    if (zustand == ZustandEin)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) | 0x01);  // Bit0Set = Schalteinschaltbefehl
                    }
                    eeprom.SetBufWord(8, impuls.ToSek());   // Zeit des Impulses
                    break;

                // A cycle writes two records. The start record is stored by the PutSchaltbefehl
                // inside this case, and the end record that follows is stored by the call after
                // the switch.
                case DatenObelisk.SZ.TypZyklus:
                    eeprom.SetBufByte(3, 0x04);         // Typ = ZyklusBefehl
                    eeprom.SetBufWord(8, zyPuls.ToSek() ); // Zeit des Grundimpulses
                    eeprom.PutSchaltbefehl();           // 1. Zyklusbefehl

                    eeprom.SetAdrNext();
                    eeprom.SetBufByte(2, prNr);      // Programmnummer = PrNr

                    eeprom.SetBufByte(3, 0x03);         // Typ = ZyklusEndeBefehl
                    eeprom.SetBufWord(4, zyEnd.std * 60 + zyEnd.min);    // SchaltZeit = EndZeit
                    // Day value 1 is written as 0, and GetEep turns 0 back into 1.
                    if (zyEndDay.value == 1)           // spezielle Korrektur der ZyklusEndZeit
                    {
                        eeprom.SetBufByte(7, 0);
                    }
                    else
                    {
                        eeprom.SetBufByte(7, zyEndDay.value);        // ZyklusEndDay
                    }

                    eeprom.SetBufWord(8, zyPause.ToSek()); // Zeit der Unterbrechung
                    break;

                case DatenObelisk.SZ.TypFixSZ:
                    eeprom.SetBufByte(3, 0x08);         // Typ = FixZeitBefehl
                    if (zustand == ZustandFixEin)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) | 0x01);  // Bit0Set = FixeinschaltbefehlZeit
                    }

                    int testVal;
                    // Start and end become week seconds for the first weekday, and word 8 receives
                    // the span in minutes.
                    int start = zeit.ToWSek(weekDay.ToFirstWoTagNr());
                    int ende;

                    if (weekDay.Anzahl() == 1)     //   normaler einzeiler
                    {
                        ende = fixEnd.ToWSek(fixEndDay.ToFirstWoTagNr());
                    }
                    else
                    {
                        int wotagNr = weekDay.ToFirstWoTagNr();
                        // The next day is used for the end when CheckThisDay(fixEnd) is false.
                        if (!(zeit.CheckThisDay(fixEnd)))
                        {       // aktueller Tag = KorrekturTag
                            wotagNr++;
                        }
                        ende = fixEnd.ToWSek(wotagNr);
                    }
                    testVal = ende - start;
                    // An end before the start is corrected by one week (604800 seconds). Example:
                    // start 597600 and end 7200 give -590400, which becomes 14400 seconds, written
                    // as 240 minutes.
                    if (testVal < 0)
                    {
                        testVal += 604800;
                    }

                    
 
                    // With this flag a zero span is stored as a full week, 10080 minutes; without
                    // it, 0 is written.
                    if (Konfig.UhrTypP(8u) != 0)
                    {     // 20.09.2012
                        // nicht gesetzt nur bei alten Uhren -> 7 Volle Tage Bug                  
                        if (testVal == 0)
                        {
                            testVal = 7 * 86400;
                        }
                    }

                    // Integer division drops leftover seconds, so 150 seconds are written as 2
                    // minutes.
                    eeprom.SetBufWord(8, testVal/60);

                    break;
            }
            // die erzeugten Daten in PrgBuf kopieren
            eeprom.PutSchaltbefehl();
        }

       
        // uebernehmen aus dem SchaltEEProm-Buffer
        public void GetEep(Eep eeprom)
        {
            // Picks the entry type from the command byte of the current buffer record; an unknown
            // type byte leaves the entry unchanged. For 0x06, 0x05 and 0x08 the on flag in bit 0
            // of byte 7 is cleared in the buffer itself before the weekdays are taken from it, so
            // the buffer is modified.
            switch (eeprom.GetBufByte(3))
            {
                case 0x06:
                    typ = TypSZ;
                    if ((eeprom.GetBufByte(7) & 0x01) > 0)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) & ~0x01);
                        zustand = ZustandEin;
                    }
                    else
                    {
                        typ = TypSZ;
                        zustand = ZustandAus;
                    }
                    zeit.MinToZeit(eeprom.GetBufWord(4));
                    weekDay.SetValue(eeprom.GetBufByte(7));
                    break;

                case 0x05:
                    if ((eeprom.GetBufByte(7) & 0x01) > 0)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) & ~0x01);
                        typ = TypImpuls;
                        zustand = ZustandEin;
                    }
                    else
                    {
                        typ = TypImpuls;
                        zustand = ZustandAus;
                    }
                    zeit.MinToZeit(eeprom.GetBufWord(4));
                    zeit.sek = eeprom.GetBufByte(6);
                    weekDay.SetValue(eeprom.GetBufByte(7));
                    impuls.SekToZeit(eeprom.GetBufWord(8));
                    break;

                case 0x04:
                    // A cycle record yields no on/off state here. The state is set to off and bit
                    // 0 is masked out without changing the buffer.
                    typ = TypZyklus;
                    zustand = ZustandAus;
                    zeit.MinToZeit(eeprom.GetBufWord(4));
                    weekDay.SetValue(eeprom.GetBufByte(7) & ~0x01);
                    zyPuls.SekToZeit(eeprom.GetBufWord(8));
                    // Relies on SetEep's order: the record right after a cycle start is its end
                    // record.
                    eeprom.GetNextSchaltbefehl();       // Zyklusend lesen

                    zyEnd.MinToZeit(eeprom.GetBufWord(4));
                    zyEndDay.SetValue(eeprom.GetBufByte(7)); // ergibt bit0 korrektur
                    if (zyEndDay.value == 0)
                    {
                        zyEndDay.SetValue(1);
                    }

                    zyPause.SekToZeit(eeprom.GetBufWord(8));
                    break;

                case 0x08:
                    typ = TypFixSZ;
                    if ((eeprom.GetBufByte(7) & 0x01) > 0)
                    {
                        eeprom.SetBufByte(7, eeprom.GetBufByte(7) & ~0x01);
                        zustand = ZustandFixEin;
                    }
                    else
                    {
                        zustand = ZustandFixAus;
                    }
                    zeit.MinToZeit(eeprom.GetBufWord(4));
                    weekDay.SetValue(eeprom.GetBufByte(7));
                                   
                    int start   =   zeit.ToWSek(weekDay.ToFirstWoTagNr());
                    // Word 8 holds minutes, so multiplying by 60 gives seconds. Example: start
                    // 597600 plus 14400 gives 612000, which becomes 7200 after subtracting a week
                    // for a single weekday.
                    int wtime   =   (eeprom.GetBufWord(8)*60);
                    int ende    =   start + wtime;

                    if (weekDay.Anzahl() == 1)    //   normaler einzeiler
                    {
                        if (ende >= 604800)
                        {
                            ende -= 604800;
                        }
                        fixEnd.WSekToZeit(ende);
                        fixEndDay.WSekToWeekDay(ende);
                    }
                    else    // mehrmaliges lesen 
                    {
                        // With several weekdays the end days start as a copy of the start days,
                        // and MoveWeekDay(1) is called only when the sum passes the end of the
                        // week.
                        fixEndDay.value = weekDay.value;
                        if (ende >= 604800)
                            {
                                ende -= 604800;
                                fixEndDay.MoveWeekDay(1);
                            }
                            fixEnd.WSekToZeit(ende);
                        }
                    break;
            }
        }

        #endregion



    }
}
