using CPS_NoneDisplay.Properties;

namespace CPS_NoneDisplay.Tools
{
    class LanguageTools
    {
        /// <summary>
        /// The language in use, "English" or "Chinese", as LoadSetting last read it.
        /// </summary>
        public static string Language = "English";

        /// <summary>
        /// Reads the Language setting from the program's .config file.
        /// </summary>
        public static void LoadSetting()
        {
            Language = Settings.Default.Language;
        }
    }
}
