namespace Drariza.SI {

	// Stadt mit Lage und Zeitzone
	public class Stadt {
		public string name = "";
		public int laenge = 0;		// Länge
		public int breite = 0;		// Breite
		public int zeitZone = 12;	// 12 = UTC
	}
}
