namespace Drariza.SI {

	// Favorit: eine gemerkte Stadt
	public class Favorit {
		public Stadt stadt = new Stadt();
	}
}
