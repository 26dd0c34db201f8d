/*
 * Exposes one process-wide configuration object through static forwarding methods. The GetLog and
 * SetLog helpers are bound to a fixed Logging section, and the general methods take any section
 * name. The static constructor creates the clsConfiguration, keyed by clsCore.RunningAppName, the
 * first time the class is used, and every method reads or writes that same instance. Because the
 * object is created in the static constructor, a failure there surfaces as a
 * TypeInitializationException on each later access to the class.
 */
namespace TORLATIX.Core
{
    public static class clsAppConfig
    {
        static clsAppConfig()
        {
            // Assigned before OpenAppConfig runs, so the section name is set before the shared
            // instance is created.
            SecGeneral = "General";
            OpenAppConfig();
        }

        /// <summary>
        /// The section that every GetLog and SetLog helper uses. Callers of those helpers pass only
        /// the key.
        /// </summary>
        private const string SecLog = "Logging";

        /// <summary>
        /// Shared by all methods and assigned only in OpenAppConfig.
        /// </summary>
        private static clsConfiguration m_AppConfig;

        public static readonly string SecGeneral;

        public static bool GetLogBool(string key, bool defValue)
        {
            return m_AppConfig.GetBool(SecLog, key, defValue);
        }

        public static int GetLogInt(string key, int defValue)
        {
            return m_AppConfig.GetInt(SecLog, key, defValue);
        }

        public static string GetLogString(string key, string defValue)
        {
            return m_AppConfig.GetString(SecLog, key, defValue);
        }

        public static bool SetLog(string key, object value)
        {
            return m_AppConfig.Set(SecLog, key, value);
        }

        public static bool GetBool(string section, string key, bool defValue)
        {
            return m_AppConfig.GetBool(section, key, defValue);
        }

        public static int GetInt(string section, string key, int defValue)
        {
            return m_AppConfig.GetInt(section, key, defValue);
        }

        public static double GetDouble(string section, string key, double defValue)
        {
            return m_AppConfig.GetDouble(section, key, defValue);
        }

        public static string GetString(string section, string key, string defValue)
        {
            return m_AppConfig.GetString(section, key, defValue);
        }

        public static object GetObject(string section, string key, object defValue)
        {
            return m_AppConfig.Get(section, key, defValue);
        }

        public static bool Set(string section, string key, object value)
        {
            return m_AppConfig.Set(section, key, value);
        }

        public static string[] GetSectionNames()
        {
            return m_AppConfig.GetSectionNames(true);
        }

        public static void DeleteSection(string section)
        {
            m_AppConfig.DeleteSection(section);
        }

        public static void DeleteKey(string section, string key)
        {
            m_AppConfig.DeleteKey(section, key, true);
        }

        public static string[] GetKeyNames(string section)
        {
            return m_AppConfig.GetKeyNames(section, true);
        }

        public static string[,] GetKeysAndValues(string section)
        {
            return m_AppConfig.GetKeysAndValues(section);
        }

        public static bool IsMissing(string section, string key)
        {
            return m_AppConfig.IsMissing(section, key);
        }

        /// <summary>
        /// Runs once, from the static constructor. Calling it again would replace the shared
        /// instance for every caller.
        /// </summary>
        private static void OpenAppConfig()
        {
            m_AppConfig = new clsConfiguration(clsCore.RunningAppName);
        }
    }
}
