/*
 * Holds the clock's EEPROM image in a byte array with a fixed layout: identifier bytes 0-2, device
 * at 3, a settings checksum word at 4, options from 8, settings from 16, programs from 16 + 0x0A00
 * = 2576, and from 2704 a table of 800 ten-byte switching commands, ending at 10704. Words are
 * stored low byte first. SetAdressen must run before the checksum and switching-command methods,
 * since their public and private address fields are zero until then. Switching commands of each
 * channel are chained: a start command in the channel's fixed slot holds the address of its first
 * command, and the commands follow in sequence until one whose byte 0 is not the channel number.
 * sbBuf is the working buffer one command is built in or read into.
 */
using System;

namespace DatenObelisk
{
    // Abbild des Eeproms der Uhr:
    // Kopf (Kennung, Uhrtyp, Prüfsumme Einstellungen), Optionen, Einstellungen, Programme.
    // Die Programme tragen ihre eigene Prüfsumme, damit "Nur Programm" allein gesendet werden kann.
    public class Eep
    {
        private const string Kennung = "OT2";
        private const int AdrDevice = 3;
        private const int AdrSummeEinst = 4;        // Prüfsumme über Optionen und Einstellungen
        private const int AdrOption = 8;
        private const int AdrEinstellungen = 16;
        private const int AdrProgramme = AdrEinstellungen + 0x0A00;
        private const int OffsSummePrg = 126;       // Prüfsumme über die Programme
        private const int OffsSchaltbefehle = 128;  // je Kanal ein Startbefehl, dann die Schaltbefehle
        private const int LenSB = 10;               // Länge eines Schaltbefehls
        private const int AnzSB = 800;
        /// <summary>
        /// 2576 + 128 + 800 * 10 = 10704, also the array size.
        /// </summary>
        private const int AdrEnde = AdrProgramme + OffsSchaltbefehle + AnzSB * LenSB;
        private const int TypStart = 0x01;          // Startbefehl, Byte 8-9 = Adresse des ersten Schaltbefehls

        private const int ErrKennung = 125;         // keine Obelisk-Daten
        private const int ErrCheckSum = 127;        // Prüfsummenfehler

        public int adrOption;
        public int adrEinstellungen;
        public int adrProgramme;
        public int adrEnde;                         // erste Adresse nach dem Abbild

        private int adrSchaltbefehle;
        private int adrNext;                        // nächster Schaltbefehl
        private int kanal;                          // Kanal der Schaltbefehle (Byte 0)
        private byte[] eeprom = new byte[AdrEnde];
        private byte[] sbBuf = new byte[LenSB];     // Schaltbefehl: 2 Programm, 3 Typ, 4-5 Minuten, 6 Sekunden, 7 Wochentage, 8-9 Parameter

        //---------------------------------------------------------
        public void SetAdressen()
        {
            adrOption = AdrOption;
            adrEinstellungen = AdrEinstellungen;
            adrProgramme = AdrProgramme;
            adrEnde = AdrEnde;
            adrSchaltbefehle = AdrProgramme + OffsSchaltbefehle;
        }

        //---------------------------------------------------------
        public void ClearBuffer()
        {
            Array.Clear(eeprom, 0, eeprom.Length);
        }

        //---------------------------------------------------------
        public void GetAll(byte[] buf, int max)
        {
            // Copies min(max, 10704) bytes; buf must hold at least that many.
            Array.Copy(eeprom, buf, Math.Min(max, eeprom.Length));
        }

        //---------------------------------------------------------
        public void SetAll(byte[] buf, int max)
        {
            Array.Copy(buf, eeprom, Math.Min(max, eeprom.Length));
        }

        #region Bytes, Worte, Texte
        //---------------------------------------------------------
        public void SetByte(int adr, int wert)
        {
            eeprom[adr] = (byte)wert;
        }

        //---------------------------------------------------------
        public int GetByte(int adr)
        {
            return eeprom[adr];
        }

        //---------------------------------------------------------
        public void SetWord(int adr, int wert)
        {
            // Little-endian: 0x1234 puts 0x34 at adr and 0x12 at adr + 1.
            eeprom[adr] = (byte)wert;
            eeprom[adr + 1] = (byte)(wert >> 8);
        }

        //---------------------------------------------------------
        public int GetWord(int adr)
        {
            return eeprom[adr] | eeprom[adr + 1] << 8;
        }

        //---------------------------------------------------------
        public void SetBool(int adr, bool wert)
        {
            eeprom[adr] = (byte)(wert ? 1 : 0);
        }

        //---------------------------------------------------------
        public bool GetBool(int adr)
        {
            return eeprom[adr] != 0;
        }

        // Zeichen mit 7 Bit, beim letzten ist Bit 7 gesetzt; leerer Text = 0x80
        //---------------------------------------------------------
        public void SetString(int adr, string text)
        {
            // An empty text is written as one byte 0x80, which GetString reads back as "".
            if (text.Length == 0)
                text = "\0";
            for (int i = 0; i < text.Length - 1; i++)
                eeprom[adr + i] = (byte)(text[i] & 0x7F);
            // The last character gets bit 7 as end mark: "AB" becomes 0x41, 0xC2.
            eeprom[adr + text.Length - 1] = (byte)(text[text.Length - 1] | 0x80);
        }

        //---------------------------------------------------------
        public string GetString(int adr)
        {
            string text = "";
            int zeichen;
            // Reads until a byte with bit 7 set; bytes whose low 7 bits are zero add no character.
            do
            {
                zeichen = eeprom[adr++];
                if ((zeichen & 0x7F) != 0)
                    text += (char)(zeichen & 0x7F);
            } while ((zeichen & 0x80) == 0);
            return text;
        }
        #endregion

        #region Kennung, Uhrtyp, Prüfsummen
        //---------------------------------------------------------
        public void SetObeliskVar()
        {
            for (int i = 0; i < Kennung.Length; i++)
                eeprom[i] = (byte)Kennung[i];
            eeprom[AdrDevice] = (byte)Konfig.device;
        }

        //---------------------------------------------------------
        public int CheckObeliskVar()
        {
            // Only the identifier is checked, not the device byte; the result is 125 on mismatch,
            // otherwise 0.
            for (int i = 0; i < Kennung.Length; i++)
                if (eeprom[i] != Kennung[i])
                    return ErrKennung;
            return 0;
        }

        //---------------------------------------------------------
        public int GetDevice()
        {
            return eeprom[AdrDevice];
        }

        //---------------------------------------------------------
        private int Summe(int von, int bis)
        {
            int summe = 0;
            for (int i = von; i < bis; i++)
                summe += eeprom[i];
            return summe;
        }

        //---------------------------------------------------------
        private int SummePrg()
        {
            // The stored checksum word's two bytes are subtracted so that writing the checksum
            // does not change the sum; masked to 16 bits to compare with the stored word.
            return (Summe(adrProgramme, adrEnde) - Summe(adrProgramme + OffsSummePrg, adrProgramme + OffsSummePrg + 2)) & 0xFFFF;
        }

        //---------------------------------------------------------
        public void SetCheckSum()
        {
            // The settings range 8 to 2575 does not include the checksum at 4-5, so no exclusion
            // is needed; SetWord keeps only the low 16 bits.
            SetWord(AdrSummeEinst, Summe(adrOption, adrProgramme));
            SetWord(adrProgramme + OffsSummePrg, SummePrg());
        }

        //---------------------------------------------------------
        public int CheckCheckSum()
        {
            // Both the settings sum and the program sum must match; either mismatch returns 127.
            if (GetWord(AdrSummeEinst) != (Summe(adrOption, adrProgramme) & 0xFFFF)
             || GetWord(adrProgramme + OffsSummePrg) != SummePrg())
                return ErrCheckSum;
            return 0;
        }
        #endregion

        #region Schaltbefehle
        // Lese- bzw. Schreibadresse auf den Startbefehl von Kanal nr+1 (nr = anzKanalObelisk+1: hinter allen Startbefehlen)
        //---------------------------------------------------------
        public void SetNextSBAdr(int nr)
        {
            // With nr = k - 1, adrNext is the start slot of channel k, where GetNextSchaltbefehl
            // then begins reading.
            kanal = nr + 1;
            adrNext = adrSchaltbefehle + nr * LenSB;
        }

        // Startbefehl des Kanals zeigt auf seinen ersten Schaltbefehl
        //---------------------------------------------------------
        public void SetStart(int kNr)
        {
            // Slot of channel kNr; the start command points to the current adrNext, so it must be
            // written before that channel's commands are put.
            int adrStart = adrSchaltbefehle + (kNr - 1) * LenSB;
            kanal = kNr;
            SetByte(adrStart, kNr);
            SetByte(adrStart + 3, TypStart);
            SetWord(adrStart + 8, adrNext);
        }

        //---------------------------------------------------------
        public void SetAdrNext()
        {
            Array.Clear(sbBuf, 0, LenSB);
            // Byte 0 carries the channel number, which GetNextSchaltbefehl uses to detect the end
            // of a channel's chain.
            sbBuf[0] = (byte)kanal;
        }

        //---------------------------------------------------------
        public void PutSchaltbefehl()
        {
            Array.Copy(sbBuf, 0, eeprom, adrNext, LenSB);
            adrNext += LenSB;
        }

        // Leerbefehl beendet die Schaltbefehle des Kanals
        //---------------------------------------------------------
        public void SetLastAdrLeer()
        {
            // Writes ten 0xFF bytes, whose byte 0 matches no channel, and moves adrNext past them.
            for (int i = 0; i < LenSB; i++)
                eeprom[adrNext++] = 0xFF;
        }

        // Rest des Programmspeichers mit Leerbefehlen füllen
        //---------------------------------------------------------
        public void SetLeerbefehle()
        {
            for (int i = adrNext; i < adrEnde; i++)
                eeprom[i] = 0xFF;
        }

        // liest den nächsten Schaltbefehl des Kanals; false, wenn keiner mehr folgt
        //---------------------------------------------------------
        public bool GetNextSchaltbefehl()
        {
            Array.Copy(eeprom, adrNext, sbBuf, 0, LenSB);
            // Any other channel number, such as the 0xFF of an empty command, ends the channel.
            if (sbBuf[0] != kanal)
                return false;
            // A start command jumps to the stored address of the first command; any other command
            // moves on by ten bytes.
            adrNext = sbBuf[3] == TypStart ? GetBufWord(8) : adrNext + LenSB;
            return true;
        }

        //---------------------------------------------------------
        public void SetBufByte(int pos, int wert)
        {
            sbBuf[pos] = (byte)wert;
        }

        //---------------------------------------------------------
        public int GetBufByte(int pos)
        {
            return sbBuf[pos];
        }

        //---------------------------------------------------------
        public void SetBufWord(int pos, int wert)
        {
            sbBuf[pos] = (byte)wert;
            sbBuf[pos + 1] = (byte)(wert >> 8);
        }

        //---------------------------------------------------------
        public int GetBufWord(int pos)
        {
            return sbBuf[pos] | sbBuf[pos + 1] << 8;
        }
        #endregion
    }
}
