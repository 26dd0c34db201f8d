/*
 * Launches the ValvaRia Merger executable through ExternalApplicationProxy on a fixed port and
 * watches its messages for a "MERGER_FINISHED;" report. _instanceCounter goes up after each launch
 * and down on each finished report, and it decides whether the user is asked before starting
 * another instance. When a merge finishes, the reported parameters are turned into two connection
 * infos, one for the user database and one for its "_Meta" database. Both are registered with the
 * system database, then the open project and the project list in the main form are refreshed.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    class ValvaRiaMerger
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMerger";

        // this constant represent valvaRiaMerger client and server communication port.
        private const int defaultPort = 5555;

        // Logger is shared by all threads of this proccess.
        private static ILogger _logger = Logger.Get<ValvaRiaMerger>(VXComponent.Job);
        
        /// <summary>
        /// Counts merger instances started and not yet reported finished; the "already running"
        /// question is asked while it is above zero.
        /// </summary>
        private static int _instanceCounter = 0;
        
        /// <summary>
        /// The counter is read here and changed with Interlocked in two places because the finished
        /// message arrives through the proxy callback.
        /// </summary>
        public static void StartValvaRiaMerger()
        {
            _logger.Info("Merger instance initialization are started");

            // ask for execution
            if (_instanceCounter > 0)
            {
                var question = Translation.Txt(CLASS_NAME, "startNewMergerInstanceMessage", "Merger application is already running. Should we start new instance?");
                var title = Translation.Txt(CLASS_NAME, "startNewMergerInstanceMessageTitle", "Start new Merger instance?");

                if (DialogResult.Yes != VXMessageBox.Show(question, title, MessageBoxButtons.YesNo))
                {
                    _logger.Warning("Merger initialization was aborted by user.");
                    return;
                }
            }

            // The merger executable is expected in a "ValvaRiaMerger" folder under the application
            // root.
            var applicationPath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaMerger", "Valvaria.Merger.App.exe");
            if (!File.Exists(applicationPath))
            {
                _logger.Error("Merger initialization was aborted. Execution file '" + applicationPath + "' does not exist");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MergerPathIsInvalid", "Can't find ValvaRia Merger application."));
                return;
            }

            // show loading gateway to prediact user
            OpenLoadingBoxGatewayAndCloseAfter(3000);

            // The port is always the fixed default, so every instance started here is given the
            // same port.
            int port = defaultPort;
            ExternalApplicationProxy.Initalize(applicationPath, port, HandleExtenalAppMessage);
            // Incremented only after Initalize returns, so a launch that throws is not counted.
            Interlocked.Increment(ref _instanceCounter);
        }

        #region External application events handlng

        /// <summary>
        /// Expects "MERGER_FINISHED;type;server-or-path;database;user;password" for SQL Server, or
        /// "MERGER_FINISHED;type;file-path" for SQLite; every other message is ignored.
        /// </summary>
        private static void HandleExtenalAppMessage(string msg, CancellationTokenSource cts)
        {
            if (!msg.StartsWith("MERGER_FINISHED;"))
            {
                return;
            }

            Interlocked.Decrement(ref _instanceCounter);

            // Skip(1) drops the marker, so for "MERGER_FINISHED;SQLite;dir/m.db" the parameters
            // are ["SQLite", "dir/m.db"].
            var mergerResultParameters = msg.Split(';').Skip(1).ToArray();
            var dbInfo = SetDataConnectorInfo(mergerResultParameters, false);
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb(dbInfo, "Merging", true, true);
            var metaDbInfo = SetDataConnectorInfo(mergerResultParameters, true);
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb(metaDbInfo, "Merging", true, true);

            // Refresh view
            var oldPrjId = WCProject.CurrentProject?.ThisProject.PRJ_PK;
            // Opens the newly registered user database to read the primary key of its project.
            var newPrjId = GetProjectPK(dbInfo);
            if (oldPrjId.HasValue && oldPrjId.Value == newPrjId && WCProject.MainForm is App.ValvaRia.VX.MainForm mainApplicationForm)
            {
                mainApplicationForm.RunFunction_ProjectRefresh();
            }
            // The project list is refreshed after every finished merge, whether or not the open
            // project was the one merged.
            if (WCProject.MainForm is App.ValvaRia.VX.MainForm mainAppForm)
            {
                mainAppForm.RefreshProjectsList();
            }

        }

        private static Guid GetProjectPK(ConnectionInfo info)
        {
            var dbToCheck = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            var sourceDbProject = (dbToCheck.CurrentProject() as BaseObjects);
            return sourceDbProject.PrimaryKey;
        }

        /// <summary>
        /// The type name is compared without case; any type other than SQLSERVER or SQLITE returns
        /// an empty ConnectionInfo.
        /// </summary>
        private static ConnectionInfo SetDataConnectorInfo(string[] parameters, bool isMetaDb)
        {
            var dbInfo = new ConnectionInfo();
            var dbTypeString = parameters[0].ToUpperInvariant();
            if (dbTypeString == "SQLSERVER")
            {
                dbInfo.DatabaseType = DatabaseType.MSSQL;
                dbInfo.ServerOrPath = parameters[1];
                // The meta database takes the same name plus "_Meta", for example "Data" becomes
                // "Data_Meta".
                dbInfo.DatabaseName = parameters[2] + (isMetaDb ? "_Meta" : string.Empty);
                var userName = parameters[3];
                var password = parameters[4];
                // Blank user name and blank password together select Windows authentication; if
                // either is set, both are used for a SQL Server account.
                if (string.IsNullOrWhiteSpace(userName) && string.IsNullOrWhiteSpace(password))
                {
                    dbInfo.Authentication = AuthenticationType.Windows;
                }
                else
                {
                    dbInfo.Authentication = AuthenticationType.SQLServerAccount;
                    dbInfo.UserName = userName;
                    dbInfo.Password = password;
                    dbInfo.IntegratedSecurity = false;
                }

            }
            else if (dbTypeString == "SQLITE")
            {
                var dbPath = parameters[1];
                dbInfo.DatabaseType = DatabaseType.SQLite;
                // For "dir/m.db" the user database is "m.db" in "dir", and the meta database is
                // "m_Meta.db" in the same folder.
                dbInfo.ServerOrPath = Path.GetDirectoryName(dbPath);
                if (isMetaDb)
                {
                    dbInfo.DatabaseName = Path.GetFileNameWithoutExtension(dbPath) + "_Meta" + Path.GetExtension(dbPath);
                }
                else
                {
                    dbInfo.DatabaseName = Path.GetFileName(dbPath);
                }
            }
            return dbInfo;
        }

        #endregion

        #region private logic
        private static void OpenLoadingBoxGatewayAndCloseAfter(int miliseconds)
        {
            // AutoReset is false, so the timer fires once and closes the loading box after the
            // given delay, whether or not the merger has started.
            var t = new System.Timers.Timer(miliseconds);
            t.Elapsed += (e, s) => LoadingBoxGateway.Close();
            t.AutoReset = false;
            LoadingBoxGateway.Show(Super.TheMainForm, Translation.Txt(CLASS_NAME, "msgStartingValvaRiaMerger", "Starting ValvaRia Merger"));
            t.Start();
        }

        #endregion
    }
}
