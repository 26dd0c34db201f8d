/*
 * Reads application settings from the config file's appSettings through one shared instance,
 * created via the Nested holder class. A missing key reads as an empty string. Every property
 * reads the configuration again on each access. ReportsDataPath joins the ReportsDataPath value
 * onto LuceneDataPath. UseLuceneDBForce is only an in-memory flag.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop
{
    public sealed class Settings : ISettings
    {
        private readonly NameValueCollection appSettings;

        public static ISettings Instance => Nested.Instance;
        private Settings() => this.appSettings = ConfigurationManager.AppSettings;

        public string LuceneDataPath => ReadString(nameof(LuceneDataPath));

        public string ReportsDataPath => Path.Combine(LuceneDataPath, ReadString(nameof(ReportsDataPath)));

        public string UserReportsDataPath => ReadString(nameof(UserReportsDataPath));

        public bool UseLuceneDBForce { get; set; }

        private string ReadString(string key) => this.appSettings[key] ?? string.Empty;

        private static class Nested
        {
            public static ISettings Instance => instance;

            private static readonly ISettings instance = new Settings();
        }
    }
}
