/*
 * Releases the export database held by the context: its UserDatabase is cleared and the database
 * object is disposed. Nothing happens when the context holds no such database.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class CleaningResourcesHandler : DataExchangeHandler
    {
        private DataExchangeContext m_context;

        public CleaningResourcesHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            CleanResources();
        }

        private void CleanResources()
        {
            var db = m_context.GetDatabaseContext<ExportDatabase>();
            if (db != null)
            {
                // Clear runs first, while the database object has not yet been disposed.
                db.UserDatabase.Clear();
                db.Dispose();
            }
        }
    }
}
