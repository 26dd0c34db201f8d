/*
 * Creates a new user database from the import config's connection properties. The creation mode
 * comes from the optional copy-project config, and a SqlCe data-source folder is made first. For
 * Oracle, the DatabaseConnection properties are then rewritten so they name the new schema as user
 * and carry its encrypted password. CryptoCoder decrypts the stored password when the connection
 * info is built and encrypts the new Oracle password afterwards.
 */
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using ConnectionInfo = TORLATIX.Data.ConnectionInfo;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UserDatabaseCreatingHandler : DataExchangeHandler
    {
        #region Script constants

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UserDatabaseCreatingHandler";

        #endregion

        #region Private fields

        /// <summary>
        /// Shared by SetUserDataConnectorInfo, which decrypts, and the Oracle branch of
        /// CreateUserDatabase, which encrypts, each with a null second argument.
        /// </summary>
        private readonly CryptoCoder m_cryptoLib;

        /// <summary>
        /// Set by HandleRequestInternal before CreateUserDatabase reads the configs through it.
        /// </summary>
        private DataExchangeContext m_context;

        #endregion

        #region Protected properties
        protected override string StatusText
        {
            get { return Core.Translation.Txt(CLASS_NAME, "UserDatabaseCreatingHandler_StatusText", "Creating user database"); }
        }
        #endregion

        #region Public constructors

        public UserDatabaseCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            m_cryptoLib = new CryptoCoder();
        }
        #endregion

        #region Protected methods
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;

            CreateUserDatabase();            
        }

        #endregion

        #region Private methods

        private void CreateUserDatabase()
        {
            var config = m_context.GetConfig<DataExchangeImportConfig>();
            // The Oracle branch below writes back into this DatabaseConnection object, not into
            // the local connection info.
            var dbProperties = m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection;
            
            var userDataConnectorInfo = new ConnectionInfo();
            userDataConnectorInfo = SetUserDataConnectorInfo(userDataConnectorInfo, dbProperties);
            // Copied even when empty; no check is made here, unlike the password fallback after
            // creation.
            userDataConnectorInfo.OraPassword = config.OracleNewProjectPassword;

             // Default mode creates a full user database (schema 4 and initial data 16, as a new
             // project gets); copy-project config can switch this to creating only the database
             // file (0x1000, as the export and the SQLite conversion create the database they copy into).
             var createUserDbMode = 4 | 16;

            // The null-conditional keeps the default mode when there is no copy-project config,
            // and only an explicit true selects 0x1000.
            if (m_context.GetConfig<DataExchangeCopyProjectConfig>()?.CreateDatabaseFileOnly == true)
            {
                createUserDbMode = 0x1000;
            }

            // For SqlCe the DataSource is treated as a folder and created if missing before the
            // database is created in it.
            if (userDataConnectorInfo.DatabaseType == TORLATIX.Data.DatabaseType.SqlCe)
            {
                if (!Directory.Exists(userDataConnectorInfo.DataSource))
                {
                    Directory.CreateDirectory(userDataConnectorInfo.DataSource);
                }
            }

            UserDatabase.Create(createUserDbMode, userDataConnectorInfo, dbProperties.WcuserPath);

            // After an Oracle create, the user name becomes the database name. The password falls
            // back to the lowercased database name when no new-project password is set: for
            // database "PRJ01" and a blank password, the user is "PRJ01" and the password is
            // "prj01", which is stored encrypted in WcuserPassword.
            if (userDataConnectorInfo.DatabaseType == TORLATIX.Data.DatabaseType.Oracle)
            {
                userDataConnectorInfo.UserName = dbProperties.WcuserUsername = dbProperties.WcuserDatabase;
                userDataConnectorInfo.Password = string.IsNullOrWhiteSpace(config.OracleNewProjectPassword) ? dbProperties.WcuserDatabase.ToLowerInvariant() : config.OracleNewProjectPassword;
                dbProperties.WcuserPassword = m_cryptoLib.EncryptString(userDataConnectorInfo.Password, null);
            }
        }

        /// <summary>
        /// Copies each Wcuser connection property into the given info, decrypting the stored
        /// password, and returns that same instance.
        /// </summary>
        private ConnectionInfo SetUserDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcuserDbType;
            info.DataSource = dbProperties.WcuserServer;
            info.DatabaseName = dbProperties.WcuserDatabase;
            info.Authentication = dbProperties.WcuserAutentication;
            info.UserName = dbProperties.WcuserUsername;
            info.Options = dbProperties.WcuserOptions;
            info.Password = m_cryptoLib.DecryptString(dbProperties.WcuserPassword, null);
            return info;
        }
        #endregion
    }
}
