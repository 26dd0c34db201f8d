/*
 * Reads and writes the synthesis catalog group configuration as XML, one file per standard name.
 * The service builds two paths from the same relative folder and the standard name: one under the
 * project reports path and one under the shared document reports path. Reading only ever uses the
 * project file, while saving writes the same content to both files.
 * TryCopySharedConfigurationFileIfLocalNotExists fills in the project file from the shared one, so
 * calling it before ReadConfiguration lets a project pick up the shared groups the first time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups
{
    /// <summary>
    /// Catalog group configuration
    /// </summary>
    [Serializable]
    public class CatalogGroupConfiguration
    {
        public List<CatalogGroup> Groups { get; set; }
    }

    /// <summary>
    /// Crud for configuration file
    /// </summary>
    public class CatalogGroupConfigurationService
    {
        public CatalogGroupConfigurationService(string standardName, string projectReportsPath, string publicDocumentReportPath)
        {
            m_standardName = standardName;
            m_projectPath = projectReportsPath;
            m_documentPath = publicDocumentReportPath;
        }

        public CatalogGroupConfiguration ReadConfiguration()
        {
            return ReadFromFile();
        }

        public void SaveConfiguration(CatalogGroupConfiguration configuration)
        {
            // The project copy is written first; if that write throws, the shared copy is not
            // written.
            SaveToFile(configuration, ConfigurationPathProjectCatalog);
            SaveToFile(configuration, ConfigurationPathSharedCatalog);
        }

        /// <summary>
        /// For example, project path P and standard name N give
        /// P\Misc\Report\Synthesis_configuration\N.XML, since the folder constant uses backslash
        /// separators.
        /// </summary>
        private string ConfigurationPathProjectCatalog => Path.Combine(m_projectPath, CONFIGURATION_FOLDER,
                m_standardName + CONFIGURATION_EXTENSION);

        private string ConfigurationPathSharedCatalog => Path.Combine(m_documentPath, CONFIGURATION_FOLDER,
                m_standardName + CONFIGURATION_EXTENSION);

        private void SaveToFile(CatalogGroupConfiguration list, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(path);
            }

            // Creates the whole chain of missing folders, so the first save to a new project or
            // shared location can succeed.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // The object is serialized into memory and loaded into an XmlDocument before saving,
            // so the target file is only touched once serialization has succeeded.
            XmlDocument xmlDoc = new XmlDocument();
            XmlSerializer xmlSerializer = new XmlSerializer(list.GetType());

            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializer.Serialize(xmlStream, list);
                xmlStream.Position = 0;
                xmlDoc.Load(xmlStream);
                xmlDoc.Save(path);
                xmlStream.Close();
            }
        }

        private CatalogGroupConfiguration ReadFromFile()
        {
            // A missing project file is not an error: callers get a configuration with an empty,
            // non-null group list.
            if (!File.Exists(ConfigurationPathProjectCatalog))
            {
                return new CatalogGroupConfiguration { Groups = new List<CatalogGroup>() };
            }

            XmlSerializer deserializer = new XmlSerializer(typeof(CatalogGroupConfiguration));
            using (StreamReader reader = new StreamReader(ConfigurationPathProjectCatalog))
            {
                return (CatalogGroupConfiguration)deserializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Copy on run safe - file can exists or not exists.
        /// </summary>
        /// <remarks>Not an error</remarks>
        public void TryCopySharedConfigurationFileIfLocalNotExists()
        {
            // Nothing to do when the project already has its own file, which is never overwritten,
            // or when there is no shared file to copy.
            if (File.Exists(ConfigurationPathProjectCatalog) || !File.Exists(ConfigurationPathSharedCatalog))
            {
                return;
            }

            string directory = Path.GetDirectoryName(ConfigurationPathProjectCatalog);

            // Permission and IO failures only log a warning, and the caller then reads without a
            // project file and gets an empty configuration; any other exception still propagates.
            try
            {
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                File.Copy(ConfigurationPathSharedCatalog, ConfigurationPathProjectCatalog);
            }
            catch (UnauthorizedAccessException accessException)
            {
                _logger.Warning("Can not copy shared configuration file: " + accessException.Message);
            }
            catch (IOException ioException)
            {
                _logger.Warning("Can not copy shared configuration file: " + ioException.Message);
            }
        }

        private static ILogger _logger = Logger.Get("CatalogGroupConfigurationService", VXComponent.Business);

        #region Fields

        private readonly string m_standardName;
        private readonly string m_projectPath;
        private readonly string m_documentPath;
        private const string CONFIGURATION_FOLDER = @"Misc\Report\Synthesis_configuration";
        private const string CONFIGURATION_EXTENSION = ".XML";
        #endregion
    }
}
