namespace TORLATIX.Core
{
    /// <summary>The program's configuration file (app.config).</summary>
    public static class AppSettings
    {
        /// <summary>The configuration section of that name (e.g. "oracle.dataaccess.client"), or null when the file has none.</summary>
        public static object GetCustomSettings(string sectionName)
        {
            return System.Configuration.ConfigurationManager.GetSection(sectionName);
        }
    }
}
