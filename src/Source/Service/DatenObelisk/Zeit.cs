/*
 * Holds a time of day in hours, minutes and seconds. It converts to and from seconds since
 * midnight and seconds since Monday 0:00 of the week.
 */
namespace DatenObelisk
{
    // Uhrzeit, in der Woche ab Montag 0:00
    public class Zeit
    {
        public int std = 0;
        public int min = 0;
        public int sek = 0;

        public Zeit()
        {
        }

        public Zeit(int std, int min, int sek)
        {
            this.std = std;
            this.min = min;
            this.sek = sek;
        }

        //---------------------------------------------------------
        public void SekToZeit(int tSek)
        {
            std = tSek / 3600;
            // 45296 s gives 12 h, 754 % 60 = 34 min and 56 s. Nothing wraps, so 90000 s gives 25
            // h; WSekToZeit passes values below 86400.
            min = tSek / 60 % 60;
            sek = tSek % 60;
        }

        //---------------------------------------------------------
        public int ToSek()
        {
            return std * 3600 + min * 60 + sek;
        }

        //---------------------------------------------------------
        public void MinToZeit(int tMin)
        {
            SekToZeit(tMin * 60);
        }

        // Sekunden ab Montag 0:00 am Wochentag woTagNr (1 = Montag)
        //---------------------------------------------------------
        public int ToWSek(int woTagNr)
        {
            // Wednesday (3) at 6:30 gives 2 * 86400 + 23400 = 196200.
            return (woTagNr - 1) * 86400 + ToSek();
        }

        //---------------------------------------------------------
        public void WSekToZeit(int wSek)
        {
            // The weekday is dropped: 196200 % 86400 = 23400, which is 6:30.
            SekToZeit(wSek % 86400);
        }

        // liegt ende noch am selben Tag nach dieser Zeit?
        //---------------------------------------------------------
        public bool CheckThisDay(Zeit ende)
        {
            // An equal time does not count as later, so an end at the same time as the start is
            // not on this day.
            return ende.ToSek() > ToSek();
        }
    }
}
