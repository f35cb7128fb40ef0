/*
 * Keeps a table of localized error and message texts, filled by InitErrTexte at construction and
 * again on every language change. Entries are indexed by values from several enums plus the
 * literal slots 24, 28 and 33, all sharing one 40-slot array, so a new entry needs a free index
 * below 40. GetErrtext maps any out-of-range number to the UNKNOWN text, and a slot that
 * InitErrTexte does not fill returns null.
 */
using System;
using MLRuntime;

namespace LAN_Modul
{
    public class ErrTexte
    {
        /// <summary>
        /// Forty slots; an enum value of 40 or more used in InitErrTexte would throw
        /// IndexOutOfRangeException while the table is built.
        /// </summary>
        string[] errtext = new string[40];

        public ErrTexte()
        {
            InitErrTexte();
            // The table is refilled in place, so any ErrTexte instance follows the current
            // language.
            MLRuntime.MLRuntime.LanguageChanged  += new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
        }

        /// <summary>
        /// Example: GetErrtext(200) and GetErrtext(-1) both return errtext[UNKNOWN]. A valid index
        /// returns what is stored there, or null if nothing was set.
        /// </summary>
        public String GetErrtext(int nbr)
        {
            if (nbr < 0 || nbr >= errtext.Length) return errtext[(int)(ObeliskError.UNKNOWN)];
            else return errtext[nbr];
        }

        /// <summary>
        /// Later assignments overwrite earlier ones, so two enum members with the same value keep
        /// the text of the last line. Slot 24 gets the same text as PROGRAMMWIRDNEUGESTARTET and
        /// slot 28 the same as TIMEOVERFLOW; UhrObelisk reads 28 directly for its receive timeout.
        /// </summary>
        void InitErrTexte()
        {
            errtext[(int)(ObeliskError.OK)] = MultiLang.ml.ml_string(92, " ");
            errtext[(int)(ObeliskError.NOTREADY)] = MultiLang.ml.ml_string(154, "UHR NICHT BEREIT");
            errtext[(int)(ObeliskError.INVALIDCOMMAND)] = MultiLang.ml.ml_string(155, "UNGÜLTIGER BEFEHL");
            errtext[(int)(ObeliskError.ADDRESS)] = MultiLang.ml.ml_string(156, "ADRESS-FEHLER");
            errtext[(int)(ObeliskError.WRONGPROGS)] = MultiLang.ml.ml_string(157, "UHR PASST NICHT ZUR DATEI");
            errtext[(int)(ObeliskError.EPROM)] = MultiLang.ml.ml_string(158, "EEPROM-FEHLER");
            errtext[(int)(ObeliskError.WRONGPARAMETERS)] = MultiLang.ml.ml_string(159, "FALSCHER PARAMETER");
            errtext[(int)(ObeliskError.TIMEOUT)] = MultiLang.ml.ml_string(160, "TIMEOUT ÜBERSCHRITTEN");
            errtext[(int)(ObeliskError.GENERAL)] = MultiLang.ml.ml_string(161, "ALLGEMEINER FEHLER");
            errtext[(int)(ObeliskError.UNKNOWN)] = MultiLang.ml.ml_string(162, "UNBEKANNT");
            errtext[(int)(ERRCANTSENDUHR.MESSAGEHANDLER)] = MultiLang.ml.ml_string(163, "Fehler (MessageHandler)");
            errtext[(int)(ERRCANTSENDUHR.ERRORHANDLER)] = MultiLang.ml.ml_string(164, "Fehler (ErrorHandler)");
            errtext[(int)(ERRCANTSENDUHR.HOSTSTIMMENNICHTUEBEREIN)] = MultiLang.ml.ml_string(285, "Kann den Namen nicht auflösen");
            errtext[(int)ERRORMESSAGES.ERROR] = MultiLang.ml.ml_string(8, "Fehler");
            errtext[(int)ERRORMESSAGES.SENDERROR] = MultiLang.ml.ml_string(168, "Es meldet sich keine Uhr");
            errtext[(int)ERRORMESSAGES.CANTSWITCHSTATMOD] = MultiLang.ml.ml_string(169, "Konnte Uhr nicht in LAN-Mode schalten");
            errtext[(int)ERRORMESSAGES.CANTSWITCHDURINGTRANS] = MultiLang.ml.ml_string(171, "Umschalten während Datenübertragung nicht möglich !\r\nBitte warten, bis Übertragung beednet ist.");
            errtext[(int)ERRORMESSAGES.ATTENTION] = MultiLang.ml.ml_string(172, "Achtung");
            errtext[(int)ERRORMESSAGES.PROGRAMMWIRDNEUGESTARTET] = MultiLang.ml.ml_string(281, "Programm wird neu gestartet");
            errtext[(int)ERRORMESSAGES.INFO] = MultiLang.ml.ml_string(284, "Info");
            errtext[(int)ERRORMESSAGES.UEBERTRAGUNGERROR] = MultiLang.ml.ml_string(181, "Übertragungsfehler");
            errtext[(int)ERRORMESSAGES.WRONGUHRINFILE] = MultiLang.ml.ml_string(252, "Die Datei\r\n{0}\r\npasst nicht zum Uhr-Typ");
            errtext[(int)ERRORMESSAGES.LMERROR] = MultiLang.ml.ml_string(280, "Kein LAN-Modul erreicht\nBitte Programm beenden");
            errtext[(int)ERRORMESSAGES.ABBRUCH] = MultiLang.ml.ml_string(61, "Abbruch");
            errtext[24] = MultiLang.ml.ml_string(281, "Programm wird neu gestartet");
            errtext[(int)ERRORMESSAGES.CANTREACH] = MultiLang.ml.ml_string(283, "Kann {0} nicht erreichen");
            errtext[(int)Wait4Answ_Err.TIMEOVERFLOW] = MultiLang.ml.ml_string(213, "Fehler: Zeitüberlauf");
            errtext[(int)Wait4Answ_Err.NOTREADY] = MultiLang.ml.ml_string(214, "Uhr nicht bereit\r\nBitte prüfen");
            errtext[28] = MultiLang.ml.ml_string(213, "Fehler: Zeitüberlauf");
            errtext[(int)Wait4Answ_Err.ERRRONEOUSTRANS] = MultiLang.ml.ml_string(215, "Übertragung vom LAN fehlerhaft");
            errtext[(int)Wait4Answ_Err.NOREPLYRECEIVED] = MultiLang.ml.ml_string(217, " Keine Antwort erhalten ");
            errtext[(int)E_PRINTYEAR.WRONLYYEAR] = MultiLang.ml.ml_string(286, "Ungültiges Jahr!");
            errtext[(int)E_TAGESPROG.WRONGVALUE] = MultiLang.ml.ml_string(225, "Ungültiger Wert");
            errtext[33] = MultiLang.ml.ml_string(288, "Ungültige IP-Adresse");
        }

         /// <summary>
         /// Runs on LanguageChanged and refills all slots, so callers that fetch through GetErrtext
         /// each time get texts in the new language.
         /// </summary>
         protected virtual void ml_UpdateControls()
        {
            InitErrTexte();

        }



    }
}
