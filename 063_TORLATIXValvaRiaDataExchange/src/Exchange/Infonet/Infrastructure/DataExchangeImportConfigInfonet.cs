/*
 * Infonet import configuration that carries the list of files the user supplied. The parsing
 * handler reads its first two entries.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure
{
    public sealed class DataExchangeImportConfigInfonet : DataExchangeImportConfig
    {
        /// <summary>
        /// Null after the parameterless constructor. The other constructor takes it from
        /// fileName.OriginalImportFileList.
        /// </summary>
        public List<string> ProvidedFiles { get; set; }
        public DataExchangeImportConfigInfonet()
        {

        }
        public DataExchangeImportConfigInfonet(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, System.Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles) :
            base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
        {
            ProvidedFiles = fileName.OriginalImportFileList;
        }
    }
}
