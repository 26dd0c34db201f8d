/*
 * Creates a user-database object over a connection built from the import config's database
 * connection settings, and has it update its virtual fields. As a link in a handler chain, it
 * stores the context passed to HandleRequestInternal and then does the work straight away.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using ConnectionInfo = TORLATIX.Data.ConnectionInfo;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UpdatingVirtualFieldsHandler : DataExchangeHandler
    {
        #region Script constants

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UpdatingVirtualFieldsHandler";

        #endregion

        #region Private fields

        /// <summary>
        /// Assigned on each HandleRequestInternal call before UpdateVirtualFields runs, which reads
        /// the import config through it.
        /// </summary>
        private DataExchangeContext m_context;

        #endregion

        #region Protected properties
        protected override string StatusText
        {
            get { return Core.Translation.Txt(CLASS_NAME, "UpdatingVirtualFieldsHandler_StatusText", "Updating virtual fields"); }
        }
        #endregion

        #region Public constructors

        public UpdatingVirtualFieldsHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }
        #endregion

        #region Protected methods
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;

            UpdateVirtualFields();            
        }

        #endregion

        #region Private methods

        private void UpdateVirtualFields()
        {
            var createDB = new CreateDatabase();
            ConnectionInfo exportProjectConnectionInfo = new ConnectionInfo();
            // CreateDatabase.SetUserDataConnectorInfo fills the connection info from the import
            // config's DatabaseConnection, and its return value replaces the empty instance made
            // just above.
            exportProjectConnectionInfo = createDB.SetUserDataConnectorInfo(exportProjectConnectionInfo,  m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);

            // The user database sits on a second connector built from the first with the literal
            // "WCUSER". The nested using blocks dispose the database before the outer connector.
            using (var dataConnector = new TORLATIX.Data.DataConnector(exportProjectConnectionInfo))
            using (var userDB = new ValvaRia.Database.UserDatabase(new TORLATIX.Data.DataConnector(dataConnector, "WCUSER", true), false))
            {
                userDB.UpdateVirtualFields(false);
            }
          
        }
     

        #endregion
    }
}
