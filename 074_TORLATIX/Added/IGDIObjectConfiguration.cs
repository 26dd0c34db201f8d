namespace ValvaRia.VideoOverlay
{
    /// <summary>
    /// The settings store the overlay objects read and write their configuration through
    /// (074 ClsConfigurationAdapter hands it to the application's clsConfiguration).
    /// </summary>
    public interface IGDIObjectConfiguration
    {
        int GetInt(string section, string key, int defaultValue);
        float GetFloat(string section, string key, float defaultValue);
        bool GetBool(string section, string key, bool defaultValue);
        string GetString(string section, string key, string defaultValue);
        string[] GetSectionNames(bool sorted);
        void Set(string section, string key, int value);
        void Set(string section, string key, float value);
        void Set(string section, string key, bool value);
        void Set(string section, string key, string value);
    }
}
