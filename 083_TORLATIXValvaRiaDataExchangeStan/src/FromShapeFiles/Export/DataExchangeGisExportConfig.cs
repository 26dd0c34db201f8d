/*
 * Export settings for a GIS export, built from a base export config: they add the mapping
 * configurations, a mapping directory and a job number and id, and always turn on project refresh
 * after export.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public class DataExchangeGisExportConfig : DataExchangeExportConfig
    {
        public IList<MappingConfiguration> Configuration { get; set; }
        public string MappingDirectory { get; set; }
        public string JobNumber { get; set; }
        public Guid JobId { get; set; }

        public DataExchangeGisExportConfig(DataExchangeExportConfig baseConfig) : base(baseConfig)
        {
            RefreshProjectAfterExport = true;
        }
    }
}
