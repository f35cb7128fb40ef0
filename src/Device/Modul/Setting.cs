/*
 * Keeps the device settings for time and date format, first weekday, Easter rule, LCD mode and the
 * extension flag, together with the SoWi data and table, and copies them to and from an OT2 file
 * and an Eep image. FileOT2 writes that INI-style text file one line at a time, emitting a section
 * header only when the section changes. On the Eep side, SetAdressenEep must run before SetEep or
 * GetEep, since every byte address is a fixed offset from a base taken from Eep there.
 */
using System.Windows.Forms;



namespace DatenObelisk
{
    //---------------------------------------------------------
    public class Setting
    {
        public const int fz24h = 0;     // Zeitformat
        public const int fz12h = 1;
        public const int fdTTMMJJJJ = 0;    // Datumsformat
        public const int fdMMTTJJJJ = 1;
        public const int fdJJJJMMTT = 2;
        public const int orStandard = 0; // Osterregel
        public const int orOrthodox = 1;

        /// <summary>
        /// Offsets from eeprom.adrEinstellungen, from which SoWi and SoWiTab get their own
        /// addresses.
        /// </summary>
        const int OffsTJSoWi = 16;             // Adresse in Tabelle TAB_ADR_23
        const int OffsTJSoWiTabelle = 29;      // Adresse in Tabelle TAB_ADR_23
        /// <summary>
        /// Offsets from adrOption, one byte per setting; offset 5 is written as 0 and never read
        /// back.
        /// </summary>
        const int OffsFormatZeitDev = 0;
        const int OffsFormatDatDev = 1;
        const int OffsLCD = 2;
        const int OffsErsterWoTagDev = 3;
        const int OffsOsterRegel = 4;
        const int OffsOptionRes = 5;
        const int OffsTJKanalOption = 0;    // Eigene Adresse
        /// <summary>
        /// Offset from adrKanalOption, which holds eeprom.adrProgramme.
        /// </summary>
        const int OffsErweiterung = 0;       // Bit0 Erweiterung á 8 Kanäle

        public int formatZeitDev = fz24h;       
        public int formatDatumDev = fdTTMMJJJJ;
        public SoWi soWi = new SoWi();
        public SoWiTab soWiTab = new SoWiTab();
        public int ersterWoTagDev = 0;  // So oder Mo
        public int osterregel = orStandard;                      // St oder OrT
        public int lcd = 0;                   // Beleuchtung nach BetriebsParam 
        public bool erweiterung = false;
        public uint errorS = 0;          // diverse Error

        /// <summary>
        /// Both addresses stay 0 until SetAdressenEep runs.
        /// </summary>
        private int adrOption;            // Aresse im Eeprom TAB_ADR_11
        private int adrKanalOption;          // Aresse im Eeprom TAB_ADR_21

 
//  Lesen / Schreiben in OT2
        //------------------------------------------------------
        private string GetNameS() { return "DataS"; }

        //------------------------------------------------------ 
        public void ReadOT2(Ini.IniFile ini)
        {
            // Nothing is read unless Konfig.UhrTypS gives nonzero for this mask. FZe and FDa fall
            // back to fz24h and fdTTMMJJJJ, while the other keys fall back to the field's current
            // value, so a missing key keeps what is already there.
            if (Konfig.UhrTypS(1u) != 0)
            {   string sName = GetNameS();
                formatZeitDev = ini.ReadInteger(sName, "FZe", fz24h);
                formatDatumDev = ini.ReadInteger(sName, "FDa", fdTTMMJJJJ);
                ersterWoTagDev = ini.ReadInteger(sName, "EWo", ersterWoTagDev);
                osterregel = ini.ReadInteger(sName, "Osr", osterregel);
                lcd = ini.ReadInteger(sName, "LCD", lcd);        
                erweiterung = ini.ReadBool(sName, "Erw", erweiterung);
                soWi.ReadOT2(ini);
                soWiTab.ReadOT2(ini);
            }

        }

        //---------------------------------------------------------
        public void WriteOT2(FileOT2 fileOT2)
        {
            // Uses the same gate as ReadOT2, but soWiTab is not written here; Data.WriteOT2 writes
            // it later through WriteSoWiTabOT2, without this gate. If soWi.WriteOT2 uses another
            // section name, FileOT2 opens DataS a second time for EWo and the keys after it.
            if (Konfig.UhrTypS(1u) != 0)
            {   string sName = GetNameS();
                fileOT2.WriteInteger(sName, "FZe", formatZeitDev);
                fileOT2.WriteInteger(sName, "FDa", formatDatumDev);
                soWi.WriteOT2(fileOT2);
                fileOT2.WriteInteger(sName, "EWo", ersterWoTagDev);
                fileOT2.WriteInteger(sName, "Osr", osterregel);
                fileOT2.WriteInteger(sName, "LCD", lcd);
                fileOT2.WriteBool(sName, "Erw", erweiterung);
            }

       }

        //---------------------------------------------------------
        public void WriteSoWiTabOT2(FileOT2 fileOT2)
        {
            soWiTab.WriteOT2(fileOT2);
        }

//  Lesen / Schreiben aus / in  OBELISK top2

        //---------------------------------------------------------
        public void SetAdressenEep(Eep eeprom)
        {
            // Setting and the two SoWi parts take their addresses from different Eep bases.
            adrOption = eeprom.adrOption;
            soWi.SetAdressenEep(eeprom.adrEinstellungen + OffsTJSoWi);
            soWiTab.SetAdressenEep(eeprom.adrEinstellungen + OffsTJSoWiTabelle); 

            adrKanalOption = eeprom.adrProgramme;
        }

        //---------------------------------------------------------
        public void SetEep(Eep eeprom)
        {
            // Writes to adrOption itself, the same byte GetEep reads as adrOption +
            // OffsFormatZeitDev, since that offset is 0.
            eeprom.SetByte(adrOption, formatZeitDev);
            eeprom.SetByte(adrOption + OffsFormatDatDev, formatDatumDev);
            eeprom.SetByte(adrOption + OffsLCD, lcd);
            eeprom.SetByte(adrOption + OffsErsterWoTagDev, ersterWoTagDev);
            eeprom.SetByte(adrOption + OffsOsterRegel, osterregel);
            eeprom.SetByte(adrOption + OffsOptionRes, 0x00);
            soWi.SetEep(eeprom);
            soWiTab.SetEep(eeprom);
            // The extension flag is stored only when Konfig.ObeliskTyp gives nonzero for this
            // mask. GetEep uses the same test, so on other devices erweiterung keeps its prior
            // value.
            if (Konfig.ObeliskTyp(5u) != 0)
                    eeprom.SetBool(adrKanalOption + OffsErweiterung, erweiterung);
        }

        //---------------------------------------------------------
        public void GetEep(Eep eeprom)
        {
            formatZeitDev = eeprom.GetByte(adrOption + OffsFormatZeitDev);
            formatDatumDev = eeprom.GetByte(adrOption + OffsFormatDatDev);
            lcd = eeprom.GetByte(adrOption + OffsLCD);
            ersterWoTagDev = eeprom.GetByte(adrOption + OffsErsterWoTagDev);
            osterregel = eeprom.GetByte(adrOption + OffsOsterRegel);
            soWi.GetEep(eeprom);
            soWiTab.GetEep(eeprom);
            if (Konfig.ObeliskTyp(5u) != 0)
                    erweiterung = eeprom.GetBool(adrKanalOption + OffsErweiterung);
        }
       
    }
    //---------------------------------------------------------
    //---------------------------------------------------------
    public class FileOT2
    {
        /// <summary>
        /// Holds the last section written. Because it starts empty, the first header gets no blank
        /// line before it, and a section named "" never gets a header.
        /// </summary>
        private string oldSection = "";
        private System.IO.StreamWriter strWri = null;

        //---------------------------------------------------------
        public FileOT2(string fileName)
        {
            // Creates the file, or overwrites it if it already exists.
            strWri = new System.IO.StreamWriter(fileName);
        }

        //---------------------------------------------------------
        public void WriteString(string section, string ident, string value)
        {
            // For example, writing A/x=1, then A/y=2, then B/z=3 gives the lines [A], x=1, y=2, a
            // blank line, [B], z=3. Values are written as given, with no escaping.
            if (section != oldSection)
            {
                if (oldSection.Length > 0)
                {
                    strWri.WriteLine("");
                }

                strWri.WriteLine('[' + section + ']');
                oldSection = section;
            }
            strWri.WriteLine(ident + '=' + value);
        }

        //---------------------------------------------------------
        public void WriteInteger(string section, string ident, int value)
        { 
            this.WriteString(section,ident,value.ToString()); 
        }

        //---------------------------------------------------------
        public void WriteBool(string section, string ident, bool value)
        { 
            // Booleans are stored as 1 or 0.
            if (value) 
                this.WriteString(section,ident,"1"); 
            else 
                this.WriteString(section, ident, "0"); 
        }

        //----------------------------------------------------------
        public void Close()
        {
            // Flushes and releases the file; the text is complete on disk only after this call.
            strWri.Close();
        }
    }
}
