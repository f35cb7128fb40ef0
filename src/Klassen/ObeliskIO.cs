using System;
using System.Windows.Forms;
using DatenObelisk;

namespace LAN_Modul
{
    /// <summary>
    /// Überträgt das EEPROM-Abbild einer OT2-Datei blockweise ins LAN-Modul und liest das Abbild der Uhr von dort.
    /// </summary>
    public class ObeliskIO
    {
        const int BLOCK = 64;   // Bytes je Block
        Obelisk obelisk = new Obelisk();
        Verkehr traffic = new Verkehr();
        ErrTexte et = new ErrTexte();
        int startAdr, lastAddress;
        bool alles, abbruch;

        public int LastAddress
        { get => lastAddress; }

        public string GetFilename()
        {
            return obelisk.GetFilename;
        }

        public void requestAbbruch(bool ab)
        {
            abbruch = ab;
        }

        /// <summary>
        /// OT2-Datei wählen und die zu sendenden Adressen festlegen: alle oder nur den Programmbereich.
        /// </summary>
        public bool WriteProgEinst(bool all)
        {
            if (obelisk.ReadProg() == 0) return false;
            if (Konfig.device != Form1.GeraeteNr)
            {
                MessageBox.Show(String.Format(et.GetErrtext((int)ERRORMESSAGES.WRONGUHRINFILE), obelisk.GetFilename), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Eep eep = new Eep();
            eep.SetAdressen();
            alles = all;
            // Only the program area is sent unless all is set. The method returns false if that
            // leaves no address to send.
            startAdr = all ? 0 : eep.adrProgramme;
            lastAddress = eep.adrEnde;
            return startAdr < lastAddress;
        }

        /// <summary>
        /// Blöcke ins LAN-Modul schreiben (K NN 4644 AAAA Daten), dann das Senden zur Uhr starten (K054653 MM LLLL).
        /// </summary>
        public void WritePE2LAN()
        {
            for (int adr = startAdr; adr < lastAddress; adr += BLOCK)
            {
                // The last block can be shorter. With an end address of 0x1F0, the block at 0x1C0
                // carries 0x30 = 48 bytes.
                int n = Math.Min(BLOCK, lastAddress - adr);
                // The two hex digits after K count the bytes that follow. 4644 and the address
                // make four, so a full block gives 64 + 4 = 0x44.
                string s = "K" + (n + 4).ToString("X2") + "4644" + adr.ToString("X4");
                for (int i = 0; i < n; i++) s += obelisk.GetBufferByte(adr + i).ToString("X2");
                // Checked before every block. After a failed block the final start command is
                // never sent.
                if (abbruch || !Senden(s)) return;
            }
            // 01 tells the module that all addresses were written, 00 that only the program area
            // was. The end address follows.
            if (!abbruch) Senden("K054653" + (alles ? "01" : "00") + lastAddress.ToString("X4"));
        }

        bool Senden(string s)
        {
            if (traffic.WriteandReadBUS(s, Timeouts.tBusCmdWait, null).StartsWith("6B4600")) return true;
            MessageBox.Show(et.GetErrtext((int)ERRORMESSAGES.UEBERTRAGUNGERROR), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Liest das Abbild, das die Uhr ins LAN-Modul gesendet hat, blockweise (K04464C AAAA) in den Puffer von ob.
        /// </summary>
        public bool ReadAll(Obelisk ob)
        {
            abbruch = false;    // ein Abbruch des Sendens gilt nicht für das Empfangen
            Eep eep = new Eep();
            eep.SetAdressen();
            for (int adr = 0; adr < eep.adrEnde; adr += BLOCK)
            {
                string a = LeseBlock(adr);
                // The answer must echo the requested address. The data starts at character 10,
                // after the 6-character prefix and the 4-character address.
                if (abbruch || !a.StartsWith("6B4600" + adr.ToString("X4"))) return false;
                for (int i = 0; i < BLOCK; i++) ob.PutByteInBuffer(adr + i, Convert.ToByte(a.Substring(10 + 2 * i, 2), 16));
            }
            return true;
        }

        // Die Antwort (6B4600 AAAA + 64 Bytes = 138 Zeichen) ist länger, als ihr Längenzeichen (ASCII: 32 + L <= 127)
        // angeben kann; WriteandReadBUS würde bis zum Timeout warten. Daher hier auf die volle Länge warten.
        string LeseBlock(int adr)
        {
            // Old received data is cleared so it cannot count toward the expected length.
            EtherNet.ClearRX();
            Form1.eth.WriteNet("K04464C" + adr.ToString("X4"));
            for (DateTime bis = DateTime.Now.AddSeconds(10); DateTime.Now < bis; System.Threading.Thread.Sleep(1))
                if (EtherNet.rxString.Length >= 11 + 2 * BLOCK) return EtherNet.rxString.Substring(1);
            return "";
        }
    }
}
