/*
 * Runs a database merge through an injected delegate that launches an external merger program with
 * the source and target database locations. The wrapper builds the parameters, calls the delegate
 * and turns a result starting with MERGER_FAULTED; into an exception.
 */
using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class ImportMergerWrapper
    {
        public readonly Func<DataExchange.Base.BLL.ImportMergerParameters, Action<string, string>, string> ExecuteExternalMerger;
        public readonly ConnectionInfo SourceConInfo;
        public readonly ConnectionInfo TargetConInfo;

        public ImportMergerWrapper(Func<DataExchange.Base.BLL.ImportMergerParameters, Action<string, string>, string> externalMerger, ConnectionInfo sourceConInfo, ConnectionInfo targetConInfo)
        {
            this.ExecuteExternalMerger = externalMerger;
            this.SourceConInfo = sourceConInfo;
            this.TargetConInfo = targetConInfo;
        }

        /// <summary>
        /// A result that is null, empty or OK counts as success, and any other text not starting
        /// with MERGER_FAULTED; also returns without an exception. With no delegate, the method
        /// only reports an ERROR entry through messageLog, if one is given.
        /// </summary>
        public void MergeProjects(Action<int, string> statusCallback, Action<string, string> messageLog)
        {
            if (this.ExecuteExternalMerger != null)
            {
                // The merger executable is expected in a ValvaRiaMerger folder directly below the
                // application root path.
                var mergerPath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaMerger", "Valvaria.Merger.App.exe");

                var mergerParameters = new DataExchange.Base.BLL.ImportMergerParameters(mergerPath, this.GetDatabasePath(this.SourceConInfo), this.GetDatabasePath(this.TargetConInfo), statusCallback);

                var executionResult = this.ExecuteExternalMerger(mergerParameters, messageLog);

                if (!string.IsNullOrEmpty(executionResult) && executionResult != "OK")
                {
                    if (executionResult.StartsWith("MERGER_FAULTED;"))
                    {
                        throw new Exception("Cannot merge. Please check log for more details.");
                    }
                }
            }
            else
            {
                if (messageLog != null)
                {
                    messageLog("ERROR", $"Cannot execute merger - method missing");
                }
            }
        }

        /// <summary>
        /// SQLite databases are addressed by their serialized connection info and SQL Server ones
        /// by their full name. Any other type throws NotImplementedException.
        /// </summary>
        public string GetDatabasePath(ConnectionInfo conInfo)
        {
            switch (conInfo.DatabaseType)
            {
                case DatabaseType.SQLite:
                    return conInfo.AsSerialized;
                case DatabaseType.SqlServer:
                    return conInfo.FullName;
            }
            throw new NotImplementedException("Getting address to this DB type is not implemented");
        }
    }
}
