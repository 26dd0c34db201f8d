/*
 * Collects usage counts and error reports in two on-disk message stores and posts them as JSON to
 * a configured server. Startup must run first, because it sets the shared static fields, opens
 * both stores and starts a background send of anything left over. Each public keep path and Send
 * check IsAuthorized, so nothing is stored or sent until SavePolicyDecision(true) has written the
 * policy file. TearDown sends once more and then switches monitoring off.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Monitoring.Controller;
using TORLATIX.ValvaRia.Monitoring.Events;
using TORLATIX.ValvaRia.Monitoring.Messages;
using TORLATIX.ValvaRia.Monitoring.Model;

namespace TORLATIX.ValvaRia.Monitoring
{
    /// <summary>
    /// The programs' entry to usage and error monitoring. Startup opens a local message store
    /// under the monitoring folder; usage and errors are counted and kept there, and sent as JSON
    /// to the monitoring server given by the service configuration. Nothing is kept before the
    /// user has accepted the monitoring policy (SavePolicyDecision).
    /// </summary>
    public static class MonitoringConnector
    {
        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes, passed to each of the two stores as its size limit.
        /// </summary>
        private const long MaxBucketSize = 10 * 1024 * 1024;
        private static MessageBucketController<UsageMessage> _usage;
        private static MessageBucketController<ExceptionMessage> _errors;
        private static string _folder, _serverUrl, _licenseKey, _version, _appName;

        public static bool Active { get; private set; }
        public static MonitoringEvents Events { get; } = new MonitoringEvents();
        public static VXStatistics Statistics { get; } = new VXStatistics();
        public static IRemoteLogger RemoteLogger { get; } = new MonitoringRemoteLogger();

        /// <summary>
        /// Before Startup, _folder is null and this is a bare "policy.cfg". IsAuthorized does not
        /// read it then, because Active is tested first.
        /// </summary>
        private static string PolicyFile => Path.Combine(_folder ?? "", "policy.cfg");

        /// <summary>
        /// SavePolicyDecision writes "True" or "False", so only an accepted decision matches. A
        /// missing file or any other text means not authorized.
        /// </summary>
        public static bool IsAuthorized => Active && File.Exists(PolicyFile) && File.ReadAllText(PolicyFile).Trim() == bool.TrueString;

        /// <summary>
        /// False when the store cannot be opened; monitoring then stays off. Messages kept from
        /// an earlier run are sent in the background.
        /// </summary>
        public static bool Startup(string monitoringFolder, string rootCertPath, string serverUrl, string licenseKey, string version, string appName)
        {
            try
            {
                // These fields are set before the stores are opened, so _folder is kept even if
                // opening a store throws, and SavePolicyDecision still works then.
                _folder = monitoringFolder;
                _serverUrl = serverUrl;
                _licenseKey = licenseKey ?? "";
                _version = version;
                _appName = appName;
                _usage = new MessageBucketController<UsageMessage>(Path.Combine(monitoringFolder, "Usage"), MaxBucketSize);
                _errors = new MessageBucketController<ExceptionMessage>(Path.Combine(monitoringFolder, "Errors"), MaxBucketSize);
                Active = true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is JsonException)
            {
                // Only IO, access and JSON errors end here. Any other exception reaches the caller
                // and leaves Active as it was.
                Active = false;
                return false;
            }
            // The send is not awaited, so Startup returns at once. The failures that Send catches
            // are reported only through Events.
            Task.Run(() => Send());
            return true;
        }

        public static void SavePolicyDecision(bool accept)
        {
            // Without Startup there is no folder, so the decision is dropped instead of being
            // written to the working directory.
            if (_folder == null) return;
            Directory.CreateDirectory(_folder);
            File.WriteAllText(PolicyFile, accept.ToString());
        }

        public static void UseModule(VXStatistics.Module mod)
        {
            if (!IsAuthorized) return;
            Statistics.UseModule(mod);
            // Each call records one use (count 1), both in the in-memory Statistics and in the
            // store.
            Keep(new ComponentUsageMessage(_licenseKey, _version, mod.ToString(), 1, _appName));
        }

        public static void UseStandard(string standard)
        {
            if (!IsAuthorized || string.IsNullOrEmpty(standard)) return;
            Statistics.UseCatalog(standard);
            Keep(new CatalogUsageMessage(_licenseKey, _version, standard, 1, _appName));
        }

        public static void UseTiles(string tileLayerName)
        {
            if (!IsAuthorized || string.IsNullOrEmpty(tileLayerName)) return;
            Statistics.UseTiles(tileLayerName);
            Keep(new MapTilesUsageMessage(_licenseKey, _version, tileLayerName, 1, _appName));
        }

        public static void LogDevice(string device)
        {
            if (!IsAuthorized) return;
            Keep(new DeviceInfoMessage(_licenseKey, _version, device, _appName));
        }

        /// <summary>
        /// Sends what is kept and closes the store.
        /// </summary>
        public static void TearDown()
        {
            if (!Active) return;
            // Send checks IsAuthorized, so it must run while Active is still true. After this,
            // every keep and send call returns early.
            Send();
            Active = false;
        }

        private static void Keep(UsageMessage message)
        {
            _usage.Save(message);
            // This runs after every save, so the store's size limit is checked once per message.
            _usage.CheckUsedSpace();
        }

        private static void KeepError(ExceptionMessage message)
        {
            // Errors from RemoteLogger are gated here, since the logger class itself does not
            // check authorization.
            if (!IsAuthorized) return;
            _errors.Save(message);
            _errors.CheckUsedSpace();
        }

        /// <summary>
        /// Posts each kept message; a sent message is deleted, the first failure stops the run and
        /// is published (ServiceUnavailable when the server cannot be reached).
        /// </summary>
        private static void Send()
        {
            if (!IsAuthorized || string.IsNullOrEmpty(_serverUrl)) return;
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                // Usage messages go before error messages. Each pair holds the stored file path
                // and its message, boxed to object so both lists form one sequence.
                var files = _usage.GetFiles().Select(f => (f.Key, (object)f.Value))
                    .Concat(_errors.GetFiles().Select(f => (f.Key, (object)f.Value)));
                foreach (var (file, message) in files)
                {
                    try
                    {
                        var content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                        // The call blocks on .Result, so timeouts and connection failures arrive
                        // wrapped in an AggregateException, which is handled below.
                        var response = client.PostAsync(_serverUrl, content).Result;
                        if (!response.IsSuccessStatusCode)
                        {
                            // For example, a 503 gives "503 Service Unavailable". This file and
                            // all later ones stay stored for the next Send.
                            Events.PublishError(ErrorType.SEND_ERROR, new HttpRequestException(((int)response.StatusCode).ToString() + " " + response.ReasonPhrase));
                            return;
                        }
                        // The file is deleted only after a success status, so a message that fails
                        // is sent again on a later run.
                        File.Delete(file);
                    }
                    catch (AggregateException ex)
                    {
                        // The inner exception is published, for example the TaskCanceledException
                        // that HttpClient raises on a timeout.
                        Events.PublishError(ErrorType.ServiceUnavailable, ex.InnerException ?? ex);
                        return;
                    }
                }
            }
        }

        private class MonitoringRemoteLogger : IRemoteLogger
        {
            public void Exception(LogEntry logEntry, Exception ex = null)
            {
                // When no exception is given, one is built from the log text, so every stored
                // error carries an exception.
                KeepError(new ExceptionMessage(_licenseKey, _version, logEntry, ex ?? new Exception(logEntry.Content), _appName));
            }

            public void Error(LogEntry logEntry)
            {
                KeepError(new ExceptionMessage(_licenseKey, _version, logEntry, new Exception(logEntry.Content), _appName));
            }

            public void PlayerInfo(string playerTypeStr)
            {
                if (IsAuthorized)
                    _usage.Save(new UsageMessage(_licenseKey, _version, "PlayerType", playerTypeStr, 1, _appName));
            }
        }
    }
}
