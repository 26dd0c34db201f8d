namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.DataExchange.Base.BLL;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Database;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using TORLATIX.ValvaRia.DataExchange.BLL;
    using System;
    using System.IO;

    /// <summary>
    /// Represents a data exchange handler responsible for merging project data during the data exchange process.
    /// </summary>
    /// <remarks>
    /// This handler validates and processes project merge requests as part of the data exchange workflow.
    /// </remarks>
    internal class MergingProjectHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.MergingProjectHandler";
        private DataExchangeContext m_context;

        /// <summary>
        /// Gets the descriptive text that reflects the process of merging imports.
        /// </summary>
        protected override string StatusText
        {
            get
            {
                return TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.MergingProjectHandler.CLASS_NAME.Txt("MergingProjectHandler_StatusText", "Merging import");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MergingProjectHandler"/> class with the specified successor handler.
        /// </summary>
        /// <param name="successor">The successor <see cref="DataExchangeHandler"/> to be invoked after this handler completes its processing.</param>
        public MergingProjectHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Handles the data exchange request by merging projects as specified in the provided context.
        /// </summary>
        /// <param name="context">The data exchange context containing the information required for merging operations.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            MergeProjects();
        }

        private void MergeProjects()
        {
            try
            {
                // The target project directory comes from the import config's MergeProjectId; the
                // merger below writes into its connection.
                ProjectDir pdir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(m_context.GetConfig<DataExchangeImportConfig>().MergeProjectId);
                // Only when the merge target is the project currently open does its directory
                // entry take the live sync data source.
                if (WCProject.CurrentProject != null && WCProject.CurrentProject.ThisProject.PRJ_PK == pdir.Data.PDIR_PK)
                {
                    if (WCProject.CurrentProject.UserDatabase.NasSync.IsActive)
                    {
                        // The path is swapped in memory so the connection built below points at
                        // the sync source rather than the stored path.
                        pdir.Data.PDIR_ServerOrPath = WCProject.CurrentProject.UserDatabase.NasSync.SyncConnectionInfo.DataSource;
                        // Marking the entry Unchanged keeps the swapped path from being saved back
                        // to the system database on its next commit.
                        TORLATIXCommon.Application.Environment.SystemDatabase.Entity.ObjectStateManager.ChangeObjectState(pdir.Data, System.Data.Entity.EntityState.Unchanged);
                    }
                }
                // The callback receives the target connection before the merge starts.
                m_context.UpdateProjectCallback?.Invoke(pdir.GetConnection());
                DataExchangeImportConfig exchangeConfig = m_context.GetConfig<DataExchangeImportConfig>();
                ImportMergerWrapper merger = new ImportMergerWrapper(m_context.GetExternalAppFunc<TORLATIX.ValvaRia.DataExchange.Base.BLL.ImportMergerParameters, Action<string, string>, string>(), exchangeConfig.DatabaseConnection.GetUserConnectorInfo(), pdir.GetConnection());
                merger.MergeProjects(m_context.ProgressInfo.Increment, m_context.LogMessage);
            }
            catch (Exception e)
            {
                // The error is logged for the user, then rethrown so the chain still sees the
                // failure.
                m_context.LogError(string.Format("Cannot merge: {0}", e.Message));
                throw;
            }
            finally
            {
                // Cleanup runs on success and failure alike: the temporary import database and its
                // folder are removed either way.
                DataExchangeImportConfig exchengeConfig = m_context.GetConfig<DataExchangeImportConfig>();
                CreateDatabase cd = new CreateDatabase();
                cd.DeleteDatabase(exchengeConfig.DatabaseConnection);
                string path = Path.Combine(exchengeConfig.ProjectRootCatalog, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection.WcuserKey);
                if (Directory.Exists(path))
                {
                    // Collecting and waiting for finalizers lets pending finalizers release file
                    // handles on the import folder first, so the recursive delete is less likely
                    // to fail with the files still in use.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Directory.Delete(path, true);
                }
            }
        }
    }
}
