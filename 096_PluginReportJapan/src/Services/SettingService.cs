/*
 * Reads and writes ReportJapanSettings as XML in one file whose path is set when the service is
 * constructed. Each call creates a new XmlSerializer and opens the file again, so nothing is kept
 * between calls. GetSettings throws when the file is missing or malformed. SaveSettings replaces
 * the whole file, creating it if needed.
 */
using System.IO;
using PluginReportJapan.Models;

namespace PluginReportJapan.Services
{
    public class SettingService
    {
        private readonly string m_settingFile;

        public SettingService(string settingFile)
        { 
            m_settingFile= settingFile;
        }

        public ReportJapanSettings GetSettings()
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReportJapanSettings));

            using (StreamReader reader = new StreamReader(m_settingFile))
            {
                return (ReportJapanSettings)serializer.Deserialize(reader);
            }   
        }
        public void SaveSettings(ReportJapanSettings settings)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReportJapanSettings));

            using (StreamWriter writer = new StreamWriter(m_settingFile))
            {
                serializer.Serialize(writer, settings);
            }   
        }
    }
}
