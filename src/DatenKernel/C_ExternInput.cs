/*
 * Holds the external-input settings of one channel and moves them between two stores: the OT2 data
 * file section "DataS<n>E" (ReadOT2/WriteOT2) and a 13-byte-per-channel block in an EEPROM image
 * (SetEep/GetEep). SetAdressenEep must run before SetEep or GetEep, because both use adrEep, which
 * stays 0 until then. In the EEPROM, the input, button and switch functions are packed into one
 * code byte, and a per-function flag is carried in bit 0x80 of the hours byte.
 */
namespace DatenObelisk
{
	/// <summary>
	/// Einstellungen des externen Eingangs eines Kanals.
	/// </summary>
	public class ExternInput
	{
		// Funktion Eingang
		public const int efInaktiv = 0;
		public const int efTaster = 1;
		public const int efSchalter = 2;
		
		// Funktion Taster
		public const int efHand = 0;
		public const int efTimer = 1;
		public const int efTreppenlicht = 2;
		
		// Funktion Schalter
		public const int efDauerEin = 0;
		public const int efDauerAus = 1;
		public const int efKanalfreigabe = 2;
		public const int efNurLux = 3;
		public const int efSonder1 = 4;
		public const int efSonder2 = 5;
		
		/// <summary>
		/// Byte offsets inside a channel's block; OffsManuellNext is the stride between the blocks
		/// of consecutive channels.
		/// </summary>
		private const int OffsExternFunktion = 0;
		private const int OffsExternZeitMin = 1;
		private const int OffsExternZeitStd = 2;
		private const int OffsExternZeitSek = 3;
		private const int OffsManuellNext = 13;

		private int kNr;

		public int funktionEingang = 0;

		public int funktionSchalter = 0;

		public int funktionTaster = 0;

		public int zustand = 0;

		public int nachschaltbar = 0;

		public Zeit timerZeit = new Zeit(0, 1, 0);

		public Zeit treppenlichtZeit = new Zeit(0, 1, 0);

		private int adrEep = 0;

		public ExternInput(int nr)
		{
			kNr = nr;
		}
		
		private string GetNameS()
		{
			return "DataS" + kNr.ToString();
		}
		
		/// <summary>
		/// Lese die Einstellungen des externen Eingangs aus dem Datenfile.
		/// </summary>
		/// <param name="ini">Datenfile</param>
		public void ReadOT2(Ini.IniFile ini)
		{
			// Missing keys fall back to the current field values, so a partial section keeps
			// earlier settings; for channel 2 the section is "DataS2E".
			string data = GetNameS() + 'E';
			funktionEingang = ini.ReadInteger(data, "FE", funktionEingang);
			funktionSchalter = ini.ReadInteger(data, "FS", funktionSchalter);
			funktionTaster = ini.ReadInteger(data, "FT", funktionTaster);
			zustand = ini.ReadInteger(data, "Zu", zustand);
			nachschaltbar = ini.ReadInteger(data, "Na", nachschaltbar);
			// Each time is kept in the file as the single integer from ToSek and turned back into
			// a Zeit with SekToZeit.
			timerZeit.SekToZeit(ini.ReadInteger(data, "Ti", timerZeit.ToSek()));
			treppenlichtZeit.SekToZeit(ini.ReadInteger(data, "Tr", treppenlichtZeit.ToSek()));
		}
		
		/// <summary>
		/// Schreibe die Einstellungen des externen Eingangs in das OT2-File.
		/// </summary>
		/// <param name="fileOT2">Datenfile</param>
		public void WriteOT2(FileOT2 fileOT2)
		{
			// Nothing is written unless Konfig.UhrTypS(0x00007F00) is nonzero.
			if( Konfig.UhrTypS(0x00007F00) != 0 ) {
				string data = GetNameS() + 'E';
				fileOT2.WriteInteger(data, "FE", funktionEingang);
				fileOT2.WriteInteger(data, "FS", funktionSchalter);
				fileOT2.WriteInteger(data, "FT", funktionTaster);
				fileOT2.WriteInteger(data, "Zu", zustand);
				fileOT2.WriteInteger(data, "Na", nachschaltbar);
				fileOT2.WriteInteger(data, "Ti", timerZeit.ToSek());
				fileOT2.WriteInteger(data, "Tr", treppenlichtZeit.ToSek());
			}
		}
		
		/// <summary>
		/// Bestimme die Adresse des externen Eingangs im Eeprom.
		/// </summary>
		/// <param name="offset">Startadresse der manuellen Einstellungen</param>
		public void SetAdressenEep(int offset)
		{
			// Channels are numbered from 1; for kNr 3 and offset 0x1000 the block starts at 0x1000
			// + 2 * 13 = 0x101A.
			adrEep = offset + (kNr - 1) * OffsManuellNext;
		}
		
		/// <summary>
		/// Lege die Einstellungen des externen Eingangs in den EepromBuffer.
		/// </summary>
		/// <param name="eeprom">Abbild des Eeproms</param>
		public void SetEep(Eep eeprom)
		{
			// These defaults are used for an inactive input, a hand button or a switch: code 0, 0
			// hours, 1 minute and 0 seconds.
			int code = 0;
			int std = 0;
			int min = 1;
			int sek = 0;
			
			switch (funktionEingang) {
			case efTaster:
				// Button codes are 1 to 3 (hand, timer, staircase light) and switch codes are 4
				// and up; any other funktionEingang leaves code 0, which GetEep reads back as
				// inactive.
				code = funktionTaster + 1;
				if (code == 2) {
					min = timerZeit.min;
					std = timerZeit.std;
					sek = timerZeit.sek;
					if (zustand == 1) {
						// Bit 0x80 of the hours byte carries zustand; a timer of 1 h 30 min with
						// zustand 1 gives code 2, minutes 30 and hours 0x81.
						std |= 0x80;
					}
				}
				else if (code == 3) {
					min = treppenlichtZeit.min;
					std = treppenlichtZeit.std;
					// nachschaltbar uses the same bit for the staircase light; seconds stay 0 for
					// this function.
					if (nachschaltbar == 1) {
						std |= 0x80;
					}
				}
				break;
			case efSchalter:
				code = funktionSchalter + 4;
				break;
			}
			
			eeprom.SetByte(adrEep, code);
			eeprom.SetByte(adrEep + OffsExternZeitMin, min);
			eeprom.SetByte(adrEep + OffsExternZeitStd, std);
			
			// The seconds byte is written only when Konfig.ObeliskTyp(0x0005) is nonzero;
			// otherwise that byte of the image is left as it was.
			if( Konfig.ObeliskTyp(0x0005) != 0 ) {
				eeprom.SetByte(adrEep + OffsExternZeitSek, sek);
			}
		}
		
		/// <summary>
		/// Lade die Einstellungen des externen Eingangs aus dem EepromBuffer.
		/// </summary>
		/// <param name="eeprom">Abbild des Eeproms</param>
		public void GetEep(Eep eeprom)
		{
			// If none of these types is active, every field keeps its value.
			if( Konfig.ObeliskTyp(0x0002) > 0 || Konfig.ObeliskTyp(0x0003) > 0 || Konfig.ObeliskTyp(0x0005) != 0 ) {
				int code = eeprom.GetByte(adrEep);
				int min = eeprom.GetByte(adrEep + OffsExternZeitMin);
				int std = eeprom.GetByte(adrEep + OffsExternZeitStd);
				
				if( Konfig.ObeliskTyp(0x0005) != 0 ) {
					// The seconds byte goes to timerZeit whatever code is decoded below.
					timerZeit.sek = eeprom.GetByte(adrEep + OffsExternZeitSek);
				}
				
				if (code == 0) {
					funktionEingang = efInaktiv;
				}
				else if (code <= 3) {
					funktionEingang = efTaster;
					funktionTaster = code - 1;
					if (funktionTaster == efTimer) {
						timerZeit.min = min;
						// This reverses SetEep: hours 0x81 gives zustand 1 and hours 1, while a
						// clear bit leaves zustand as it was.
						if ((std & 0x80) > 0) {
							zustand = 1;
							std &= ~0x80;
						}
						timerZeit.std = std;
					}
					else if (funktionTaster == efTreppenlicht) {
						treppenlichtZeit.min = min;
						if ((std & 0x80) > 0) {
							nachschaltbar = 1;
							std &= ~0x80;
						}
						treppenlichtZeit.std = std;
					}
				}
				else {
					// Codes 4 and above map back to switch functions, so code 9 gives efSonder2
					// (5).
					funktionEingang = efSchalter;
					funktionSchalter = code - 4;
				}
			}
		}
	}
}
