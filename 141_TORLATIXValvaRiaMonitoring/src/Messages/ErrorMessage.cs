/*
 * Converts a log entry into a Logstash message: the entry's level becomes Level, and its
 * component, caller and content go into Properties next to the license key and version.
 */
using TORLATIX.Core.Logs;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class ErrorMessage : LogstashMessage
    {
        /// <summary>
        /// Json.NET builds deserialized instances through this constructor.
        /// </summary>
        [JsonConstructor]
        public ErrorMessage(string licenseKey, string versionNumber) : base(licenseKey, versionNumber)
        {
        }

        public ErrorMessage(string licenseKey, string versionNumber, LogEntry logEntry, string appName ) : base(licenseKey, versionNumber)
        {
            AppName = appName;
            Level = logEntry.Level.ToString();
            Properties.Add("ModuleName", logEntry.Component.ToString());
            Properties.Add("Caller", logEntry.Caller);
            Properties.Add("Content", logEntry.Content);
        }
    }
}
