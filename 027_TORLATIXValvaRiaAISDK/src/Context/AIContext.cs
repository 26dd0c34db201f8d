/*
 * Holds the shared runtime state of the AI connection: activity flag, broker version, ports,
 * heartbeat time, preset and current configuration. It also owns the event dispatcher and the file
 * logger. Reset returns the connection fields to their disconnected values, and
 * AIEvents.PublishStopped calls it.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    using System;
    using TORLATIX.ValvaRia.AI.SDK.Controller;
    using TORLATIX.ValvaRia.AI.SDK.Events;
    using System.Collections.Generic;
    using TORLATIX.ValvaRia.AI.SDK.Helpers;
    using TORLATIX.ValvaRia.AI.SDK.Models;
    public class AIContext
    {
        private LogController _logger;
        /// <summary>
        /// Starts with default settings, so CurrentConfig is not null before a preset is loaded.
        /// </summary>
        public ConfigurationContext CurrentConfig { get; private set; } = new ConfigurationContext();
        public AIContext(string logPath)
        {
            IsActive = false;
            // AIEvents captures the current synchronization context's scheduler when it is built.
            // This constructor therefore has to run on a thread that has a synchronization
            // context.
            Events = new AIEvents(this);
            _logger = new LogController(logPath);

            
            // Preset is set to "default" before Reset and LoadPreset run.
            Preset = "default";
            Reset();
            LoadPreset();
        }

        public AIEvents Events { get; private set; }
        public string LicenseKey { get; set; }

        public bool Processing { get; set; }
        public bool IsActive { get; set; }

        public string Version { get; set; }
        public int PullPort { get; set; }

        public int PushPort { get; set; }
         public string PushIPAddress { get; set; }
        public string Preset { get; set; }
        public DateTime LastReceivedHeartbeat { get; set; }


        public FrameContext CurrentFrame { get; private set; }


        public void Reset()
        {
            this.IsActive = false;
            Version = "unknown";
            LastReceivedHeartbeat = DateTime.MinValue;
        }

        public List<Log> GetAllLogs()
        {
            return _logger.GetLogs();
        }

        public void StopLogger()
        {
            _logger.Stop();
        }

        public void StartLogger()
        {
            _logger.Start();
        }

        /// <summary>
        /// The entry is only buffered in memory here. It reaches the file only while the logger has
        /// been started.
        /// </summary>
        public void CreateLog(Log.LogType type, string info, string description = "")
        {
            _logger.AddLog(new Log()
            {
                Type = type,
                Info = info,
                Description = description
            });
        }
        /// <summary>
        /// True once any heartbeat time has been stored. Reset sets it back to MinValue, which
        /// makes this false.
        /// </summary>
        public bool HasValidHearbeat()
        {
            return LastReceivedHeartbeat != DateTime.MinValue;
        }

        /// <summary>
        /// Replaces the whole configuration object instead of copying its values into the existing
        /// one.
        /// </summary>
        public void UpdateConfig(ConfigurationContext config)
        {
            this.CurrentConfig = config;
        }

        public void LoadPreset()
        {
            ConfigSaver.Load(this);
        }

        public List<string> GetPresets()
        {
            return ConfigSaver.GetPresets();
        }
    }
}
