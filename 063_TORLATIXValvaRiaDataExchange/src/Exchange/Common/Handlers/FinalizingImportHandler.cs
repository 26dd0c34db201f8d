/*
 * Ends an import by building a second handler with no successor and running it directly on the
 * same context. MergingProjectHandler runs when the config asks for a merge; otherwise
 * ConnectingProjectDatabaseToWcSysHandler registers the databases and writes history.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    internal class FinalizingImportHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.FinalizingImportHandler";

        private DataExchangeContext m_context;

        #region ImportStatus
        ///// <summary>
        ///// Read status - text
        ///// </summary>
        protected override string StatusText
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "FinalizingImportHandler_StatusText", "Finalizing import");
            }
        }
        #endregion

        public FinalizingImportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Kept in a field so FinalizeImport can read the config.
            m_context = context;
            FinalizeImport();
        }

        private void FinalizeImport()
        {
            DataExchangeImportConfig config = m_context.GetConfig<DataExchangeImportConfig>();

            if ( config.Merge)
            {
                // Passing null as successor means the nested handler has no chain of its own after
                // it.
                MergingProjectHandler mergingProjectHandler = new MergingProjectHandler(null);
                mergingProjectHandler.HandleRequest(m_context);
            }
            else
            {
               var connectingProjectDatabaseToWcSysHandler = new ConnectingProjectDatabaseToWcSysHandler(null);
                connectingProjectDatabaseToWcSysHandler.HandleRequest(m_context);
            }

           
        }


    }
}
