/*
 * Records which video player type an application used, as a PlayerType property on an
 * Information-level message.
 */
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class VideoPlayerMessage : LogstashMessage
    {
        /// <summary>
        /// Leaves AppName at its default "VX" and adds no PlayerType.
        /// </summary>
        public VideoPlayerMessage(string licenseKey, string versionNumber) : base(licenseKey, versionNumber)
        {
        }

        public VideoPlayerMessage(string licenseKey, string versionNumber, string appName, string playerType) : base(licenseKey, versionNumber)
        {
            AppName = appName;
            Level = "Information"; // the Logstash level name, as LogstashMessage uses it
            Properties.Add("PlayerType", playerType);
        }
    }
}
