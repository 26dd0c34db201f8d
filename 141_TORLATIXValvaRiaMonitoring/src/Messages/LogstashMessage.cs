/*
 * Base shape of every outgoing message: app name, level, UTC creation time and a string property
 * map, serialized under the name Prop, which the constructor seeds with LicenseKey and
 * VersionNumber.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class LogstashMessage
    {
        public string AppName { get; protected set; } = "VX";
        public string Level { get; set; } = "Information"; 
        public DateTime LogTime { get; set; } = DateTime.UtcNow;
        [JsonProperty("Prop")]
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        public LogstashMessage(string licenseKey, string versionNumber)
        {
            Properties.Add("LicenseKey", licenseKey);
            Properties.Add("VersionNumber", versionNumber);
        }
    }
}
