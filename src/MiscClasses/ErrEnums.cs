namespace LAN_Modul
{
    // Die Werte sind die Indizes der Fehlertexte in ErrTexte.

    public enum ObeliskError
    {
        OK = 0,
        NOTREADY = 1,
        INVALIDCOMMAND = 2,
        ADDRESS = 3,
        WRONGPROGS = 4,
        EPROM = 5,
        WRONGPARAMETERS = 6,
        TIMEOUT = 7,
        GENERAL = 8,
        UNKNOWN = 9
    }

    public enum ERRCANTSENDUHR
    {
        MESSAGEHANDLER = 10,
        ERRORHANDLER = 11,
        HOSTSTIMMENNICHTUEBEREIN = 12
    }

    public enum ERRORMESSAGES
    {
        ERROR = 13,
        SENDERROR = 14,
        CANTSWITCHSTATMOD = 15,
        CANTSWITCHDURINGTRANS = 16,
        ATTENTION = 17,
        PROGRAMMWIRDNEUGESTARTET = 18,
        INFO = 19,
        UEBERTRAGUNGERROR = 20,
        WRONGUHRINFILE = 21,
        LMERROR = 22,
        ABBRUCH = 23,
        CANTREACH = 25
    }

    // OK, ERROR und CONTROLDATA sind negativ, damit sie sich von jeder Adresse 0...0xFFFF unterscheiden
    public enum Wait4Answ_Err
    {
        OK = -1,
        ERROR = -2,
        CONTROLDATA = -3,
        TIMEOVERFLOW = 26,
        NOTREADY = 27,
        ERRRONEOUSTRANS = 29,
        NOREPLYRECEIVED = 30
    }

    public enum E_PRINTYEAR
    {
        WRONLYYEAR = 31
    }

    public enum E_TAGESPROG
    {
        WRONGVALUE = 32
    }

    // Zustand beim Empfangen der Daten von der Uhr
    public enum Rx_allread
    {
        START = 0,
        READOK = 1,
        ABBRUCH = 2
    }
}
