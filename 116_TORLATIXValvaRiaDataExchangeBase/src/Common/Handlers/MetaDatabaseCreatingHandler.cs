/*
 * Creates the meta database for an import from the connection settings in the import config. For
 * Oracle, it then writes the resulting user name and encrypted password back into the config's
 * connection properties. SetMetaDataConnectorInfo fills a ConnectionInfo from the Wcmeta fields
 * and decrypts the stored password. CreateMetaDatabase then overrides the Oracle password before
 * calling MetaDatabase.Create.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class MetaDatabaseCreatingHandler : DataExchangeHandler
    {
        #region Variables declaration

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.MetaDatabaseCreatingHandler";

        private readonly CryptoCoder m_cryptoLib;
        private DataExchangeContext m_context;

        protected override string StatusText => Translation.Txt(CLASS_NAME, "MetaDatabaseCreatingHandler_StatusText", "Creating meta database");

        #endregion

        #region Constructors

        public MetaDatabaseCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_cryptoLib = new CryptoCoder();
        }

        #endregion

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            CreateMetaDatabase();
        }

        #region Private methods

        private void CreateMetaDatabase()
        {
            DataExchangeImportConfig config = m_context.GetConfig<DataExchangeImportConfig>();
            DbConnectionProperties dbProps = config.DatabaseConnection;
            ConnectionInfo connectionInfo = new ConnectionInfo();

            connectionInfo = SetMetaDataConnectorInfo(connectionInfo, dbProps);
            // The new-project Oracle password is set as OraPassword before creation, separately
            // from the decrypted Password.
            connectionInfo.OraPassword = config.OracleNewProjectPassword;

            MetaDatabase.Create(20, connectionInfo, dbProps.WcmetaPath);
            // For Oracle, the user name becomes the database name. The password falls back to that
            // name in lower case when no new-project password is set. For example, database "META"
            // with no new password gives user "META" and password "meta", which is stored
            // encrypted in WcmetaPassword.
            if (connectionInfo.DatabaseType == TORLATIX.Data.DatabaseType.Oracle)
            {
                connectionInfo.UserName = dbProps.WcmetaUsername = dbProps.WcmetaDatabase;
                connectionInfo.Password = string.IsNullOrWhiteSpace(config.OracleNewProjectPassword) ? dbProps.WcmetaDatabase.ToLowerInvariant() : config.OracleNewProjectPassword;
                dbProps.WcmetaPassword = m_cryptoLib.EncryptString(connectionInfo.Password);
            }
        }

        /// <summary>
        /// Mutates the passed info and returns the same object, so the caller's reassignment keeps
        /// the original instance.
        /// </summary>
        public ConnectionInfo SetMetaDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcmetaDbType;
            info.DataSource = dbProperties.WcmetaServer;
            info.DatabaseName = dbProperties.WcmetaDatabase;
            info.Authentication = dbProperties.WcmetaAutentication;
            info.UserName = dbProperties.WcmetaUsername;
            info.Options = dbProperties.WcmetaOptions;
            info.Password = m_cryptoLib.DecryptString(dbProperties.WcmetaPassword);
            return info;
        }

        #endregion
    }
}
