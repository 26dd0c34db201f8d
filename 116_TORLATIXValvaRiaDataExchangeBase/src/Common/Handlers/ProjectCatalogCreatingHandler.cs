/*
 * Creates the project folder structure at the import config's project path when that folder does
 * not exist yet. Nothing happens when the copy-project config requests only the database file. A
 * failure during creation is logged and rethrown, so the handler chain stops.
 */
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class ProjectCatalogCreatingHandler : DataExchangeHandler
    {
        #region Variables declaration

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.ProjectCatalogCreatingHandler";

        private DataExchangeCopyProjectConfig m_config;
        private DataExchangeContext m_context;

        protected override string StatusText => Translation.Txt(CLASS_NAME, "ProjectCatalogCreatingHandler_StatusText", "Creating catalog structure");

        #endregion

        #region Constructors

        public ProjectCatalogCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion

        #region DataExchangeHandler implementation
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeCopyProjectConfig>();
            // A missing copy-project config counts as false, so the structure is still created in
            // that case.
            if (m_config?.CreateDatabaseFileOnly ?? false)
                return;
            m_context = context;
            CreateProjectProject();
        }

        #endregion

        #region Private methods

        private void CreateProjectProject()
        {
            var config = m_context.GetConfig<DataExchangeImportConfig>();
            string destinationFolder = config.ProjectPath;
            // An existing folder is left as it is, and its contents are not checked or completed.
            if (!Directory.Exists(destinationFolder))
            {
                try
                {
                    var structure = new V9FileStructure(destinationFolder);
                    structure.Create();
                }
                catch (Exception ex)
                {
                    m_context.LogError($"Cannot create project: {ex.Message}");
                    // A bare throw rethrows the original exception with its stack trace after the
                    // error has been logged.
                    throw;
                }
            }
        }

        #endregion
    }
}
