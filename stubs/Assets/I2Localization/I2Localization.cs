// Stands in for I2 Localization (I2.Loc.ScriptLocalization, LocalizationManager, Localize): no language sources
// ship with the stand-in, so a term is its own translation; the current language is kept as set until a
// player reset.
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string Term)
        {
            return Term;
        }
    }

    public static class LocalizationManager
    {
        private static string currentLanguage = "English";

        private static void Reset()
        {
            currentLanguage = "English";
        }

        public static string CurrentLanguage
        {
            get { return currentLanguage; }
            set
            {
                currentLanguage = value;
                AssetsLoop.Keep(Reset);
            }
        }
    }

    public class Localize : MonoBehaviour
    {
        public string mTerm = string.Empty;
    }
}
