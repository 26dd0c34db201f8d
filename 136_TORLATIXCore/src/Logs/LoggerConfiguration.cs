/*
 * Builds one NLog configuration when the type loads: a single file target per process start, named
 * by the local start time to the second, with a rule for all loggers at the configured minimum
 * level. An optional LoggerConfig.xml may override the level and log retention before the rule is
 * created. Log files older than the retention are then deleted once. Static field initializers run
 * in declaration order, so FileName sees LogFolder and logDate already set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

using NLog;
using NLog.Config;
using NLog.Targets;

namespace TORLATIX.Core.Logs
{
    public class LoggerConfiguration
    {
        public const string TARGET_NAME = "logfile";
        public static readonly string AppVersion;

        /// <summary>
        /// This is also the folder DeleteOldLogs scans. FileName is fixed from it when the type
        /// loads, so later assignments move neither the log file nor the cleanup.
        /// </summary>
        public static string LogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "ValvaRiaVX", "Logs");
        /// <summary>
        /// Read by the static constructor when it creates the rule. Assigning it afterwards doesn't
        /// change Configuration.
        /// </summary>
        public static NLog.LogLevel LogLevel = NLog.LogLevel.Info;

        /// <summary>
        /// Retention in whole days. It is 30 unless the config file gives a positive value.
        /// </summary>
        private static TimeSpan DeleteLogsOlderThan = new TimeSpan(30, 0, 0, 0);

        private static readonly DateTime logDate = DateTime.Now;
        private static readonly string Layout = "${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff} [${level:uppercase=true}] ${message}";
        private static readonly string ConfigFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "Common", "Config");
        private static readonly string FileName = Path.Combine(LogFolder, logDate.ToString("yyyy'-'MM'-'dd'_'HH'_'mm'_'ss") + ".log");

        static LoggerConfiguration()
        {
            // Must run before the rule is built so that a configured LogLevel takes effect.
            ReadFromFile();
            Configuration = new LoggingConfiguration();
            var fileTarget = new FileTarget() { FileName = FileName, Layout = Layout, Encoding = System.Text.Encoding.UTF8 };

            // Set target
            Configuration.AddTarget(TARGET_NAME, fileTarget);
            var rule = new LoggingRule("*", LogLevel, fileTarget);
            Configuration.LoggingRules.Add(rule);

            DeleteOldLogs();

            // Set Application version
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Location is empty when the assembly was loaded without a file path, and AppVersion
            // then stays null.
            if (!string.IsNullOrWhiteSpace(asm.Location))
            {
                AppVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location).FileVersion;
            }
        }

        public static LoggingConfiguration Configuration { get; }

        private static void ReadFromFile()
        {
            System.Xml.Linq.XDocument doc = null;
            var fileName = Path.Combine(ConfigFolder, "LoggerConfig.xml");

            if (!File.Exists(fileName))
            {
                return;
            }

            try
            {
                using (StreamReader file = File.OpenText(fileName))
                {
                    doc = System.Xml.Linq.XDocument.Load(file);
                }

                foreach (System.Xml.Linq.XElement element in doc?.Root.Elements())
                {
                    switch (element.Name.ToString())
                    {
                        case "DeleteLogsOlderThan":
                            // A value of 0 or below keeps the current retention. A non-numeric
                            // value throws, and the catch below then skips all remaining elements.
                            DeleteLogsOlderThan = int.Parse(element.Value) <= 0 ? DeleteLogsOlderThan : new TimeSpan(int.Parse(element.Value), 0, 0, 0);
                            break;
                        case "LogLevel":
                            // Matching ignores case, and unrecognised text (including "info") sets
                            // Info.
                            ParseLogLevel(element.Value, out LogLevel);
                            break;
                    }
                }
            }
            catch (Exception) 
            {
            }
        }

        private static bool ParseLogLevel(string logLevelString, out NLog.LogLevel logLevel)
        {
            switch (logLevelString.ToLower())
            {
                case "error":
                case "exception":
                    logLevel = NLog.LogLevel.Error;
                    break;
                case "warning":
                    logLevel = NLog.LogLevel.Warn;
                    break;
                case "debug":
                    logLevel = NLog.LogLevel.Debug;
                    break;
                case "trace":
                    logLevel = NLog.LogLevel.Trace;
                    break;
                default:
                    logLevel = NLog.LogLevel.Info;
                    break;
            }
            return true;
        }

        private static void DeleteOldLogs()
        {
            try
            {
                if (string.IsNullOrEmpty(LogFolder) || !Directory.Exists(LogFolder))
                {
                    return;
                }
                var directoryInfo = new DirectoryInfo(LogFolder);

                // Every file in the folder is considered, whatever its extension. With 30 days, a
                // file last written 31 days ago is deleted.
                foreach (var file in directoryInfo.GetFiles().Where(f => f.LastWriteTime < DateTime.Now.AddDays(-DeleteLogsOlderThan.Days)))
                {
                    if (file != null)
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception) 
            {
            }
        }
    }
}
