/*
 * Runs a Tyler export in the background and reports it in a WPF control. Load builds a "TYLER"
 * exchange context, gets the export handler from the factory, and wires progress and log
 * callbacks. It then fills a TylerExportConfig with the service from the TylerConfig, connection
 * data copied from the application's user, meta and system connectors, and the path of the first
 * project row, and runs the handler on a task. Callbacks and task continuations go to the UI
 * thread through Dispatcher.Invoke to update the progress bar, the log and the form's buttons.
 * SetDatabaseProperties separately works out a project's user-database connection from a table of
 * known databases.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TypeConverter = TORLATIX.Data.DataExchange.TypeConverter;
using WcDatabase = TORLATIX.ValvaRia.Database.Database;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    public partial class TylerExportControl : UserControl, IAMEControl
    {
        /// <summary>
        /// Scope key passed to Translation.Txt together with a message key and the English default
        /// text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Tyler.UI.TylerExportControl";

        /// <summary>
        /// Owning form; this control sets its button visibility and its ImportCompleted flag, and
        /// sets that flag after a successful export too.
        /// </summary>
        private readonly TylerForm _form;

        public TylerExportControl(TylerForm tylerForm)
        {
            _form = tylerForm;
            InitializeComponent();
        }

        /// <summary>
        /// Always returns false and never calls success.
        /// </summary>
        public bool Next(Action success = null)
        {
            return false;
        }

        /// <summary>
        /// Throws InvalidCastException if config is not a TylerConfig. Returns as soon as the task
        /// is started; the outcome arrives later through the continuations.
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            TylerConfig tylerConfig = (TylerConfig)config;
            // The failure path restores this same button state; it changes only when the export
            // completes.
            _form.SetVisibilityButtons(false, false, false, true);

            DataExchangeHandlerFactory handlerFactory = new DataExchangeHandlerFactory();
            DataExchangeContext exchangeContext = new DataExchangeContext("TYLER", null, null, default(CancellationToken?));
            IDataExchangeHandler exchangeHandler = handlerFactory.GetExportHandler(exchangeContext.StandardName);
            // Estimation runs before the progress handler and logger are attached, so any progress
            // or log output it produces does not reach this control.
            exchangeHandler.EstimateRequest(exchangeContext);
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;
            exchangeContext.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);

            DbConnectionProperties dbConnectionProperties = new DbConnectionProperties();
            PrepareDbConnection(dbConnectionProperties);

            // First() throws if the user database has no PROJECT rows; only the first row's path
            // is used.
            TylerExportConfig exportConfig = new TylerExportConfig
            {
                TylerService = tylerConfig.TylerService,
                DatabaseConnection = dbConnectionProperties,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path
            };
            exchangeContext.SetConfig(exportConfig);

            // The task is created unstarted and both continuations are attached before Start. A
            // task built from an action with no cancellation token ends either faulted or run to
            // completion, so exactly one continuation runs.
            Task exportTask = new Task(() => exchangeHandler.HandleRequest(exchangeContext));

            exportTask.ContinueWith(x =>
            {
                // Dispatcher.Invoke is synchronous, so the continuation's thread waits until the
                // UI thread has written the log.
                Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "TylerExportFailed", "Export failed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    // x.Exception is an AggregateException; only its first inner exception's
                    // message is shown, or nothing if there is none.
                    RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                    _form.SetVisibilityButtons(false, false, false, true);
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            exportTask.ContinueWith(x =>
            {
                Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "TylerExportCompleted", "Export completed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    _form.ImportCompleted = true;
                    // The button flags change from (false, false, false, true) to (false, false,
                    // true, false) only on success.
                    _form.SetVisibilityButtons(false, false, true, false);
                });
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            exportTask.Start();
        }

        /// <summary>
        /// Raised from the exchange's thread; Dispatcher.Invoke moves the progress bar update onto
        /// the UI thread.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            Dispatcher.Invoke(() =>
            {
                ProgressBarExport.Value = obj.CurrentStep;
                ProgressBarExport.Maximum = obj.StepsCount;
            });
        }

        /// <summary>
        /// Logger callback; null or empty text is dropped without touching the UI.
        /// </summary>
        private void RichTextBoxProgressLogUpdate(string text, bool error)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Dispatcher.Invoke(() =>
            {
                // A zero-length range at ContentEnd. Assigning Text inserts the line there, and
                // the colour is then applied only to the inserted text, red when error is true.
                // Unlike the import control, this does not scroll to the end.
                TextRange range = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd)
                {
                    Text = text + "\r\n"
                };
                range.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
            });
        }

        /// <summary>
        /// Copies seven connection fields each from the current user database, the meta database
        /// and the system connector into the Wcuser, Wcmeta and Wcsys groups of dbConProp. The two
        /// database casts throw if those databases are not WcDatabase instances.
        /// </summary>
        private void PrepareDbConnection(DbConnectionProperties dbConProp)
        {
            var userInfo = ((WcDatabase)TORLATIXCommon.Application.Environment.UserDatabase).Connector.InformationEx;
            dbConProp.WcuserDatabase = userInfo.DatabaseName;
            dbConProp.WcuserServer = userInfo.DataSource;
            dbConProp.WcuserUsername = userInfo.UserName;
            dbConProp.WcuserPassword = userInfo.Password;
            dbConProp.WcuserDbType = userInfo.DatabaseType;
            dbConProp.WcuserAutentication = userInfo.Authentication;
            dbConProp.WcuserOptions = userInfo.Options;

            var metaInfo = ((WcDatabase)TORLATIXCommon.Application.Environment.MetaDatabase).Connector.InformationEx;
            dbConProp.WcmetaDatabase = metaInfo.DatabaseName;
            dbConProp.WcmetaServer = metaInfo.DataSource;
            dbConProp.WcmetaUsername = metaInfo.UserName;
            dbConProp.WcmetaPassword = metaInfo.Password;
            dbConProp.WcmetaDbType = metaInfo.DatabaseType;
            dbConProp.WcmetaAutentication = metaInfo.Authentication;
            dbConProp.WcmetaOptions = metaInfo.Options;

            var systemInfo = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx;
            dbConProp.WcsysDatabase = systemInfo.DatabaseName;
            dbConProp.WcsysServer = systemInfo.DataSource;
            dbConProp.WcsysUsername = systemInfo.UserName;
            dbConProp.WcsysPassword = systemInfo.Password;
            dbConProp.WcsysDbType = systemInfo.DatabaseType;
            dbConProp.WcsysAutentication = systemInfo.Authentication;
            dbConProp.WcsysOptions = systemInfo.Options;
        }

        /// <summary>
        /// Reads connection data for the project whose PDIR_Key equals sSelectedDatabase and writes
        /// it into connectionProperties. Returns that project's key, or an empty string when no row
        /// matched. fileName.CurrentProject is changed as a side effect and links the two lookups.
        /// </summary>
        public string SetDatabaseProperties(string sSelectedDatabase, DbConnectionProperties connectionProperties, FileName fileName, ErrorLogger errorLogger)
        {
            CreateDatabase createDatabase = new CreateDatabase();
            string projectGuid = string.Empty;
            string key = string.Empty;
            DatabaseType dbType = default(DatabaseType);
            string server = string.Empty;
            string service = string.Empty;
            string user = string.Empty;
            string password = string.Empty;
            string authentication = string.Empty;
            string projectKey = string.Empty;
            string options = string.Empty;

            DataTable existingDatabases = fileName.ExistingDatabases;

            // If several rows share the key, the last one sets CurrentProject and key. If none
            // match, CurrentProject keeps the value it already had.
            DataRow[] selectedRows = existingDatabases.Rows.Cast<DataRow>()
                .Where(row => (string)row["PDIR_Key"] == sSelectedDatabase)
                .ToArray();
            foreach (DataRow row in selectedRows)
            {
                fileName.CurrentProject = row["PDIR_PK"].ToString();
                key = row["PDIR_Key"].ToString();
            }

            // A second pass compares column 0 with CurrentProject, and again the last matching row
            // wins. sSelectedDatabase is reused to hold that row's database name.
            foreach (DataRow row in existingDatabases.Rows.Cast<DataRow>().Where(r => fileName.CurrentProject == r[0].ToString()))
            {
                projectKey = row["PDIR_Key"].ToString();
                sSelectedDatabase = row["PDIR_Database"].ToString();
                dbType = TypeConverter.SetDbType(row["PDIR_DatabaseType"].ToString());
                server = row["PDIR_ServerOrPath"].ToString();
                service = row["PDIR_Service"].ToString();
                // A non-blank service is appended after a backslash, so server "srv1" with service
                // "inst" becomes "srv1\inst"; a whitespace-only service is ignored.
                if (service.Trim() != "")
                {
                    server = server + "\\" + service;
                }
                projectGuid = row["PDIR_GUID_REF"].ToString();
                user = row["PDIR_User"].ToString();
                password = row["PDIR_Password"].ToString();
                authentication = row["PDIR_Authentication"].ToString();
                options = row["PDIR_DatabaseOption"].ToString();
            }

            // User-side properties are written only when a row supplied both a key and a database
            // name. Otherwise connectionProperties keeps its incoming values, apart from the
            // override below.
            if (!string.IsNullOrEmpty(projectKey) && !string.IsNullOrEmpty(sSelectedDatabase))
            {
                connectionProperties.WcuserKey = key;
                connectionProperties.WcuserDatabase = sSelectedDatabase;
                connectionProperties.WcuserServer = server;
                connectionProperties.WcuserUsername = user;
                connectionProperties.WcuserPassword = password;
                connectionProperties.WcuserDbType = dbType;
                connectionProperties.WcuserAutentication = TypeConverter.GetAuthenticationType(authentication);
                connectionProperties.WcuserOptions = options;
                // Called last, after the user-side fields are set, with the project's GUID and the
                // filled properties.
                createDatabase.GetMetaDatabaseName(projectGuid, connectionProperties, errorLogger);
            }

            // When the resolved project is the open project and its NasSync is active, the user
            // server is replaced by the data source of the open user database. The meta server is
            // set to that same value.
            if (WCProject.CurrentProject != null)
            {
                WcDatabase userDatabase = (WcDatabase)WCProject.CurrentProject.UserDatabase;
                if (WCProject.CurrentProject.ThisProject.PRJ_PK.ToString() == projectGuid && userDatabase.NasSync != null && userDatabase.NasSync.IsActive)
                {
                    connectionProperties.WcuserServer = userDatabase.Connector.Connector.InformationEx.DataSource;
                    connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
                }
            }

            return projectKey;
        }
    }
}
