namespace DatenObelisk
{
	/// <summary>
	/// Beschreibung von Kanal.
	/// </summary>
	public class Kanal
	{
		public const uint KanalMax = 8;
		
		public const int KanalNameMaxLengthT = 13;
		
		public const int kfSZ = 0;
		public const int kfAstro = 1;

		
		// Offssets für ObeliskTyp(0x0002)
		private const int OffsTJService = 0x0974;	// gliedweise 4
		private const int OffsTJManuell = 0x0994;	// key L, M, R, LR, Gruppe 1
		private const int OffsServiceSek = 0;
		private const int OffsServiceStd = 2;
		private const int OffsServiceNext = 4;
		
		//Offssets aus Prog.cs
		private const int OffsTJKanalOption = 0;
		private const int OffsKanalFunktion = 1;
		private const int OffsKanalSignal = 2;
		
		private const int OffsKanalName = 17;

		

		private int kNr;
				
		private int adrService = 0;
		
		private int adrKanalOption = 0;
		
		private int adrKanalName = 0;

		public int kanalFunktion = 0;
		
		public string kanalNameDevice = "";
		
		public Prog[] prog = new Prog[18];
		
		public Astro astro;

		public Ferien ferien;

		public ExternInput externInput;

		public int service = 0;

		public int signalisierung = 0;

		public Kanal(int nr)
		{
			kNr = nr;
			kanalFunktion = 0;
			// prog holds 18 entries (0..17). The OT2 loops below only cover 0..16.
			for(int index = 0; index <= 17; index++) {
				prog[index] = new Prog(index);
			}
			astro = new Astro(nr);
			ferien= new Ferien(nr);
			externInput = new ExternInput(nr);
		}
		
		private string GetNameK()
		{
			return "Data" + kNr.ToString() + 'K';
		}

		private string GetNameKanalDevice()
		{
			return "ChDevice" + kNr.ToString();
		}
		
		private string GetNameKanalSetting()
		{
			return "DataS" + kNr.ToString() + 'S';
		}

		
		/// <summary>
		/// Lese alle Kanaldaten ( Kf, Sz.00, 01DBxx...,Astro x03..x16, 
		/// Ferien x17, externer Eingang x18)
		/// </summary>
		/// <param name="ini">Datenfile</param>
		public void ReadOT2(Ini.IniFile ini)
		{
			string data;
			
			// Each block is read only when its config bit is set. Otherwise the field keeps its
			// current value.
			if( Konfig.UhrTypP(0x00010000) != 0 ) {
				data = GetNameK();
				kanalFunktion = ini.ReadInteger(data, "Kf", kanalFunktion);
			}
			if( Konfig.UhrTypP(0x00020000) != 0 ) {
				data =  GetNameKanalDevice();
				// Device names live in the shared "Projekt" section, one key per channel. A
				// missing key gives an empty name.
				kanalNameDevice = ini.ReadString("Projekt", data, "");
			}
			
			if( Konfig.UhrTypS(0x00000001) != 0 ) {
				data = GetNameKanalSetting();
				service = ini.ReadInteger(data, "Se", service);
				signalisierung = ini.ReadInteger(data, "Sk", signalisierung);
			}
			
			for(int index = 0; index <= 16; index++) {
				prog[index].ReadOT2(ini,kNr);
			}
			
			astro.ReadOT2(ini);
			
			ferien.ReadOT2(ini);
			
			externInput.ReadOT2(ini);
		}
		
		public void WriteKanalFunktionOT2(FileOT2 fileOT2)
		{
			fileOT2.WriteInteger(GetNameK(), "Kf", kanalFunktion);
		
			// Name und Signalisierung entfallen, da diese in der Obelisk-Hardware jetzt abgespeichert werden.
		}
		
		public void WriteSZOT2(FileOT2 fileOT2)
		{
			for(int index = 0; index <= 16; index++) {
				prog[index].WriteSZOT2(fileOT2,kNr);
			}
		}

		public void WriteDBOT2(FileOT2 fileOT2)
		{
			for(int index = 0; index <= 16; index++) {
				prog[index].WriteDBOT2(fileOT2,kNr);
			}
		}
		
		public void WriteAstroOT2(FileOT2 fileOT2)
		{
			astro.WriteOT2(fileOT2);
		}



		/// <summary>
		/// Schreibe Ferien, externen Eingang und Service-Einstellungen
		/// des Kanals in das OT2-File.
		/// </summary>
		/// <param name="fileOT2">Datenfile</param>
		public void WriteOT2(FileOT2 fileOT2)
		{
			string data;
			
			ferien.WriteOT2(fileOT2);
			
			externInput.WriteOT2(fileOT2);
			
			// Service
			if( Konfig.UhrTypS(0x00000001) != 0 ) {
				data = GetNameKanalSetting();
				fileOT2.WriteInteger(data, "Se", service);
				fileOT2.WriteInteger(data, "Sk", signalisierung);
			}
		}
		
		/// <summary>
		/// Schreibt den benutzerdefinierten Kanalnamen in das OT2-File
		/// </summary>
		/// <param name="fileOT2">offengehaltene Ini-File-Class</param>
		public void WriteKanalNameOT2(FileOT2 fileOT2)
		{
			if( Konfig.UhrTypP(0x00020000) != 0 ) {
				string data =  GetNameKanalDevice();
				fileOT2.WriteString("Projekt", data, kanalNameDevice);
			}

		}
		
		/// <summary>
		/// Optimiere alle Wochenprogramme in diesem Kanal.
		/// </summary>
		public void Optimize()
		{
			for(int index = 0; index <= 16; index++) {
				prog[index].Optimize();
			}
		}
		
		/// <summary>
		/// Bestimme die Adressen der Kanaldaten im Eeprom.
		/// </summary>
		/// <param name="eeprom">Abbild des Eeproms</param>
		public void SetAdressenEep(Eep eeprom)
		{
			//Sek, Std, NextTime 4char
			adrService = eeprom.adrEinstellungen
					+ OffsTJService
					+ ( kNr - 1 ) * 4;
			
			// Service uses 4 bytes per channel at 0x0974, so kNr = 2 lands at adrEinstellungen +
			// 0x0978.
			externInput.SetAdressenEep(eeprom.adrEinstellungen + OffsTJManuell);
			// Both objects get the same base and index it per channel themselves.
			ferien.SetAdressenEep(eeprom.adrEinstellungen + OffsTJManuell);
			astro.SetAdressenEep(eeprom.adrEinstellungen );
				
			adrKanalOption = eeprom.adrProgramme + (kNr - 1) * 2;
			
			// Names are 13 bytes per channel after offset 17. For example, kNr = 2 gives
			// adrProgramme + 30.
			adrKanalName = eeprom.adrProgramme 
				+ OffsKanalName + ( kNr - 1 ) * KanalNameMaxLengthT;
		}
		
		/// <summary>
		/// Lege alle Kanaldaten in EepromBuffer - Evt. vorher mit 0xff löschen.
		/// </summary>
		/// <param name="eeprom">Abbild des Eeproms</param>
		public void SetEep(Eep eeprom)
		{
			externInput.SetEep(eeprom);
			
			ferien.SetEep(eeprom);

			astro.SetEep(eeprom);
			
			// service is split by 8. The remainder goes out times 3600 and the quotient as a
			// second word. For example, 19 is stored as 10800 and 2. GetEep rebuilds it as
			// 10800/3600 + 2*8 = 19.
			eeprom.SetWord(adrService, service % 8 * 3600);
			
			eeprom.SetWord(adrService + OffsServiceStd, service / 8);

			//Auch beim neuen Obelisk wird die Kanalnummer übergeben und die Kanalnummer im Defaultwert SONDER+1
			//aktuell bedeutet SONDER+0=Gruppe1 und SONDER+1=Gruppe2
			if( kNr <= Konfig.anzKanal )
			{
				if( Konfig.ObeliskTyp(0x0005) != 0) {
				
					eeprom.SetByte(adrKanalOption + OffsKanalFunktion, kanalFunktion);
					eeprom.SetByte(adrKanalOption + OffsKanalSignal, signalisierung);
				
					// Auch beim linux-Obelisk wird nun der Funktionsname an den Obelisk gesendet
					eeprom.SetString(adrKanalName, kanalNameDevice);
				}
			}

			// SetStart must come before the programs and SetLastAdrLeer after them. Programs are
			// written from anzSonder down to 0.
			eeprom.SetStart(kNr);
			for(int index = Konfig.anzSonder; index >= 0 ; index--) {
				prog[index].SetEep(eeprom);
			}
			eeprom.SetLastAdrLeer();
		}
		
		/// <summary>
		/// Lade Kanaldaten aus EepromBuffer 
		/// </summary>
		/// <param name="eeprom">Abbild des Eeproms</param>
		public void GetEep(Eep eeprom)
		{
			externInput.GetEep(eeprom);
			
			ferien.GetEep(eeprom);

			astro.GetEep(eeprom);
	
			service = eeprom.GetWord(adrService) / 3600;
			service += eeprom.GetWord(adrService + OffsServiceStd) * 8;

			//Auch beim neuen Obelisk wird die Kanalnummer übergeben und die Kanalnummer im Defaultwert SONDER+1
			//aktuell bedeutet SONDER+0=Gruppe1 und SONDER+1=Gruppe2
			if( kNr <= Konfig.anzKanal )
			{
				if( Konfig.ObeliskTyp(0x0005) != 0) {

					kanalFunktion = eeprom.GetByte(adrKanalOption + OffsKanalFunktion);
					signalisierung = eeprom.GetByte(adrKanalOption + OffsKanalSignal);
					
					kanalNameDevice = eeprom.GetString(adrKanalName);
				}
			}
			
			// Nextbefehle kontrollieren, ob diese Kanalnummer und welches Prog
			eeprom.SetNextSBAdr(kNr - 1);
			// This first call only advances. Its result is discarded.
			eeprom.GetNextSchaltbefehl();
			while(eeprom.GetNextSchaltbefehl()) {
				// Byte 2 of the buffered command is the program number. It must be 0..17, or
				// prog[] throws.
				int progN = eeprom.GetBufByte(2);// +Sek +Min +Std +Progammnummer+...
				prog[progN].GetEep(eeprom);
			}
			eeprom.SetLastAdrLeer();
		}
	}
}
