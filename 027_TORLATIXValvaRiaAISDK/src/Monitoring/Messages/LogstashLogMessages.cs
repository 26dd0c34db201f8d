/*
 * Defines the monitoring messages that are turned into JSON and posted by the log client. The base
 * message fixes the application name, defaults the level, stamps the time in UTC when it is built
 * and keeps its log type. Its string property bag, serialized under "Prop", always starts with the
 * module name. Observation-creation messages can set or overwrite catalog, detected-code and
 * selected-code entries. Usage messages record their usage type once, when they are built.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.AI.SDK.Monitoring.Messages
{
    public class LogstashLogMessage
    {
        public enum T_LogType
        {
            USAGE,
            OBSERVATION_CREATION
        }

        /// <summary>
        /// The private setter keeps this value the same for every message.
        /// </summary>
        public string AppName { get; private set; } = "VX";
        public string Level { get; set; } = "Information";
        public DateTime LogTime { get; set; } = DateTime.UtcNow;
        
        /// <summary>
        /// With no enum converter on it, Newtonsoft.Json writes this value as a number.
        /// </summary>
        public LogstashLogMessage.T_LogType LogType { get; private set; }

        [JsonProperty("Prop")]
        public Dictionary<string, string> Properties = new Dictionary<string, string>();

        public LogstashLogMessage(LogstashLogMessage.T_LogType logType)
        {
            LogType = logType;
            Properties.Add("ModuleName", "AICore");
        }

        public void SetLicenseKeyProperty(string licenseKey)
        {
            // Uses Add, so calling this a second time on the same message throws
            // ArgumentException.
            Properties.Add("LicenseKey", licenseKey);
        }
    }

    public class ObservationCreationLog : LogstashLogMessage
    {
        public ObservationCreationLog() : base(LogstashLogMessage.T_LogType.OBSERVATION_CREATION) { }

        public void SetCatalogProperty(string catalog)
        {
            // A repeated call replaces the earlier catalog value instead of throwing.
            if (Properties.Keys.Contains("Catalog"))
            {
                Properties["Catalog"] = catalog;
            }
            else
            {
                Properties.Add("Catalog", catalog);
            }
        }

        public void SetDetectedCode(string detectedCode)
        {
            // Same overwrite rule as the catalog: the last detected code set is the one sent.
            if (Properties.Keys.Contains("DetectedCode"))
            {
                Properties["DetectedCode"] = detectedCode;
            }
            else
            {
                Properties.Add("DetectedCode", detectedCode);
            }
        }
        public void SetSelectedCode(string selectedCode)
        {
            // Same overwrite rule: only the last selected code set is kept.
            if (Properties.Keys.Contains("SelectedCode"))
            {
                Properties["SelectedCode"] = selectedCode;
            }
            else
            {
                Properties.Add("SelectedCode", selectedCode);
            }
        }
    }

    public class UsageLog : LogstashLogMessage
    {
        public enum UsageType
        {
            MOUSE_DEFECT_SELECTION,
            OBSERVATION_CREATION,
            ACTIVATE_POLYGONS,
            DEACTIVATE_POLYGONS,
            WATER_LEVEL_MANUAL_CREATION,
            KEYBOARD_DEFECT_SELECTION,
        }

        public UsageLog(UsageType usageType) : base(LogstashLogMessage.T_LogType.USAGE)
        {
            // Stores the enum name as text, for example "OBSERVATION_CREATION".
            Properties.Add("UsageType", usageType.ToString());
        }
    }

    
}
