/*
 * Runs a Lucity export from a WPF user control. Load builds a data exchange context named "LUCITY"
 * and gets the export handler for it. It fills an export config with the application's user, meta
 * and system database connections and the first project's path, then runs the handler on a
 * background task. Progress events and logger messages from the handler are passed to the UI
 * thread through the control's Dispatcher and shown in a progress bar and a rich text log, while
 * task continuations report failure or completion and switch the owning LucityForm's buttons.
 * SetDatabaseProperties separately resolves a project's user database connection from a table of
 * existing databases and returns that project's key.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// Interakční logika pro LucityExportControl.xaml
    /// </summary>
    public partial class LucityExportControl : UserControl,IAMEControl
    {
        /// <summary>
        /// Source key passed to Translation.Txt together with a message key; the third argument of
        /// those calls is the default text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityExportControl";
        /// <summary>
        /// Owning form; its button visibility and ImportCompleted flag are changed as the export
        /// starts and ends.
        /// </summary>
        private readonly LucityForm _lucityForm;

        public LucityExportControl(LucityForm lucityForm)
        {
            _lucityForm = lucityForm;
            InitializeComponent();
        }

        /// <summary>
        /// Stepping forward is not supported by this control, so any call throws.
        /// </summary>
        public bool Next(Action success = null)
        {
            throw new NotSupportedException();
        }

        public void Load(DORVOLIOConfig config)
        {
            // Direct cast, so a config that is not a LucityConfig throws InvalidCastException
            // before any work starts.
            var lucityConfig = (LucityConfig)config;

            // Only the fourth flag is true while the export runs; the continuations below set the
            // buttons again when the task ends.
            this._lucityForm.SetVisibilityButtons(false, false, false, true);

            DataExchangeHandlerFactory exchangeHandlerFactory = new DataExchangeHandlerFactory();
            var exchangeContext = new DataExchangeContext("LUCITY");
            if (exchangeContext == null)
            {
                throw new Exception("Exchange context was not intialized!");
            }

            // The handler is looked up by the context's standard name, so it matches the "LUCITY"
            // name given above.
            var exchangeHandler = exchangeHandlerFactory.GetExportHandler(exchangeContext.StandardName);

            // Estimation runs synchronously on the calling thread, before the progress handler and
            // logger below are attached.
            exchangeHandler.EstimateRequest(exchangeContext);
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;
            // Logger messages go to RichTextBoxProgressLogUpdate, which colours each line by its
            // error flag.
            exchangeContext.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);

            DbConnectionProperties dbConnection = new DbConnectionProperties();
            // Connection settings come from the running application's environment, not from the
            // passed config.
            this.PrepareDbConnection(dbConnection);
            // ProjectPath uses First(), so this throws InvalidOperationException if the user
            // database has no PROJECT rows.
            exchangeContext.SetConfig(new LucityExportConfig()
            {
                DatabaseConnection = dbConnection,
                LucityService = lucityConfig.LucityService,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path
            });

            // The task is created unstarted so both continuations are attached before it can
            // finish; it is started only at the end of Load.
            Task exportTask = new Task(() =>
            {
                exchangeHandler.HandleRequest(exchangeContext);
            });

            // Runs only if HandleRequest throws; Task.Exception is an AggregateException, so the
            // message shown is that of its inner exception.
            exportTask.ContinueWith(x =>
            {
                // Continuations run off the UI thread, so the log and form are touched only
                // through Dispatcher.Invoke, which waits until the UI thread has run the delegate.
                this.Dispatcher.Invoke(() =>
                {
                    this.RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityExportFailed", "Export failed"));
                    this.RichTextBoxProgressLog.AppendText("\r\n");
                    this.RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                    this._lucityForm.SetVisibilityButtons(false, false, false, true);
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            // Runs only on success: sets the form's ImportCompleted flag and shows the third
            // button in place of the fourth.
            exportTask.ContinueWith(x =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    this.RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityExportCompleted", "Export completed"));
                    this.RichTextBoxProgressLog.AppendText("\r\n");
                    this._lucityForm.ImportCompleted = true;
                    this._lucityForm.SetVisibilityButtons(false, false, true, false);

                });
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            exportTask.Start();
        }

        /// <summary>
        /// Handler for the context's ProgressUpdated event, which can fire on the background task's
        /// thread, so the bar is set through the Dispatcher; CurrentStep and StepsCount map
        /// directly to Value and Maximum.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            this.Dispatcher.Invoke((() =>
            {
                ProgressBarExport.Value = obj.CurrentStep;
                ProgressBarExport.Maximum = obj.StepsCount;
            }));
        }
        /// <summary>
        /// Logger callback; null or empty text is dropped without touching the UI.
        /// </summary>
        private void RichTextBoxProgressLogUpdate(String text, Boolean error)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            this.Dispatcher.Invoke((() =>
            {
                // A range with both ends at ContentEnd is empty; setting its Text inserts the line
                // at the end of the document and the range then covers only that text, so the
                // colour below applies to this line alone.
                TextRange tr = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd);
                tr.Text = text + "\r\n";
                tr.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
            }));
        }

        /// <summary>
        /// Copies name, server, user, password, type, authentication and options of the user, meta
        /// and system databases into the caller's DbConnectionProperties instance.
        /// </summary>
        private void PrepareDbConnection(DbConnectionProperties dbConProp)
        {
            dbConProp.WcuserDatabase = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseName;
            dbConProp.WcuserServer = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DataSource;
            dbConProp.WcuserUsername = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.UserName;
            dbConProp.WcuserPassword = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Password;
            dbConProp.WcuserDbType = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseType;
            dbConProp.WcuserAutentication = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Authentication;
            dbConProp.WcuserOptions = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Options;

            dbConProp.WcmetaDatabase = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseName;
            dbConProp.WcmetaServer = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DataSource;
            dbConProp.WcmetaUsername = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.UserName;
            dbConProp.WcmetaPassword = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Password;
            dbConProp.WcmetaDbType = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseType;
            dbConProp.WcmetaAutentication = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Authentication;
            dbConProp.WcmetaOptions = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Options;

            // System settings are read from SystemConnector directly rather than from a database's
            // Connector.
            dbConProp.WcsysDatabase = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName;
            dbConProp.WcsysServer = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DataSource;
            dbConProp.WcsysUsername = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.UserName;
            dbConProp.WcsysPassword = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Password;
            dbConProp.WcsysDbType = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType;
            dbConProp.WcsysAutentication = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Authentication;
            dbConProp.WcsysOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
        }

        /// <summary>
        /// Set the connection properties for the selected database.
        /// </summary>
        /// <param name="sSelectedDatabase"></param>
        /// <param name="connectionProperties"></param>
        public string SetDatabaseProperties(String sSelectedDatabase, DbConnectionProperties connectionProperties, FileName fileName, ErrorLogger errorLogger)
        {
            CreateDatabase cDB = new CreateDatabase();
            string sMetaDatabaseGuidRef = string.Empty;
            String selectedDatabaseGuid = string.Empty;
            DatabaseType dbType = DatabaseType._Null;
            String serverInstance = string.Empty;
            String wcUserService = string.Empty;
            String wcUserUserName = string.Empty;
            String wcUserPassword = string.Empty;
            String projectDatabaseKey = string.Empty;
            String wcUserAuthentication = string.Empty;
            String wcUserOptions = string.Empty;

            var datatable = fileName.ExistingDatabases;
            // Each row whose PDIR_Key equals the selected key sets the current project, so with
            // several matches the last one wins; with none, fileName.CurrentProject keeps its
            // earlier value and the next loop uses that.
            foreach (var row in datatable.Rows.Cast<DataRow>().Where(f => (String)f["PDIR_Key"] == sSelectedDatabase).ToArray())
            {
                fileName.CurrentProject = row["PDIR_PK"].ToString();
                selectedDatabaseGuid = row["PDIR_Key"].ToString();
            }

            // Gathers the user database settings from every row whose first column equals the
            // current project; again the last matching row wins.
            foreach (var row in datatable.Rows.Cast<DataRow>().Where(row => fileName.CurrentProject == row[0].ToString()))
            {
                projectDatabaseKey = row["PDIR_Key"].ToString();
                sSelectedDatabase = row["PDIR_Database"].ToString();
                dbType = TORLATIX.Data.DataExchange.TypeConverter.SetDbType(row["PDIR_DatabaseType"].ToString());
                serverInstance = row["PDIR_ServerOrPath"].ToString();
                wcUserService = row["PDIR_Service"].ToString();
                // A non-blank service is appended as a named instance, e.g. server "srv" and
                // service "SQLEXPRESS" give "srv\SQLEXPRESS".
                if (wcUserService.Trim() != "")
                    serverInstance = $"{serverInstance}\\{wcUserService}";
                sMetaDatabaseGuidRef = row["PDIR_GUID_REF"].ToString();
                wcUserUserName = row["PDIR_User"].ToString();
                wcUserPassword = row["PDIR_Password"].ToString();
                wcUserAuthentication = row["PDIR_Authentication"].ToString();
                wcUserOptions = row["PDIR_DatabaseOption"].ToString();
                // For Access databases an empty database name falls back to the PDIR_User value.
                if (dbType == DatabaseType.Access && string.IsNullOrEmpty(sSelectedDatabase))
                    sSelectedDatabase = wcUserUserName;
            }
            // User properties are written only when a project row supplied both a key and a
            // database name; otherwise only the NasSync step below can change
            // connectionProperties.
            if (!string.IsNullOrEmpty(projectDatabaseKey) && !string.IsNullOrEmpty(sSelectedDatabase))
            {
                connectionProperties.WcuserKey = selectedDatabaseGuid;
                connectionProperties.WcuserDatabase = sSelectedDatabase;
                connectionProperties.WcuserServer = serverInstance;
                connectionProperties.WcuserUsername = wcUserUserName;
                connectionProperties.WcuserPassword = wcUserPassword;
                connectionProperties.WcuserDbType = dbType;
                connectionProperties.WcuserAutentication = TORLATIX.Data.DataExchange.TypeConverter.GetAuthenticationType(wcUserAuthentication);
                connectionProperties.WcuserOptions = wcUserOptions;
                // The meta database is resolved from the project's GUID reference, with errors
                // going to the given logger.
                cDB.GetMetaDatabaseName(sMetaDatabaseGuidRef, connectionProperties, errorLogger);
            }

            #region NasSyncSource
            // When the resolved project is the one currently open and its user database has an
            // active NasSync, both the user and meta servers are replaced by the data source of
            // the open project's connector.
            if (WCProject.CurrentProject != null)
            {
                if (WCProject.CurrentProject.ThisProject.PRJ_PK.ToString() == sMetaDatabaseGuidRef)
                {
                    if (WCProject.CurrentProject.UserDatabase.NasSync != null && WCProject.CurrentProject.UserDatabase.NasSync.IsActive)
                    {
                        connectionProperties.WcuserServer = WCProject.CurrentProject.UserDatabase.Connector.Connector.InformationEx.DataSource;
                        connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
                    }
                }
            }
            #endregion NasSyncSource

            // Empty string when no row matched the current project.
            return projectDatabaseKey;
        }
    }
}
