namespace DatenObelisk
{
    // Zeitpunkt mit Datum und Uhrzeit
    public class DatumZeit
    {
        public Datum datum = new Datum();
        public Zeit zeit = new Zeit();
    }
}
