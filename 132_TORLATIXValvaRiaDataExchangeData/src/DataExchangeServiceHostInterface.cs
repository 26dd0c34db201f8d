/*
 * Runs one Cityworks export job. Job parameters, either a serialized string or a ready parameter
 * object, become a Cityworks service config, database connection properties and an exchange
 * context, and a chain of handlers then runs over that context on a task. Handlers log into a
 * shared buffer through AppendLog, and each start resets that buffer and the last error line. When
 * the task ends, the log text is stored on the parameters as the result. Cancellation, an
 * exception from the chain or any line logged as an error then ends the call with an exception.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;

namespace TORLATIX.ValvaRia.DataExchange.DataExchangeServiceHost
{
    [Serializable]
    [DefaultMember("GetModuleClass")]
    public class DataExchangeServiceHostInterface : BaseServiceHostInterface
    {
        /// <summary>
        /// Collects every log line of the current run. Start creates it and clears it only after a
        /// successful run, so AppendLog depends on Start having set it.
        /// </summary>
        private StringBuilder _logs;
        /// <summary>
        /// Holds the text of the most recent line logged as an error. Any such line makes Start
        /// fail after the chain finishes, even if no exception was thrown.
        /// </summary>
        private string _lastError;

        public override string GetModuleClass => "TORLATIX.ValvaRia.DataExchange.DataExchangeServiceHost";

        /// <summary>
        /// Returns false only when no parameters are given. Otherwise the first element must be a
        /// string, which is deserialized and run with no cancellation token.
        /// </summary>
        public override bool Start(object[] paramArray)
        {
            if (paramArray == null || paramArray.Length <= 0)
                return false;

            var cntarr = CityworksExportParams.Deserialize((string)paramArray[0]);
            return Start(cntarr);
        }

        public override bool Start(BaseJobParams baseParams, CancellationToken? cancellationToken = null)
        {
            // Checks for cancellation before any state is reset or any connection is set up.
            cancellationToken?.ThrowIfCancellationRequested();

            // The buffer and the error must be cleared here, or a line from an earlier run would
            // make this run fail.
            _logs = new StringBuilder();
            _lastError = null;

            var cntarr = baseParams as CityworksExportParams;

            CreateEnviroinment();

            var logger = new DataExchangeLogger(AppendLog);
            // The login, password, server URL and media path are taken from the job parameters.
            var cityworksConfig = PrepareConfig(cntarr);

            var exchangeContext = new DataExchangeContext("CITYWORKS", null, null, cancellationToken);

            if (exchangeContext == null)
                throw new Exception("Exchange context was not intialized!");

            // Handlers are registered in this order: load the model, create the Cityworks model,
            // export, write Cityworks ids back, then free resources. Each factory receives the
            // successor it wraps.
            var exchangeHandler = new DataExchangeHandlersChain()
                .Add(successor =>
                    new VxModelLoadingWithoutFilterHandler(successor, new ExportDatabaseProvider()))
                .Add(successor =>
                    new CityworksCreatingModelHandler(successor))
                .Add(successor =>
                    new CityworksExportHandler(successor))
                .Add(successor =>
                    new CityworksSaveCityworksIdsInVx(successor, new ExportDatabaseProvider()))
                .Add(successor =>
                    new CleaningResourcesHandler(successor))
                .Build();

            // Estimation runs on the context before the logger, the progress handler and the
            // export config are attached.
            exchangeHandler.EstimateRequest(exchangeContext);

            exchangeContext.Logger = logger;
            exchangeContext.ProcessLogger = logger;
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;

            // database connection
            var connectionProperties = new DbConnectionProperties();
            PrepareDbConnection(connectionProperties, cntarr);

            exchangeContext.SetConfig(new CityworksExportConfig
            {
                CityworksService = cityworksConfig.CityworksService,
                DatabaseConnection = connectionProperties,
                DefaultEntityType = cntarr.EntityType,
                DefaultWorkOrderTemplate = cntarr.WorkOrderTemplate,
                PathToMedia = cityworksConfig.PathToMedia
            });

            // Filled by the fault continuation with the task's AggregateException, so the caller
            // sees the chain's error as the inner exception.
            Exception runException = null;

            // With a token, a token already canceled before Start leaves the task canceled without
            // running the chain.
            var task = cancellationToken.HasValue
                ? new System.Threading.Tasks.Task(() =>
                {
                    exchangeHandler.HandleRequest(exchangeContext);
                }, cancellationToken.Value)
                : new System.Threading.Tasks.Task(() =>
                {
                    exchangeHandler.HandleRequest(exchangeContext);
                });

            // Runs only when the task faults. After success or cancellation this continuation is
            // canceled instead, leaving runException null.
            var taskException = task.ContinueWith(x => runException = x.Exception, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            var taskComplete = taskException.ContinueWith(x => { });
            task.Start();
            // Wait on the two continuations, not on the task. taskException finishes, run or
            // canceled, only after the task ends, so WaitAny still returns. A canceled task is
            // checked below.
            System.Threading.Tasks.Task.WaitAny(taskException, taskComplete);

            // The log text is stored before the checks below, so the parameters carry it on
            // failure too.
            cntarr.Result = _logs.ToString();
            // A task can only end canceled when a token was passed, so reading Value here has a
            // token to use.
            if (task.IsCanceled)
                throw new OperationCanceledException(cancellationToken.Value);
            if (runException != null)
            {
                cntarr.Status = "Error!";
                throw new Exception("Failed to execute Cityworks Export", runException);
            }

            // An error that was logged but not thrown still fails the job, with that last error
            // line as the message.
            if (_lastError != null)
            {
                cntarr.Status = "Error!";
                throw new Exception(_lastError);
            }

            // Clearing happens only on success, so after a failure the buffer keeps the logs of
            // that run.
            _logs = null; // reset logger
            return true;
        }

        /// <summary>
        /// Set config service Cityworks
        /// </summary>
        private CityworksConfig PrepareConfig(CityworksExportParams cityworksParams)
        {
            // The same media path goes into both the credential config and the returned config.
            var configService = new CityworksCredentialConfig
            {
                Login = cityworksParams.Login,
                Password = cityworksParams.Password,
                PathToMedia = cityworksParams.PathToMedia,
                ServerUrl = cityworksParams.ServerUrl
            };

            var cityworksConfig = new CityworksConfig
            {
                CityworksService = new CityworksService(configService),
                PathToMedia = cityworksParams.PathToMedia
            };

            return cityworksConfig;
        }

        /// <summary>
        /// Counts progress events on the inherited counter. The progress details passed in are not
        /// read.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            m_shiCounter++;
        }

        /// <summary>
        /// Fills three sets of connection settings. The user and metadata databases come from the
        /// job parameters, and the system database comes from the inherited system database info.
        /// </summary>
        private void PrepareDbConnection(DbConnectionProperties dbConProp, CityworksExportParams cityworksParams)
        {
            // ValvaRiaUsers connection string
            dbConProp.WcuserDatabase = cityworksParams.SrcUserInfo.DatabaseName;
            dbConProp.WcuserServer = cityworksParams.SrcUserInfo.DataSource;
            dbConProp.WcuserUsername = cityworksParams.SrcUserInfo.UserName;
            dbConProp.WcuserPassword = cityworksParams.SrcUserInfo.Password;
            dbConProp.WcuserDbType = cityworksParams.SrcUserInfo.DatabaseType;
            dbConProp.WcuserAutentication = cityworksParams.SrcUserInfo.Authentication;
            dbConProp.WcuserOptions = cityworksParams.SrcUserInfo.Options;

            // ValvaRiaMetaDataEx connection string
            dbConProp.WcmetaDatabase = cityworksParams.SrcMetaInfo.DatabaseName;
            dbConProp.WcmetaServer = cityworksParams.SrcMetaInfo.DataSource;
            dbConProp.WcmetaUsername = cityworksParams.SrcMetaInfo.UserName;
            dbConProp.WcmetaPassword = cityworksParams.SrcMetaInfo.Password;
            dbConProp.WcmetaDbType = cityworksParams.SrcMetaInfo.DatabaseType;
            dbConProp.WcmetaAutentication = cityworksParams.SrcMetaInfo.Authentication;
            dbConProp.WcmetaOptions = cityworksParams.SrcMetaInfo.Options;

            // ValvaRiaSystem connection string
            dbConProp.WcsysDatabase = m_systemDatabaseInfo.DatabaseName;
            dbConProp.WcsysServer = m_systemDatabaseInfo.DataSource;
            dbConProp.WcsysUsername = m_systemDatabaseInfo.UserName;
            dbConProp.WcsysPassword = m_systemDatabaseInfo.Password;
            dbConProp.WcsysDbType = m_systemDatabaseInfo.DatabaseType;
            dbConProp.WcsysAutentication = m_systemDatabaseInfo.Authentication;
            dbConProp.WcsysOptions = m_systemDatabaseInfo.Options;
        }

        /// <summary>
        /// Every line is appended. An error line also replaces _lastError, so only the latest error
        /// is kept, e.g. errors "A" then "B" leave "B".
        /// </summary>
        private void AppendLog(string text, bool error)
        {
            _logs.AppendLine(text);
            if (error)
                _lastError = text;
        }
    }
}
