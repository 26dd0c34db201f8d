/*
 * Picks the database exporter for an export type. The work-order variant also receives the job
 * list, the sections variant does not, and any other type throws NotImplementedException.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public static class ExportToDatabaseFactory
    {
        /// <summary>
        /// Each call returns a new exporter built from the given settings.
        /// </summary>
        public static IDatabaseExporter GetExporter(ExportToDatabaseType databaseToExport, ConfigInfo config, string pattern, ErrorLogger errorLogger, DataRow[] jobList, DbConnectionProperties dbSettings)
        {
            switch (databaseToExport)
            {
                case ExportToDatabaseType.CityWorksWithWorkOrders:
                    return new DatabaseExportToCityWorksWithWorkOrder(config, pattern, errorLogger, dbSettings, jobList);

                case ExportToDatabaseType.CityWorksSections:
                    return new DatabaseExportToCityWorksNewOrder(config, pattern, errorLogger, dbSettings);

                default:
                    throw new NotImplementedException("Database exporter for this type is not implemented!");
            }
        }
    }
}
