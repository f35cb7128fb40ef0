/*
 * Data holders for date settings. Zeitpunkt pairs a DatumZeit and a Datum with two day offsets
 * seeded from its constants. RowSoWiTab holds an active flag plus two WSTab entries, each made of
 * a date and an hour.
 */
namespace DatenObelisk
{
    //fast alle für Sommerzeit
    public class Zeitpunkt
    {
        public const int OffsetOstersonntag = 81;
        public const int OffsetCNY = 20;
        public DatumZeit termin = new DatumZeit();
        public Datum jj = new Datum();
        public int ostern = Zeitpunkt.OffsetOstersonntag;
        public int cny = Zeitpunkt.OffsetCNY  ;
    }

    public class WSTab
    {
        public Datum datum = new Datum();
        public int stunde = 0;
    }

    public class RowSoWiTab
    {
        public bool aktiv = false;
        public WSTab ws = new WSTab();
        public WSTab sw = new WSTab();

        /// <summary>
        /// Seeds the two entries: ws in month 3 and sw in month 10, both at hour 2. Other date
        /// parts keep Datum's defaults.
        /// </summary>
        public RowSoWiTab()
        {
            ws.datum.monat = 3; ws.stunde = 2;
            sw.datum.monat = 10; sw.stunde = 2;
        }
    }
}
