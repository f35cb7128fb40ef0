/*
 * Holds the profile of the clock type that is currently selected, in shared static state, and
 * answers feature questions with fixed bit masks. CheckDevice tests whether a type number is in
 * the accepted list. SetDevice then stores that number and looks up its channel count in the
 * parallel table. UhrTypP, UhrTypS and ObeliskTyp each AND the caller's mask with one constant, so
 * a nonzero result means that at least one of the asked-for features is present.
 */
using System;

namespace DatenObelisk
{
    // Uhrtyp der gelesenen Datei bzw. Uhr und seine Merkmale
    public static class Konfig
    {
        public const int anzKanalObelisk = 8;   // Kanäle im Eeprom
        public const int anzSonder = 14;        // Sonderprogramme

        /// <summary>
        /// Both fields stay 0 until SetDevice runs. Any reader before that sees no type and no
        /// channels.
        /// </summary>
        public static int device = 0;           // Typnummer wie Verkehr.UhrenListe
        public static int anzKanal = 0;         // Kanäle des Uhrtyps

        /// <summary>
        /// Parallel arrays: the entry at index i of typNummer belongs with index i of typKanal. For
        /// example, device 8 is at index 2 and gets 4 channels, and device 33 is at index 4 and
        /// gets 2.
        /// </summary>
        private static readonly int[] typNummer = { 6, 7, 8, 32, 33, 34 };
        private static readonly int[] typKanal = { 1, 2, 4, 1, 2, 4 };

        // Merkmale aller top2-Uhren
        private const uint merkmaleP = 0x00400000   // Kanalinfo
                                     | 0x00020000   // Kanalnamen
                                     | 0x00010000   // Kanalfunktion
                                     | 0x00004000   // Fix-Schaltzeit über eine ganze Woche
                                     | 0x00000C00   // Favoriten
                                     | 0x00000008;  // Fix-Schaltzeit 7 volle Tage
        private const uint merkmaleS = 0x00007F01;  // Einstellungen, externer Eingang
        private const uint merkmaleObelisk = 0x0004;    // Eeprom top2

        //---------------------------------------------------------
        public static bool CheckDevice(int dev)
        {
            return Array.IndexOf(typNummer, dev) >= 0;
        }

        //---------------------------------------------------------
        public static void SetDevice(int dev)
        {
            device = dev;
            // An unknown number gives IndexOf -1, and typKanal[-1] throws IndexOutOfRangeException
            // after device has already been overwritten. CheckDevice is the matching guard.
            anzKanal = typKanal[Array.IndexOf(typNummer, dev)];
        }

        //---------------------------------------------------------
        public static uint UhrTypP(uint maske)
        {
            // Only the requested bits that are set survive. Mask 0x00020000 returns 0x00020000,
            // meaning the feature is present, while mask 0x00000001 returns 0.
            return merkmaleP & maske;
        }

        //---------------------------------------------------------
        public static uint UhrTypS(uint maske)
        {
            return merkmaleS & maske;
        }

        //---------------------------------------------------------
        public static uint ObeliskTyp(uint maske)
        {
            return merkmaleObelisk & maske;
        }
    }
}
