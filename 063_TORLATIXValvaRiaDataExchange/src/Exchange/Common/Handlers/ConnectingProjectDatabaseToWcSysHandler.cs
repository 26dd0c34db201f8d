/*
 * Registers the import's user and metadata databases with the application's system database, then
 * writes a project-import record into the user database's history table. HandleRequestInternal
 * stores the context in m_context, and Connect and WriteToHistory read the import config through
 * that field, so they only work after it is set. Both connection-info builders fill a
 * ConnectionInfo from one group of DatabaseConnection properties and decrypt the stored password
 * with the handler's CryptoCoder. When no system database is present, registration is skipped
 * silently, but the history entry is still written.
 */
using System;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    internal class ConnectingProjectDatabaseToWcSysHandler : DataExchangeHandler
    {
        /// <summary>
        /// Scope key passed to Translation.Txt so the status text is looked up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.ConnectingProjectDatabaseToWcSysHandler";

        /// <summary>
        /// Holds the context of the current request; it is null until HandleRequestInternal runs.
        /// </summary>
        private DataExchangeContext m_context;
        /// <summary>
        /// Created once per handler and used to decrypt the stored user and metadata passwords.
        /// </summary>
        private readonly CryptoCoder m_cryptoLib;

        #region ImportStatus
        ///// <summary>
        ///// Read status - text
        ///// </summary>
        protected override string StatusText
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "ConnectingProjectDatabaseToWcSysHandler_StatusText", "Attaching project to list");
            }
        }
        #endregion

        public ConnectingProjectDatabaseToWcSysHandler(DataExchangeHandler successor) : base(successor)
        {
            m_cryptoLib = new CryptoCoder();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Must be assigned before ConnectProjectToWcSys, because Connect and WriteToHistory
            // read the config only through this field.
            m_context = context;
            ConnectProjectToWcSys();
        }
        /// <summary>
        /// Binds a project database to the wcSys console
        /// </summary>
        private void ConnectProjectToWcSys()
        {
            // Bind project to wcSys SystemDatabse
            Connect();

            // Write to history
            WriteToHistory();
        }
        /// <summary>
        /// Connect the project database to wcSys
        /// </summary>
        private void Connect()
        {

            ConnectionInfo userInfo = new ConnectionInfo();
            // The helper fills and returns the same instance, so the reassignment keeps the object
            // created above.
            userInfo = SetUserDataConnectorInfo(userInfo, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);

            // The null-conditional call means a missing SystemDatabase skips registration without
            // an error; "Importing" is passed with the connection.
            TORLATIXCommon.Application.Environment.SystemDatabase?.RegisterUserDb(userInfo, "Importing");

            //Meta database
            ConnectionInfo metadataInfo = new ConnectionInfo();
            // Built from the Wcmeta* properties, so the user and metadata databases may sit on
            // different servers or use different credentials.
            metadataInfo = SetMetaDataConnectorInfo(metadataInfo, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);

            TORLATIXCommon.Application.Environment.SystemDatabase?.RegisterMetaDb(metadataInfo, "Importing");
        }


        /// <summary>
        /// Write an entry to table PROJHIST
        /// - Concerning: Project import
        /// - Memo: <see cref="DataExchangeImportConfig.ImportSuccessMessage"/>
        /// </summary>
        private void WriteToHistory()
        {
            // Connect userdb

            ConnectionInfo userInfo = new ConnectionInfo();
            // Connection info is rebuilt here rather than reused from Connect, so the password is
            // decrypted a second time.
            userInfo = SetUserDataConnectorInfo(userInfo, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);


            // The inner connector is built from the user connection info and is disposed
            // here, like the using blocks in CreateProjectVXFileHandler.
            using (DataConnector userConnector = new DataConnector(userInfo))
            using (DataConnector wcUserConnector = new DataConnector(userConnector, "WCUSER", true))
            using (UserDatabase wcUser = new UserDatabase(wcUserConnector, false))
            {
                // Create new history entry
                ProjectHistory history = wcUser.NewProjectHistory("Project import", "MEM", "CLO", DateTime.Today);

                // If the new entry is not valid, nothing is written and no error is raised.
                if (history.IsValid())
                {
                    // Links the history row to the project id that the context holds for this
                    // import.
                    Guid projectId = m_context.ImportedProjectId;

                    history.Data.H_PersonEntering = TORLATIX.Core.Core.Application.UserName;
                    history.Data.H_Project_FK = projectId;
                    history.Data.H_Concerning = "Project import";
                    history.Data.H_Memo = m_context.GetConfig<DataExchangeImportConfig>().ImportSuccessMessage;

                    // Found selects between updating an existing row and inserting a new one.
                    if (history.Found)
                    {
                        wcUser.Update(history);
                    }
                    else
                    {
                        wcUser.Insert(history);
                    }

                    // If the write did not report Executed, the transaction on wcUser is rolled
                    // back.
                    if (!wcUser.CurrentState.Executed)
                    {
                        wcUser.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the Wcuser* settings one to one; only the password is transformed, by decrypting
        /// it.
        /// </summary>
        private ConnectionInfo SetUserDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcuserDbType;
            info.DataSource = dbProperties.WcuserServer;
            info.DatabaseName = dbProperties.WcuserDatabase;
            info.Authentication = dbProperties.WcuserAutentication;
            info.UserName = dbProperties.WcuserUsername;
            info.Options = dbProperties.WcuserOptions;
            info.Password = this.m_cryptoLib.DecryptString(dbProperties.WcuserPassword);

            return info;
        }

        /// <summary>
        /// Sets the metadata connector.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="dbProperties">The database properties.</param>
        /// <returns></returns>
        public ConnectionInfo SetMetaDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcmetaDbType;
            info.DataSource = dbProperties.WcmetaServer;
            info.DatabaseName = dbProperties.WcmetaDatabase;
            info.Authentication = dbProperties.WcmetaAutentication;
            info.UserName = dbProperties.WcmetaUsername;
            info.Options = dbProperties.WcmetaOptions;
            info.Password = this.m_cryptoLib.DecryptString(dbProperties.WcmetaPassword);
            return info;
        }
    }
}
