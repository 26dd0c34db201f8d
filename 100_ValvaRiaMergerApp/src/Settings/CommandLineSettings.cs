/*
 * Parses arguments of the form --switch value... into settings for the command-line merge and the
 * message-queue port. Each switch collects every argument that follows it, up to the next switch.
 * When any switch is present, --mqport is required; the merge settings are read only when --gui is
 * present, and then all five other merge switches must be present too. A missing or malformed
 * value is logged and stops parsing, so the remaining properties keep their defaults. Switch names
 * are looked up case-sensitively, so they must be written in lower case.
 */
using System;
using System.Collections.Generic;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Settings
{
    public class CommandLineSettings : IMQSettings, ICmdSettings
    {
        private const string CMD_PREFIX = "--";
        private const string CMD_GUI = "gui";
        private const string CMD_TARGET = "target";
        private const string CMD_SOURCE = "source";
        private const string CMD_PORT = "mqport";
        private const string CMD_USEADDONLYMERGINGFORJOBS = "useaddonlymergingforjobs";
        private const string CMD_USEDIFFERENTIALMERGING = "usedifferentialmerging";
        private const string CMD_USEADDONLYMERGING = "useaddonlymerging";
        private ILogger _logger;

        public string TargetPath { get; private set; }
        public List<string> SourcePath { get; private set; }
        /// <summary>
        /// -1 means no port was parsed.
        /// </summary>
        public int Port { get; private set; } = -1;
        /// <summary>
        /// These defaults stay in place when there are no arguments or when parsing stops early.
        /// </summary>
        public bool Gui { get; private set; } = true;
        public bool UseAddOnlyMergingForJobs { get; private set; } = true;
        public bool UseAddOnlyMerging { get; private set; }
        public bool UseDifferentialMerging { get; private set; } = true;

        public CommandLineSettings(string[] args)
        {
            _logger = Logger.Get<CommandLineSettings>();
            ReadArgs(args);
        }

        private void ReadArgs(string[] args)
        {
            Dictionary<string, List<string>> keyValuePairs = new Dictionary<string, List<string>>();
            string key = string.Empty;
            foreach (var arg in args)
            {
                if (arg.StartsWith(CMD_PREFIX, StringComparison.OrdinalIgnoreCase))
                {
                    // A repeated switch makes Add throw ArgumentException outside the try, so the
                    // exception reaches the caller. An argument before the first switch is looked
                    // up under the empty key, which is never added, so it throws
                    // KeyNotFoundException.
                    keyValuePairs.Add(arg, new List<string>());
                    key = arg;
                    continue;
                }
                keyValuePairs[key].Add(arg);
            }

            if (keyValuePairs.Count > 0)
            {
                try
                {
                    // Only the first value of each switch is read, except --source, which keeps
                    // its whole list. Example: --mqport 5000 --gui 1 --target t.db --source a.db
                    // b.db plus the three flag switches gives Port 5000, Gui true and two sources.
                    this.Port = Int32.Parse(keyValuePairs[CMD_PREFIX + CMD_PORT][0]);
                    if (keyValuePairs.ContainsKey(CMD_PREFIX + CMD_GUI))
                    {
                        // Any value other than exactly "1" means false, so "true" or "yes" turn
                        // the flag off.
                        Gui = keyValuePairs[CMD_PREFIX + CMD_GUI][0] == "1" ? true : false;
                        TargetPath = keyValuePairs[CMD_PREFIX + CMD_TARGET][0];
                        SourcePath = keyValuePairs[CMD_PREFIX + CMD_SOURCE];
                        UseAddOnlyMergingForJobs = keyValuePairs[CMD_PREFIX + CMD_USEADDONLYMERGINGFORJOBS][0] == "1" ? true : false;
                        UseDifferentialMerging = keyValuePairs[CMD_PREFIX + CMD_USEDIFFERENTIALMERGING][0] == "1" ? true : false;
                        UseAddOnlyMerging = keyValuePairs[CMD_PREFIX + CMD_USEADDONLYMERGING][0] == "1" ? true : false;
                    }
                }
                catch (Exception ex)
                {
                    // Properties assigned before the failing lookup keep their new values; later
                    // ones keep their defaults.
                    _logger.Exception("CommandLineSetting incorect value", ex);
                }
            }
        }
    }
}
