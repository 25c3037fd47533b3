namespace CPS_NoneDisplay.Properties
{
    /// <summary>
    /// 程序设置: kept in the program's .config file (applicationSettings).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 界面语言: "English" or "Chinese".
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("English")]
        public string Language
        {
            get { return (string)this["Language"]; }
        }
    }
}
