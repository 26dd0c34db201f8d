/*
 * Holds the settings for one data export: the database connection, target file and project path,
 * which item kinds to export, how media files are handled, and a set of switches. The full
 * constructor fills most values from a FileName and a ConfigInfo and turns two media flags into
 * one ExportingMediaFilesType. The protected copy constructor lets a subclass start from an
 * existing config.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeExportConfig
    {
        public DbConnectionProperties DatabaseConnection { get; set; }

        public FileName FileName { get; set; }

        public ConfigInfo ConfigInfo { get; set; }

        public string ExportFileName { get; set; }

        public SewerItemType ExportDataFilter { get; set; }

        public string ProjectPath { get; set; }

        public ExportingMediaFilesType ExportingMediaFilesType { get; set; }

        public string[] MediaFileTypesToExclude { get; set; }

        public bool ExecuteMediaRenaming { get; set; }

        public string RenamingPatternName { get; set; }

        public bool ExportWithoutCoordinates { get; set; }

        public bool ExportWithoutRtLists { get; set; }

        /// <summary>
        /// Starts as true. Neither public constructor changes it, so it stays true unless it is set
        /// afterwards.
        /// </summary>
        public bool ExportWithoutRate { get; set; } = true;

        public bool ValidateProjectData { get; set; }

        public bool SplitCombinedInspections { get; set; }

        public bool RefreshProjectAfterExport { get; set; }

        public bool ExportScanExplorerData { get; set; }

        public bool CreateVideoSupplementFile { get; set; }

        public DataExchangeExportConfig()
        { }

        public DataExchangeExportConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool excludeMediaFiles, bool skipMediaFiles, string[] mediaFileTypesToExclude = null)
        {
            DatabaseConnection = dbConnectionProperties;

            ExportFileName = fileName.ExportFilename;
            ExportDataFilter = configInfo.ExportDataFilter;
            ProjectPath = fileName.ProjectPath;

            ValidateProjectData = false;

            FileName = fileName;
            ConfigInfo = configInfo;

            ExportScanExplorerData = configInfo.ExportScanExData;

            CreateVideoSupplementFile = configInfo.CreateVideoSupplementFile;

            MediaFileTypesToExclude = mediaFileTypesToExclude;

            // Exclusion takes precedence: when both excludeMediaFiles and skipMediaFiles are true,
            // the result is ExcludeMediaFiles. The result is ExportAll only when both are false.
            if (excludeMediaFiles)
            {
                ExportingMediaFilesType = ExportingMediaFilesType.ExcludeMediaFiles;
            }
            else if (skipMediaFiles)
            {
                ExportingMediaFilesType = ExportingMediaFilesType.SkipCopyMediaFiles;
            }
            else
            {
                ExportingMediaFilesType = ExportingMediaFilesType.ExportAll;
            }
        }

        protected DataExchangeExportConfig(DataExchangeExportConfig baseConfig)
        {
            // Copies each public property declared on this base type, but not properties a
            // subclass adds, by plain assignment. So the MediaFileTypesToExclude array is shared
            // with baseConfig, not duplicated.
            foreach (var propInfo in typeof(DataExchangeExportConfig).GetProperties())
            {
                propInfo.SetValue(this, propInfo.GetValue(baseConfig, null), null);
            }
        }
    }
}
