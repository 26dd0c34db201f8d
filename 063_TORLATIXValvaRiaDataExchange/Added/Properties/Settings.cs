namespace TORLATIX.ValvaRia.DataExchange.Properties
{
    /// <summary>
    /// The settings of the data exchange library (the standalone import reads them): its
    /// configuration file, relative to the data exchange folder, and whether imported files are
    /// validated against their schema.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool Validation
        {
            get { return (bool)this["Validation"]; }
            set { this["Validation"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("config\\ConfigDataExchange.xml")]
        public string DataExchangeConfig
        {
            get { return (string)this["DataExchangeConfig"]; }
        }
    }
}
