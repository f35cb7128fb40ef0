/*
 * Holds the complete data set of one device (settings, location, favourites, astro table and
 * channels addressed 1 to 8) and moves it between two stores: an INI-style OT2 text file and an
 * Eep image. Reading from either store first checks identity and device, then switches Konfig to
 * that device, then lets each part load itself, and finishes with a per-channel Optimize. Writing
 * the Eep image follows a fixed order: addresses for every part, the parts' own data, channel
 * switch blocks, filler, and the checksum last. Week packs a weekday selection into bits 7 to 1 of
 * one byte, with day 1 in bit 7.
 */
namespace DatenObelisk
{
    // Oberklasse der ganzen Daten
    //---------------------------------------------------------
    public class Data 
    {	
        public Setting setting = new Setting();     // Einstellungen
        public Location location = new Location();  // Ort
        public Fav fav = new Fav();                 // Aktive Kanlve eingestellt
        public AstroTab astroTab = new AstroTab();  // astround Tabelle
        /// <summary>
        /// Nine entries let channels be addressed by their 1-based number; the constructor fills
        /// index 0 as well, but every loop in this class starts at 1 and runs to Konfig.anzKanal or
        /// Konfig.anzKanalObelisk, so neither may exceed 8.
        /// </summary>
        public Kanal[] kanal = new Kanal[9];    // Daten von allen Kanälen
        /// <summary>
        /// Result of the last GetOT2 or GetEep call, with 0 meaning success; ReadOT2 works with its
        /// own local of the same name.
        /// </summary>
        public int error = 0;                       // Fehlerstatus
        
 
        //---------------------------------------------------------
        public Data()
        {
            // Each Kanal gets its array index as its number.
            for (int i = 0; i <= 8; i++)
                kanal[i] = new Kanal(i);
        }

        // Einlesen aus OT2 
        //---------------------------------------------------------
        private int ReadOT2(string fileName)
        {
            uint i;
            string sName;
            string sCompany;
            string sOrigin;
            int error = 0;
            bool wert;
            int device;

            Ini.IniFile ini = new Ini.IniFile(fileName);

            sOrigin = ini.ReadString("Ident", "VersionOBL", "1");   // default 1, falls Parameter nicht vorhanden ist                   
            sName = ini.ReadString("Ident", "Name", "");
            sCompany = ini.ReadString("Ident", "Company", "");
            // A missing Info/Error key reads as true, so a file without it is rejected with 143;
            // WriteOT2 writes false here.
            wert = ini.ReadBool("Info", "Error", true);
            // Name and Company must match exactly what WriteOT2 writes. The checks run in order,
            // so a wrong identity gives 141 even when the error flag is also set.
            if (sName != "OBELISK top2" || sCompany != "Zalriza")
                error = 141;     // "Datei hat nicht das richtige Format
            else if (wert) error = 143; 
            else {
                // A missing Device key gives -1, which is left to Konfig.CheckDevice to reject.
                device = ini.ReadInteger("Ident", "Device", -1);
                if (!Konfig.CheckDevice(device))
                    error = 142;    // "Uhr nicht erkannt - Datei ist inkompatibel!"
                else {
                    // Konfig is switched to the file's device before the capability test and the
                    // channel loop read it, and it stays switched even when 144 follows.
                    Konfig.SetDevice(device);
                    if (Konfig.UhrTypP(4194304u) != 0)
                    {
                        // Parts load only after every header check has passed, so a rejected file
                        // leaves this object's data untouched.
                        for (i = 1; i <= Konfig.anzKanal; i++)
                            kanal[i].ReadOT2(ini);
                        location.ReadOT2(ini);
                        fav.ReadOT2(ini);
                        astroTab.ReadOT2(ini);
                        setting.ReadOT2(ini);
                    } else
                        error = 144;        // Kanalinfo ist in Uhr nicht unterstützt!
                }
            }
            return error;
        }

        //---------------------------------------------------------
        private void WriteOT2(FileOT2 fileOT2)
        {
            // These identity entries are the ones ReadOT2 checks, so a file written here passes
            // that check for the same device.
            fileOT2.WriteString("Ident", "Name", "OBELISK top2");
            fileOT2.WriteString("Ident", "Version", "3.4.0.5");
            fileOT2.WriteString("Ident", "Company", "Zalriza");
            fileOT2.WriteString("Ident", "VersionOBL", "1");
            fileOT2.WriteInteger("Ident", "Device", Konfig.device);
            fileOT2.WriteString("Ident", "Origin", "LAN");
            fileOT2.WriteBool("Info", "Error", false);
            
			int i;
            
            // FileOT2 writes a section header whenever the section differs from the previous
            // write, so this call order fixes the file layout. Channel function entries are
            // written only when Konfig.UhrTypP gives nonzero for this mask.
            if (Konfig.UhrTypP(65536u) != 0)
                for (i = 1; i <= Konfig.anzKanal; i++)
                    kanal[i].WriteKanalFunktionOT2(fileOT2);
            for (i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].WriteSZOT2(fileOT2);
            for (i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].WriteDBOT2(fileOT2);
            for (i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].WriteAstroOT2(fileOT2);
            location.WriteOT2(fileOT2);
            fav.WriteOT2(fileOT2);
            astroTab.WriteOT2(fileOT2);
            setting.WriteOT2(fileOT2);
            for (i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].WriteOT2(fileOT2);
            // The SoWi table is written here, after the channel blocks, rather than inside
            // setting.WriteOT2.
            setting.WriteSoWiTabOT2(fileOT2);
            for (i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].WriteKanalNameOT2(fileOT2);
		}

        //---------------------------------------------------------
        public int GetOT2(string fileName)
        {
            // Optimize runs only on a fully successful read; the result is also kept in the error
            // field.
            error = ReadOT2(fileName);
            if (error == 0)
                Optimize();
            return error;
        }

        //---------------------------------------------------------
        public void SetOT2(string fileName)
        {
            // The StreamWriter inside FileOT2 is flushed and released only by Close, so the file
            // is complete only after it.
            FileOT2 fileOT2 = new FileOT2(fileName);
            WriteOT2(fileOT2);
            fileOT2.Close();
        }

        //---------------------------------------------------------
        private void Optimize()
        {
            // Uses Konfig.anzKanal, even after an Eep read whose channel loop ran to
            // Konfig.anzKanalObelisk.
            for (int i = 1; i <= Konfig.anzKanal; i++)
                kanal[i].Optimize();
        }


        //---------------------------------------------------------
        private void SetAdressenObelisk(Eep eeprom)   
        {
            // Eep computes its base addresses first, because Setting.SetAdressenEep, for one,
            // derives its addresses from eeprom.adrOption, adrEinstellungen and adrProgramme.
            // SetEep and GetEep both call this before touching any data.
            eeprom.SetAdressen();
            setting.SetAdressenEep(eeprom);
            astroTab.SetAdressenEep(eeprom);
            fav.SetAdressenEep(eeprom);
            location.SetAdressenEep(eeprom);
            for (int i = 1; i <= Konfig.anzKanalObelisk; i++)
                kanal[i].SetAdressenEep(eeprom);
		}

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            // Clearing first keeps bytes that no part writes below from carrying over from an
            // earlier image.
            eeprom.ClearBuffer();           // Buffer löschen
            SetAdressenObelisk(eeprom);     // sets adresses
            eeprom.SetObeliskVar();         // setting variables

            setting.SetEep(eeprom);
            astroTab.SetEep(eeprom);
            fav.SetEep(eeprom);
            location.SetEep(eeprom);

            // The argument is one past the last channel number, e.g. 9 with 8 channels.
            eeprom.SetNextSBAdr(Konfig.anzKanalObelisk+1);     // Adresse für Schaltblöcke vor den Kanälen
            for (int i = 1; i <= Konfig.anzKanalObelisk; i++)
                kanal[i].SetEep(eeprom);

            eeprom.SetLeerbefehle();        // ergaenzt bis zur ersten Doppelseite
            // Runs after every other write. GetEep sets the same addresses and checks the sum with
            // CheckCheckSum before reading any part.
            eeprom.SetCheckSum();           // sets checksum
        }

        //--------------------------------------------------------------
        public int GetEep(Eep eeprom)
        {
            // Each later step is skipped once error is nonzero; codes from CheckObeliskVar and
            // CheckCheckSum are passed through unchanged.
            error = eeprom.CheckObeliskVar();
            if (error == 0)
            {
                int device = eeprom.GetDevice();
                if (!Konfig.CheckDevice(device))
                    error = 126;           // falsches Modell für Load-File
                else
                {
                    Konfig.SetDevice(device);
                    if (Konfig.UhrTypP(4194304u) != 0)
                    {
                        // Computed after SetDevice, so SetAdressenObelisk reads Konfig as set for
                        // the image's device.
                        SetAdressenObelisk(eeprom);     // sets adresses
                        error = eeprom.CheckCheckSum();
                        if (error == 0)
                        {
                            setting.GetEep(eeprom);
                            astroTab.GetEep(eeprom);
                            fav.GetEep(eeprom);
                            location.GetEep(eeprom);
                            for (int i=1; i <= Konfig.anzKanalObelisk; i++)
                                kanal[i].GetEep(eeprom);
                        }
                    } else
                        error = 144;        // Kanalinfo ist in Uhr nicht unterstützt!
                }
            }

            // Optimize runs only when every check passed and all parts were read.
            if (error == 0)
                Optimize();
            return error;
        }
    }

    //-------------------------------------------------
    public class Week
    {
        /// <summary>
        /// Bit 7 stands for day 1, down to bit 1 for day 7. Bit 0 is not a day, and Anzahl and
        /// ToFirstWoTagNr ignore it.
        /// </summary>
        public byte value = 0;

        //---------------------------------------------
        public Week()
        { }

        //---------------------------------------------
        public Week(int val)
        { 
            this.value = (byte)val; 
        }
        //---------------------------------------------
        static public int WoTagNrToWeekDay(int tagNr)
        {
            // Day number 0 means the whole week and gives an empty mask; otherwise day n maps to
            // bit 8-n, e.g. 1 gives 128 and 7 gives 2.
            if (tagNr == 0) return 0;   // ganze
            return (128 >> (tagNr-1));    
        }

        //---------------------------------------------
        public int ToFirstWoTagNr()
        { byte checkMask = this.value;
            // Shifts the copy left so each day's bit in turn reaches bit 7; for value 32 the loop
            // returns 3 on the third pass. Returns 0 when no day bit is set, also when only bit 0
            // is set.
            for (int i = 1; i <= 7; i++)
            {   if ((checkMask & 128) > 0)
                    return i;
                checkMask = (byte)(checkMask << 1);
            }
            return 0;       // keineinzelner Tag ist ausgewählt
        }


        //---------------------------------------------
        public int Anzahl()
        { int j;
          int i;
          // The mask runs from 128 down to 2 over seven passes, so 0xFF counts 7.
          int checkMask = 128;
            i = 0;
            for (j = 1; j <= 7; j++)
                {   if ((this.value & checkMask ) > 0) i = i + 1;
                    checkMask = checkMask>>1;
                }
            return i;
        }

        //---------------------------------------------
        public void SetValue(int week) 
        {
            this.value = (byte)week; 
        }

        //---------------------------------------------
        public void WSekToWeekDay(int tSek)
        {
            // tSek counts seconds from the start of day 1. For example, 90000 gives 90000/86400 =
            // 1, so day 2 and mask 64. Values of 7 days or more give day 8 or higher, which maps
            // to bit 0 or to 0.
            int tagNr = (tSek / 86400) + 1;
            this.value = (byte)WoTagNrToWeekDay(tagNr);
        }

        //---------------------------------------------
        public void MoveWeekDay(int offset)
        {
            // Each pass moves every selected day forward by one, with day 7 wrapping to day 1. For
            // value 2, the shift gives 1, bit 0 is then set, and the result is 0x80; 128 becomes
            // 64. Offsets of 0 or less change nothing.
            for (int i=1;i<=offset;i++)
            {
                this.value = (byte)(this.value >> 1);
                if((this.value & 1) > 0)
                {
                    this.value = (byte)((this.value | 0x80) & 0xfe);
                }
            }
        }
    }
}
