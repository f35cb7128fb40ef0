/*
 * Holds ten favourite city slots and copies them between an INI-style file and an EEPROM image.
 * ReadOT2 fills all ten slots from sections DataF0 to DataF9, while WriteOT2 writes one section
 * per named entry. SetAdressenEep must run before SetEep or GetEep, because it sets the base
 * address both of them use. SetEep writes a header, a table of six-byte records and then the
 * packed names, and GetEep reads that table back. Each path runs only when its Konfig check
 * passes.
 */
using System;

using Ini;
using Drariza.SI;

namespace DatenObelisk {

	public class Fav {
		/// <summary>
		/// The constructor fills every slot with a Favorit, so later loops can reach each entry's
		/// stadt without null checks.
		/// </summary>
		public Favorit[] favorit = new Favorit[FavMax];

		public const uint FavMax = 10;
		/// <summary>
		/// Offset of the favourites block from the EEPROM settings address; the other Offs
		/// constants are relative to the start of that block.
		/// </summary>
		private const int OffsTJFavorit     = 0x84A;
		private const int OffsFavAnzStadt   =    2;
		private const int OffsFavOffsStadt  =    4;
		private const int OffsFavZeichensatz=    6;
		private const int OffsFavVersion    =    7;
		private const int OffsFavoritStadt  =    8;
		/// <summary>
		/// Each table record is six bytes: the name address word at 0, the longitude word at 2, the
		/// latitude byte at 4 and the time zone byte at 5.
		/// </summary>
		private const int LenFavoritStadt   =    6;
		private const int OffsFavoritLaenge =    2;
		private const int OffsFavoritBreite =    4;
		private const int OffsFavoritZeitZone =  5;

		private int adrEep = 0;

		public Fav() {
			for(uint i=0; i<FavMax; i++) {
				favorit[i] = new Favorit();
			}
		}

		//------------------------------------------------- --
		private String GetNameFav(int k) {
			return "DataF"+k;
		}

		//------------------------------------------------- --
		public void ReadOT2(IniFile ini) {
						
			if(Konfig.UhrTypP(3072u) != 0u) {
				string section;
				for(int i=0; i<FavMax; i++) {
					section = GetNameFav(i);
					favorit[i].stadt.name	  = ini.ReadString (section, "Na", "");
					favorit[i].stadt.laenge	  = ini.ReadInteger(section, "La", 0);
					favorit[i].stadt.breite	  = ini.ReadInteger(section, "Br", 0);
					// Missing keys give an empty name, zero coordinates and time zone 12.
					favorit[i].stadt.zeitZone = ini.ReadInteger(section, "Zz", 12);
				}
			}
		}

		//------------------------------------------------- --
		public void WriteOT2(FileOT2 fileOT2) {

			if(Konfig.UhrTypP(3072u) != 0u) {
				string section;
				// Only the first GetAnzFav() slots are written, so named entries are expected to
				// sit at the front of the array.
				for(int i=0; i<GetAnzFav(); i++) {
					section =  GetNameFav(i);
					fileOT2.WriteString (section, "Na", favorit[i].stadt.name);
					fileOT2.WriteInteger(section, "La", favorit[i].stadt.laenge);
					fileOT2.WriteInteger(section, "Br", favorit[i].stadt.breite);
					fileOT2.WriteInteger(section, "Zz", favorit[i].stadt.zeitZone);
				}
			}
		}

		//------------------------------------------------- --
		private int GetAnzFav() {
			// Counts the slots with a non-empty name, wherever they sit in the array.
			int Erg = 0;
			for(int i=0; i<FavMax; i++) {
				if(favorit[i].stadt.name.Length > 0) Erg++;
			}
			return Erg;
		}

		//------------------------------------------------- --
		public void SetAdressenEep(Eep eeprom) {
			adrEep = eeprom.adrEinstellungen + OffsTJFavorit;
		}

		//------------------------------------------------- --
		public void SetEep(Eep eeprom) {
			if(Konfig.ObeliskTyp(3u) > 0u 
			|| Konfig.ObeliskTyp(5u) != 0u) {
				int AnzFav   = GetAnzFav();
				// Names start right after the record table; with three favourites that is 8 + 3*6
				// = 26 bytes into the block.
				int AdrName  = OffsFavoritStadt + AnzFav * LenFavoritStadt;
				eeprom.SetWord(adrEep+OffsFavAnzStadt,    AnzFav);
				eeprom.SetWord(adrEep+OffsFavOffsStadt,   OffsFavoritStadt);
				eeprom.SetByte(adrEep+OffsFavZeichensatz, 1); //Zeichensätzen vorhanden
				eeprom.SetByte(adrEep+OffsFavVersion,     0); //RücksortierOption
				for(int i=0; i<AnzFav; i++) {
					eeprom.SetWord(adrEep+OffsFavoritStadt + i * LenFavoritStadt + 0, AdrName);
					eeprom.SetWord(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritLaenge, favorit[i].stadt.laenge);
					eeprom.SetByte(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritBreite, favorit[i].stadt.breite);
					eeprom.SetByte(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritZeitZone, favorit[i].stadt.zeitZone);
					string EW = favorit[i].stadt.name;
					for(int j=0; j<EW.Length-1; j++) {
						// Every character except the last is stored with bit 7 cleared, and the
						// last has bit 7 set to mark the end, so "Rom" becomes 'R', 'o', 'm'|0x80.
						eeprom.SetByte(adrEep+AdrName, EW[j] & 0x7F);
						AdrName++;
					}
					eeprom.SetByte(adrEep+AdrName, EW[EW.Length-1] | 128);
					AdrName++;
				}
			}
		}

		//------------------------------------------------- --
		public void GetEep(Eep eeprom) {
			if(Konfig.ObeliskTyp(3u) > 0u 
			|| Konfig.ObeliskTyp(5u) != 0u) {
				int AnzFav;
				AnzFav = eeprom.GetByte(adrEep+OffsFavAnzStadt + 0);
				// A count above FavMax is treated as zero favourites, which keeps the indices
				// inside the array.
				if(AnzFav > FavMax) AnzFav = 0;
				int AdrStr;
				for(int i=0; i<AnzFav; i++) {
					AdrStr = eeprom.GetByte(adrEep+OffsFavoritStadt + i * LenFavoritStadt + 0);
					favorit[i].stadt.laenge   = ((Int16)(eeprom.GetWord(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritLaenge)));
					favorit[i].stadt.breite   = ((SByte)(eeprom.GetByte(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritBreite)));
					favorit[i].stadt.zeitZone = eeprom.GetByte(adrEep+OffsFavoritStadt + i * LenFavoritStadt + OffsFavoritZeitZone);
					// The stored name address is relative to the block, so it is added to adrEep
					// before the name is read.
					favorit[i].stadt.name     = eeprom.GetString(adrEep+AdrStr);
				}
			}
		}
	}
}
