/*
 * Import settings for DanDas252 that add the file index to the base import configuration; neither
 * constructor sets FileIndex, so it stays null until DanDas252FileIndexHandler assigns it.
 */
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure
{
    public class DataExchangeImportConfigDanDas252 : DataExchangeImportConfig
    {
        /// <summary>
        /// Indexed view of the import root directory (files / XML roles / media / PDFs). Populated by the upstream handler.
        /// </summary>
        public DanDas252FileIndex FileIndex { get; set; }

        public DataExchangeImportConfigDanDas252()
        {
        }

        /// <summary>
        /// Passes every argument unchanged to the base configuration.
        /// </summary>
        public DataExchangeImportConfigDanDas252(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, System.Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
            : base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
        {
        }
    }
}
