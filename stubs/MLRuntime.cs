// Ersatz für die Laufzeit-Bibliothek MLRuntime des Mehrsprachen-Werkzeugs:
// meldet allen angemeldeten Controls einen Sprachwechsel.
namespace MLRuntime
{
    public class MLRuntime
    {
        public delegate void LanguageChangedDelegate();

        public static event LanguageChangedDelegate LanguageChanged;

        public static void BroadcastLanguageChanged()
        {
            LanguageChangedDelegate handler = LanguageChanged;
            if (handler != null)
                handler();
        }
    }
}
