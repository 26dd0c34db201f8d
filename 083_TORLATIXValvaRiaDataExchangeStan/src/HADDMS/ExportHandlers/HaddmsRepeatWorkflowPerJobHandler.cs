/*
 * Runs the rest of the export once per undeleted TVI job. HandleRequest loads those jobs and
 * rejects the export if two share a job number, ignoring case. For each job it points the shared
 * GIS export config at that job and calls the base HandleRequest; HandleRequestInternal does
 * nothing. Afterwards it removes the DB working folder under the export path and only logs a
 * warning if that fails.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Newtonsoft.Json;
using System.Linq;
using System.Runtime.Serialization.Json;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class HaddmsRepeatWorkflowPerJobHandler : DataExchangeHandler
    {
        #region Constructor

        public HaddmsRepeatWorkflowPerJobHandler(DataExchangeHandler successor, IExportDatabaseProvider databaseProvider)
            : base(successor)
        {
            _databaseProvider = databaseProvider;
        }

        #endregion

        #region PublicMethods

        public override void HandleRequest(DataExchangeContext context)
        {
            var initialTrainingJobs = new List<JOB>();
            // The database is disposed as soon as the jobs are read; the list is used after the
            // block.
            using (UserDatabase localDatabase = _databaseProvider.CreateUserDatabase(context.GetConfig<DataExchangeExportConfig>().DatabaseConnection))
            {
                initialTrainingJobs = localDatabase.Entity.JOB
                    .Where(job => job.JOB_Type == "TVI" && job.JOB_Deleted == null).ToList();
            }

            // Numbers are compared in lower case, so "AB1" and "ab1" count as two jobs but one
            // distinct value and cause the throw; two null numbers also collapse into one value.
            if (initialTrainingJobs.Count > initialTrainingJobs.Select(x => x.JOB_Number?.ToLower()).Distinct().Count())
            {
                throw new Exception(Translation.Msg(CLASS_NAME, "DuplicateJob_Number","Client's scheme reference should be unique for exported jobs"));
            }

            
            DataExchangeGisExportConfig exportConfig = context.GetConfig<DataExchangeGisExportConfig>();
            foreach (var job in initialTrainingJobs)
            {
                // The same config object is changed on every pass, so each base call sees only the
                // current job's number and id.
                exportConfig.JobNumber = job.JOB_Number;
                exportConfig.JobId = job.JOB_PK;
                
                base.HandleRequest(context);
            }

            string exportDatabasePath = Path.Combine(context.GetConfig<DataExchangeExportConfig>().ExportFileName, "DB");
            try
            {
                Directory.Delete(exportDatabasePath, true);
            }
            catch
            {
                _context.LogWarning(Translation.Txt(CLASS_NAME, "WrkDbDeleteFailed", "Export database working copy was not deleted"));
            }
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
        }

        #endregion

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ExportHandlers.HaddmsRepeatWorkflowPerJobHandler";

        private IExportDatabaseProvider _databaseProvider;
    }
}
