/*
 * Extends DataConnector with a connection test that can show its progress to the user. Each
 * constructor passes its arguments to the base class and then creates a ProgressNotification
 * sender. TryConnect picks the provider, optionally opens an ActivityNotifier window or sends text
 * to an attached progress receiver, and runs CheckConnection either directly or on a worker task
 * that the UI thread polls. It then reports the resulting check state through the same channel and
 * returns it. CloseProgress disposes any window left over from an earlier call.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.Data.UI
{
    /// <summary>
    /// <see cref="DataConnector"/> class extended with UI features
    /// </summary>
    [DefaultProperty("ToString")]
    public class DataConnectorUI : DataConnector, IDisposable
    {
        #region Private constants

        /// <summary>
        /// Section key for every Translation.Msg lookup in this class.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.Data.UI.DataConnectorUI";

        #endregion

        #region Private vars

        /// <summary>
        /// Sender used when ProgressNotification reports an attached receiver; messages then go
        /// there instead of to a window.
        /// </summary>
        private Core.ProgressNotification m_ProgressNotification;
         /// <summary>
         /// Created only when progress is requested and no receiver is attached; it stays open
         /// after TryConnect returns until CloseProgress or the next TryConnect disposes it.
         /// </summary>
         ActivityNotifier m_progressWindow = null;

        #endregion

        #region Private functions

        /// <summary>
        /// Private initialize
        /// </summary>
        private void Init()
        {
             // Every constructor calls this after the base constructor, so the sender exists
             // before any TryConnect call; its range is 0 to 100.
             m_ProgressNotification = new ProgressNotification(0f, 100f);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Instanciate DataConnectorUI connector and automatic connection
        /// </summary>
        /// <param name="dataSource">DB Source or Filename</param>
        /// <param name="database">Database Name</param>
        /// <param name="userName">SQL Userneme</param>
        /// <param name="password">SQL Password</param>
        /// <param name="integratedSecurity">Use integrated security?</param>
        /// <param name="isEncrypted">Password is encrypted?</param>
        /// <param name="options">Extra options</param>
        public DataConnectorUI(DatabaseType dbType, string dataSource, string database, string userName = null, 
            string password = null, bool integratedSecurity=false, bool isEncrypted=false, string options = null) :
            base(dbType, dataSource, database, userName, password, integratedSecurity, isEncrypted, options)
        {
            Init();
        }

        /// <summary>
        /// Copy constructor for copying the settings without the actual connection object
        /// </summary>
        /// <param name="connector">The connector instance to copy</param>
        /// <param name="resourceName">The resource name for the path when using local database files</param>
        public DataConnectorUI(DataConnectorUI connector, string resourceName):
            base(connector, resourceName, true)
        {
            Init();
        }

        /// <summary>
        /// Instanciate DB Connector with a connectioninfo block
        /// </summary>
        /// <param name="info">the ConnectionInfo block</param>
        public DataConnectorUI(ConnectionInfo info) :
            base(info)
        {
            Init();
        }

        /// <summary>
        /// Instanciate DB connector instance with database connection object
        /// </summary>
        /// <param name="connection">database connection object</param>
        public DataConnectorUI(DbConnection connection):  
            base(connection) 
        {
            Init();
        }

        /// <summary>
        /// Close progress display
        /// </summary>
        public  void CloseProgress()
        {
            // The field is set to null even when it already was null, so TryConnect can call this
            // before every test.
            if (m_progressWindow != null)
                    m_progressWindow.Dispose();
               m_progressWindow = null;
        }
        #endregion

        #region Use connector to execute query Data

        /// <summary>
        /// Try to connect the data source
        /// </summary>
        public override CheckStateType TryConnect(bool inTheBackground = false, int timeoutSeconds = 5, bool showProgress = false, int providerTimeout = 0)
        {
            // The provider of a wrapped connector, when one exists, takes precedence over this
            // instance's own provider.
            var provider = (m_connector == null) ? m_provider: m_connector.Provider;
            

            if (provider != null)
            {
                // Applied on every call, so the default of 0 overwrites any timeout set on the
                // provider earlier.
                provider.ProviderTimeout = providerTimeout;

                // Any window from an earlier test is closed first, so this instance has at most
                // one window open.
                CloseProgress();
                // Progress
                if (showProgress)
                {
                    string servername = provider.Information.DataSource;
                    // ReceiverAttached is read on the type, not on m_ProgressNotification, so an
                    // attached receiver sends the message there instead of to a window.
                    if (!ProgressNotification.ReceiverAttached)
                    {
                        m_progressWindow = new ActivityNotifier();
                        m_progressWindow.Show(ActivityNotifierType.AnimatedDots_Window,
                                Translation.Msg(CLASS_NAME, "MsgTryConnect", "Trying to connect [{0}]...", servername),
                                50, true);
                        // Pumps pending messages so the window paints before the check, which may
                        // block, starts.
                        TORLATIX.Core.Core.DoEvents();
                    }
                    else
                    {
                        m_ProgressNotification.Progress(Translation.Msg(CLASS_NAME, "MsgTryConnect", "Trying to connect [{0}]...", servername), -1);
                    }
                }

                if (inTheBackground)
                {
                    // The token is passed only to Task.Run; CheckConnection itself does not
                    // receive it.
                    var cancellationTokenSource = new CancellationTokenSource();

                    Task.Run(() =>
                    {
                        provider.CheckConnection();
                    }, cancellationTokenSource.Token);

                    // Example: the default of 5 becomes 5000 ms, so the loop below polls about 50
                    // times at 100 ms each before it stops waiting.
                    timeoutSeconds *= 1000; // milliseconds
                    Stopwatch sw = Stopwatch.StartNew();
                    // The loop ends as soon as the worker moves CheckState away from NOT_CHECKED;
                    // after a timeout the state read below may still be NOT_CHECKED.
                    while (provider.CheckState == CheckStateType.NOT_CHECKED && sw.ElapsedMilliseconds < timeoutSeconds)  // timout ?
                    {
                        if (m_progressWindow != null)
                        {
                            m_progressWindow.Activate();
                            m_progressWindow.SetDot();
                            m_progressWindow.Refresh();
                        }
                        // DoEvents and the short sleep keep the UI thread responsive while the
                        // worker runs.
                        TORLATIX.Core.Core.DoEvents();
                        System.Threading.Thread.Sleep(100);

                    }

                    cancellationTokenSource.Cancel();
                }
                else
                {
                    // Here the check blocks the calling thread; DoEvents first lets pending
                    // painting finish.
                    TORLATIX.Core.Core.DoEvents();
                    provider.CheckConnection();
                }



                // Append message with connection information
                if (ProgressNotification.ReceiverAttached)
                {
                    // The three named states get their own text and any other state, including
                    // NOT_CHECKED after a timeout, is reported as unknown; a line with version,
                    // data folder and workstation follows.
                    switch (provider.CheckState)
                    {
                        case CheckStateType.CannotConnect:
                            m_ProgressNotification.Progress(Translation.Msg(CLASS_NAME, "MsgCannotConnect", "Cannot connect to server"), -1);
                            break;
                        case CheckStateType.Can_Connect_But_NoRead:
                            m_ProgressNotification.Progress(Translation.Msg(CLASS_NAME, "MsgCannotRead", "Can connect but not read from server" ), -1);
                            break;

                        case CheckStateType.SucessfulConnected:
                            m_ProgressNotification.Progress(Translation.Msg(CLASS_NAME, "MsgSucessfulConnected", "Successful connected to server"), -1);
                            break;

                        default:
                            m_ProgressNotification.Progress(Translation.Msg(CLASS_NAME, "MsgUnknownServerState", "Unknown server state"), -1);
                            break;
                    }

                    m_ProgressNotification.Progress(
                            Translation.Msg(CLASS_NAME, "MsgServerString", "Version: {0}, Data folder: {1}, Workstation: {2}", provider.Information.ServerVersion, provider.Information.ServerDataFolder, provider.Information.Workstation)
                            , -1);
                }
                else
                    if (m_progressWindow != null)
                    {
                        // Append message with connection information

                        m_progressWindow.NewLine();

                        // Failures are written in red, success in green and an unknown state in
                        // blue, each followed by the server details in black.
                        switch (provider.CheckState)
                        {
                            case CheckStateType.CannotConnect:
                                m_progressWindow.SetBoldText(Translation.Msg(CLASS_NAME, "MsgCannotConnect", "Cannot connect to server") + "\n", Color.Red);
                                break;
                            case CheckStateType.Can_Connect_But_NoRead:
                                m_progressWindow.SetBoldText(Translation.Msg(CLASS_NAME, "MsgCannotRead", "Can connect but not read from server") + "\n", Color.Red);
                                break;

                            case CheckStateType.SucessfulConnected:
                                m_progressWindow.SetBoldText(Translation.Msg(CLASS_NAME, "MsgSucessfulConnected", "Successful connected to server") + "\n", Color.Green);
                                break;

                            default:
                                m_progressWindow.SetBoldText(Translation.Msg(CLASS_NAME, "MsgUnknownServerState", "Unknown server state") + "\n", Color.Blue);
                                break;
                        }

                        // Append message with connection information
                        TORLATIX.Core.Core.DoEvents();
                        // Read after the check, so the details are those the provider recorded
                        // during CheckConnection.
                        var connectionInfo = provider.Information;

                        m_progressWindow.SetRegularText(Translation.Msg(CLASS_NAME, "MsgServerVersion", "Version     : ") + connectionInfo.ServerVersion + "\n", Color.Black);
                        m_progressWindow.SetRegularText(Translation.Msg(CLASS_NAME, "MsgServerFolder", "Data folder : ") + connectionInfo.ServerDataFolder + "\n", Color.Black);
                        m_progressWindow.SetRegularText(Translation.Msg(CLASS_NAME, "MsgServerWorkstation", "Workstation : ") + connectionInfo.Workstation + "\n", Color.Black);

                        m_progressWindow.StartTimer(2000);
                        TORLATIX.Core.Core.DoEvents();
                    }
                // Returned whether or not any progress was shown.
                return provider.CheckState;

            }

            // Reached only when neither the wrapped connector nor this instance supplies a
            // provider, so no check runs.
            return CheckStateType.NOT_CHECKED;
        }

        #endregion


    }
}
