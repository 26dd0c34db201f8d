/*
 * Loads the application's default settings once, from an XML file embedded in the assembly, when
 * the class is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using NLog;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.Settings
{
    public static class DefaultSettings
    {
        private static readonly ILogger m_log;
        public static ApplicationSettings Settings;

        /// <summary>
        /// If reading or deserializing fails, the exception is logged and Settings stays null, so
        /// readers must handle null.
        /// </summary>
        static DefaultSettings()
        {
            m_log = LogManager.GetCurrentClassLogger();
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // Embedded resource names are built from the default namespace, folder path and
                // file name, so moving or renaming the XML file changes this string.
                var resourceName = "ValvaRia.Draw.Settings.DefaultSettings.xml";
                var serializer = new XmlSerializer(typeof(ApplicationSettings));
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    Settings = (ApplicationSettings)serializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                m_log.Error("Exception while loading default symbol settings.", ex);
            }
        }
    }
}
