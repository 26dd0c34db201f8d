/*
 * Holds the settings for one DORVOLIO exchange: project name and root catalog, standard type,
 * import schema file, database connection, an authentication flag and an optional merge project
 * id.
 */
using System;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    public class DORVOLIOConfig
    {
        public bool Authenticated { get; set; }
        public string ProjectName { get; set; }
        public string ProjectRootCatalog { get; set; }
        public string StandardType { get; set; }
        public string ImportSchemaFile { get; set; }
        public DbConnectionProperties DatabaseConnection { get; set; }
        public Guid? MergeProjectId { get; set; }
    }
}
