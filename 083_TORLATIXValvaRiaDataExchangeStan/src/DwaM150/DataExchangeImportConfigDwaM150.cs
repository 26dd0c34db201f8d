/*
 * Holds import settings for the DwaM150 standard. The full constructor hands every argument to the
 * base import config, then copies the original import file list and the standard name out of its
 * FileName and ConfigInfo arguments.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    public class DataExchangeImportConfigDwaM150 : DataExchangeImportConfig
    {
        public List<string> InputFiles { get; set; }

        /// <summary>
        /// The parameterless constructor leaves InputFiles and StandardName null until they are set
        /// through their properties.
        /// </summary>
        public DataExchangeImportConfigDwaM150() : base()
        {

        }

        public string StandardName { get; set; }

        public DataExchangeImportConfigDwaM150(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles) :
            base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
        {
            // The assignment shares the same list instance as fileName.OriginalImportFileList, so
            // a change through either reference shows in both.
            InputFiles = fileName.OriginalImportFileList;
            StandardName = configInfo.StandardName;
        }
    }
}
