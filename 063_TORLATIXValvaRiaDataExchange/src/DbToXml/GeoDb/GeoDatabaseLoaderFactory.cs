/*
 * Chooses an IGeoDatabaseLoader by inspecting a geodatabase configuration file. GetConfigType
 * reads the file at the given path, or at the DatabaseConnectionCityWorks_GeoDatabase setting when
 * the path is blank, and classifies it. CreateLoader maps that class to a loader. The two-argument
 * overload skips the file check and always builds a GeoDatabaseLoader for a database path and a
 * table.
 */
using System;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb
{
    public class GeodatabaseLoaderFactory
    {
        private const string FILE_HEADER_IN_FILE_GEODATABASE_CONFIGURATION = "[GIS personal]";
        private ErrorLogger m_logger = null;

        public GeodatabaseLoaderFactory(ErrorLogger logger = null)
        {
            m_logger = logger;
        }
        public IGeoDatabaseLoader CreateLoader(string path = null)
        {
            var config = GetConfigType(path);

            switch (config)
            {
                case ConfigFileType.FileGeodatabaseConfiguration:
                    // The original path, possibly null, is passed on unchanged; the Tatuk loader
                    // resolves a blank path to the same setting used here.
                    return CreateGeoFileLoader(path);
                case ConfigFileType.CrisDataConfiguration:
                    return new GeoDatabaseLoaderTatukGis(path);
                default:
                    throw new Exception("Unknow file type");
            }
        }

        public IGeoDatabaseLoader CreateLoader(string pathToDatabase, string tableName)
        {
            return new GeoDatabaseLoader(pathToDatabase, tableName, m_logger);
        }
        public ConfigFileType GetConfigType(string path = null)
        {
            var geoDatabaseConnectionConfigPath = string.IsNullOrWhiteSpace(path) ? ((TORLATIX.Core.BaseConfig)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration).GetFirstSettingString("DatabaseConnectionCityWorks_GeoDatabase", string.Empty) : path;

            var content = string.Empty;
            try
            {
                // The whole file is read and searched case-insensitively for the [GIS personal]
                // header anywhere in its text. Any file without it, including an empty one, is
                // classed as a Tatuk configuration. A missing or unreadable file throws, and the
                // catch only rethrows.
                using (System.IO.StreamReader objReader = new System.IO.StreamReader(geoDatabaseConnectionConfigPath))
                {
                    content = objReader.ReadToEnd();
                }

                //First test the content to identify the configuration file type

                if (content.ToLowerInvariant().Contains(FILE_HEADER_IN_FILE_GEODATABASE_CONFIGURATION.ToLowerInvariant()))
                    return ConfigFileType.FileGeodatabaseConfiguration;
                else
                    return ConfigFileType.CrisDataConfiguration;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private IGeoDatabaseLoader CreateGeoFileLoader(string configPath = null)
        {
            return new GeoDatabaseLoader(m_logger, configPath);
        }

        public enum ConfigFileType
        {
            FileGeodatabaseConfiguration,
            CrisDataConfiguration
        }
    }
}
