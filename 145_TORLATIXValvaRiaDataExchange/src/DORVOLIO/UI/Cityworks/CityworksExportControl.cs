/*
 * Runs a Cityworks export from a WPF control and shows its progress and log. Load builds a
 * CITYWORKS exchange context and gets the export handler for it. It collects the user, meta and
 * system database connections from the running application into a CityworksExportConfig, then runs
 * the handler on a background task. Progress events and log lines come back from that task through
 * the Dispatcher. They update the progress bar and the colored log box. When the task ends, one of
 * two continuations writes a result line and switches the form's buttons. SetDatabaseProperties
 * separately resolves a project row from a FileName's database table into connection properties.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

#endregion 


namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    /// <summary>
    /// Interaction logic for CityworksExportControl.xaml
    /// </summary>
    public partial class CityworksExportControl : IAMEControl
    {
        #region Constants and Fields

        /// <summary>
        /// Passed as the first argument to every Translation.Txt call in this class, together with
        /// a message key and a default text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityExportControl";

        #endregion 

        #region Constructors and Destructors

        /// <summary>
        /// Constructs the CityworksExportControl.
        /// </summary>
        /// <param name="lucityForm">
        /// The cityworks form.
        /// </param>
        public CityworksExportControl(CityworksForm lucityForm)
        {
            // The owning form whose buttons and ImportCompleted flag the task continuations change
            // after the run ends.
            _form = lucityForm;
            InitializeComponent();
        }

        #endregion 

        #region Fields

        private readonly CityworksForm _form;
        #endregion 

        #region Implemented Interfaces

        #region IAMEControl

        public bool Next(Action success = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads the control based on the actual config.
        /// </summary>
        /// <param name="config">
        /// The config.
        /// </param>
        public void Load(DORVOLIOConfig config)
        {
            // Throws InvalidCastException if the caller passes any other DORVOLIOConfig subtype.
            CityworksConfig cityworksConfig = (CityworksConfig)config;

            // The same four flags are set again by the failure continuation, so a failed run
            // leaves the buttons as they are here; success switches to the third flag instead.
            _form.SetVisibilityButtons(false, false, false, true);

            DataExchangeHandlerFactory dataExchangeHandlerFactory = new DataExchangeHandlerFactory();

            DataExchangeContext exchangeContext = new DataExchangeContext("CITYWORKS");

            if (exchangeContext == null) throw new Exception("Exchange context was not intialized!");

            // The handler is chosen by the context's StandardName, so it depends on the name the
            // context was built with.
            IDataExchangeHandler exchangeHandler = dataExchangeHandlerFactory.GetExportHandler(exchangeContext.StandardName);

            // Estimation runs on the calling thread, before ProgressUpdate is subscribed, so any
            // progress events it raises do not reach the progress bar.
            exchangeHandler.EstimateRequest(exchangeContext);

            // The handler raises these events on the background task; ProgressUpdate marshals them
            // to the UI thread.
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;

            // Every message the handler logs goes to RichTextBoxProgressLogUpdate, which drops
            // empty text and colors errors red.
            exchangeContext.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);

            DbConnectionProperties dbConnectionProperties = new DbConnectionProperties();

            // Fills the object in place with the connections the application currently has open,
            // not with anything from the Cityworks config.
            PrepareDbConnection(dbConnectionProperties);

            // ProjectPath comes from the first PROJECT row of the user database; First throws if
            // that table is empty, and that happens here on the calling thread before any task is
            // started.
            exchangeContext.SetConfig(new CityworksExportConfig
            {
                CityworksService = cityworksConfig.CityworksService,
                DatabaseConnection = dbConnectionProperties,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path,
                PathToMedia = cityworksConfig.PathToMedia,
                DefaultEntityType = cityworksConfig.CityworksService.Credentials.GISAssetType,
                DefaultWorkOrderTemplate = cityworksConfig.CityworksService.Credentials.WOTemplateId
            });

            // The task is created unstarted so both continuations can be attached before Start.
            // HandleRequest therefore runs off the UI thread, which is why every UI change below
            // goes through Dispatcher.Invoke.
            System.Threading.Tasks.Task exchangeTask = new System.Threading.Tasks.Task(() => { exchangeHandler.HandleRequest(exchangeContext); });
            // Runs only if HandleRequest threw. x.Exception is the task's AggregateException, and
            // its InnerException is the exception the handler raised, so that message is what gets
            // shown.
            exchangeTask.ContinueWith(x => Dispatcher.Invoke(new Action(() =>
                                                                        {
                                                                            RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityExportFailed", "Export failed"));
                                                                            RichTextBoxProgressLog.AppendText("\r\n");
                                                                            RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                                                                            _form.SetVisibilityButtons(false, false, false, true);
                                                                            })
                                                    ),
                                      System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);

            // Runs only when HandleRequest returned normally; neither continuation runs if the
            // task is cancelled. It sets ImportCompleted even though this control runs an export.
            exchangeTask.ContinueWith(x => Dispatcher.Invoke(new Action(() =>
                                                                        {
                                                                            RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityExportCompleted", "Export completed"));
                                                                            RichTextBoxProgressLog.AppendText("\r\n");
                                                                            _form.ImportCompleted = true;
                                                                            _form.SetVisibilityButtons(false, false, true, false);
                                                                            })
                                                 ),
                                       System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion);

            exchangeTask.Start();
        }

        #endregion 

        #endregion 

        #region Methods

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the worker waits until the bar shows CurrentStep of
        /// StepsCount, for example 3 of 10.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            Dispatcher.Invoke(new Action(() =>
                                        {
                                            ProgressBarExport.Value = obj.CurrentStep;
                                            ProgressBarExport.Maximum = obj.StepsCount;
                                            })
                             );
        }

        /// <summary>
        /// Null or empty text is ignored, so no blank line is written. Unlike a plain AppendText,
        /// each line gets its own foreground color.
        /// </summary>
        private void RichTextBoxProgressLogUpdate(string text, bool error)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Dispatcher.Invoke(new Action(() =>
                                        {
                                            // A range placed at ContentEnd grows to cover the text
                                            // assigned to it, so the color below applies only to
                                            // this new line and not to earlier output.
                                            TextRange tr = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd) { Text = text + "\r\n" };
                                            tr.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
                                        })
                             );
        }

        /// <summary>
        /// Prepare DatabaseConnection properties
        /// </summary>
        /// <param name="dbConProp">DatabaseConnection properties</param>
        private void PrepareDbConnection(DbConnectionProperties dbConProp)
        {
            // Copies seven settings from each of three connectors into the matching Wcuser, Wcmeta
            // and Wcsys properties. The caller's object is mutated and nothing is returned.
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
            dbConProp.WcsysDatabase = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName;
            dbConProp.WcsysServer = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DataSource;
            dbConProp.WcsysUsername = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.UserName;
            dbConProp.WcsysPassword = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Password;
            dbConProp.WcsysDbType = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType;
            dbConProp.WcsysAutentication = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Authentication;
            dbConProp.WcsysOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
        }

        /// <summary>
        /// Set database properties
        /// </summary>
        public string SetDatabaseProperties(string sSelectedDatabase, DbConnectionProperties connectionProperties, FileName fileName, ErrorLogger errorLogger)
        {
            // Resolves a PDIR row in two passes: first from the selected key to the project
            // primary key, then from that key to the full connection row. It fills only the Wcuser
            // connection settings directly and returns the resolved key.
            var createDb = new CreateDatabase();

            // pdirKeyRef is set from the key match in the first pass and becomes WcuserKey;
            // sKeyRef is set from the second pass and is the return value.
            string pdirGuidRef = string.Empty;
            string pdirKeyRef = string.Empty;

            DatabaseType eRefDbType = DatabaseType.Empty;
            string sRefServerOrPath = string.Empty;
            string sRefService = string.Empty;
            string sRefUser = string.Empty;
            string sRefPassword = string.Empty;
            string sRefAuthentication = string.Empty;
            string sRefDbOption = string.Empty;
            string sKeyRef = string.Empty;

            var dt = fileName.ExistingDatabases;
            // The cast to string throws InvalidCastException if any PDIR_Key is DBNull. If several
            // rows match, the last one wins. If none match, fileName.CurrentProject keeps whatever
            // value it already had.
            foreach (DataRow r in (from DataRow row in dt.Rows
                                   where (string)row["PDIR_Key"] == sSelectedDatabase
                                   select row).ToArray())
            {
                fileName.CurrentProject = r["PDIR_PK"].ToString();
                pdirKeyRef = r["PDIR_Key"].ToString();
            }

            // Matches on the first column of each row; with several matches, every field ends up
            // from the last row.
            foreach (DataRow r in from DataRow row in dt.Rows
                                  where fileName.CurrentProject == row[0].ToString()
                                  select row)
            {
                sKeyRef = r["PDIR_Key"].ToString();
                // The selected database name is replaced by the row's PDIR_Database, so the
                // caller's argument only serves as the lookup key.
                sSelectedDatabase = r["PDIR_Database"].ToString();
                eRefDbType = TypeConverter.SetDbType(r["PDIR_DatabaseType"].ToString());
                sRefServerOrPath = r["PDIR_ServerOrPath"].ToString();
                sRefService = r["PDIR_Service"].ToString();
                if (sRefService.Trim() != "")
                {
                    // A non-blank service is joined with a backslash, for example server SRV01 and
                    // service SQLEXPRESS give SRV01\SQLEXPRESS.
                    sRefServerOrPath = sRefServerOrPath + "\\" + sRefService;
                }
                pdirGuidRef = r["PDIR_GUID_REF"].ToString();
                sRefUser = r["PDIR_User"].ToString();
                sRefPassword = r["PDIR_Password"].ToString();
                sRefAuthentication = r["PDIR_Authentication"].ToString();
                sRefDbOption = r["PDIR_DatabaseOption"].ToString();

                if (eRefDbType == DatabaseType.SqlServer && string.IsNullOrEmpty(sSelectedDatabase))
                {
                    // A SQL Server row with no database name falls back to the user name as the
                    // database name.
                    sSelectedDatabase = sRefUser;
                }
            }

            // The user connection is filled only when the second pass found a row with a database
            // name; otherwise connectionProperties is left as it was.
            if (!string.IsNullOrEmpty(sKeyRef) && !string.IsNullOrEmpty(sSelectedDatabase))
            {
                connectionProperties.WcuserKey = pdirKeyRef;
                connectionProperties.WcuserDatabase = sSelectedDatabase;
                connectionProperties.WcuserServer = sRefServerOrPath;
                connectionProperties.WcuserUsername = sRefUser;
                connectionProperties.WcuserPassword = sRefPassword;
                connectionProperties.WcuserDbType = eRefDbType;
                connectionProperties.WcuserAutentication = TypeConverter.GetAuthenticationType(sRefAuthentication);
                connectionProperties.WcuserOptions = sRefDbOption;
                
                // Receives the project GUID reference and the same properties object and error
                // logger.
                createDb.GetMetaDatabaseName(pdirGuidRef, connectionProperties, errorLogger);

            }

            #region check if database opened as NAS

            // This check runs even if no user connection was filled above. It compares the current
            // project's PRJ_PK as a string with the GUID reference found in the table.
            if (WCProject.CurrentProject != null)
            {
                //database is opened as a NAS sync db
                if (WCProject.CurrentProject.ThisProject.PRJ_PK.ToString() == pdirGuidRef && WCProject.CurrentProject.UserDatabase.NasSync != null && WCProject.CurrentProject.UserDatabase.NasSync.IsActive)
                {
                    //database connection info set to connection to currently opened db
                    connectionProperties.WcuserServer = WCProject.CurrentProject.UserDatabase.Connector.Connector.InformationEx.DataSource;
                    // User and meta connections both point to the data source of the database that
                    // is currently open.
                    connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
                }
            }

            #endregion

            // Returns an empty string when the second pass found no row, so callers can use that
            // to detect a failed lookup.
            return sKeyRef;
        }

        #endregion 
    }
}
