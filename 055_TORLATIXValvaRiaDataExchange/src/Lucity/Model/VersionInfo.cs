using System;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model {
    /// <summary>
    /// Version data reported by the remote service.
    /// </summary>
    [Serializable]
    public class VersionInfo {

        public String Copyright { get; set; }
        /// <summary>
        /// Plain double, so a missing value reads as 0.
        /// </summary>
        public double LatestServicePack { get; set; }
        public double LatestVersion { get; set; }

        public VersionInfo() { }
    }
}
