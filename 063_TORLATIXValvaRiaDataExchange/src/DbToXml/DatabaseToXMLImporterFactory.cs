/*
 * Maps an import type to its importer; only CityWorks is handled, and any other value throws
 * NotImplementedException.
 */
using System;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public static class DatabaseToXMLImporterFactory
    {
        public static IDatabaseToXMLImporter GetDatabaseImporter(ImportFromDatabaseToXMLType importType, ErrorLogger logger)
        {
            switch (importType)
            {
                case ImportFromDatabaseToXMLType.CityWorks:
                    // The logger is handed on for the importer's geodatabase loader.
                    return new CityWorksDatabaseImporter(logger);
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
