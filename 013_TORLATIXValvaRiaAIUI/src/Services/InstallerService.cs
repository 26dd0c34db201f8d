/*
 * Checks for, downloads and installs a newer broker package. CheckVersion downloads a JSON version
 * record into a fresh temp folder and compares it with the text of version.txt in the broker
 * folder. DownloadNewVersion then fetches the named package into that same folder.
 * InstallNewVersion extracts it and keeps the old broker folder as a backup until extraction
 * succeeds. The calls must run in that order: Version and _installFolder come from CheckVersion,
 * and Package comes from DownloadNewVersion.
 */
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.UI.Model;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Windows;
using system = System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.AI.UI.Services
{
    public class InstallerService
    {
        public PackageInfo Package { get; private set; }
        public VersionInfo Version { get; private set; }
        public bool IsNewVersionAvailable { get; set; }

        public AIConnector Connector { get; set; }

        public bool AutoStartup { get; set; }

        private string _installFolder;
        private BackgroundWorker _worker;

        /// <summary>
        /// With no local version, an update counts as available whenever a remote record was read.
        /// Otherwise the strings must match exactly, so extra whitespace such as a trailing newline
        /// in version.txt makes them differ.
        /// </summary>
        public void CheckVersion()
        {
            DownloadVersionFile();
            var currentVersion = GetCurrentVersion();

            if (!string.IsNullOrEmpty(currentVersion))
            {
                if (Version != null)
                    IsNewVersionAvailable = !Version.IsSame(currentVersion);
                else
                    IsNewVersionAvailable = false;
            }
            else
                IsNewVersionAvailable = Version != null;
        }

        private string GetCurrentVersion()
        {
            var file = Path.Combine(Connector.Broker.Context.BrokerPath, "version.txt");
            if (File.Exists(file))
                return File.ReadAllText(file);

            return null;
        }

        public void DownloadNewVersion(BackgroundWorker worker)
        {
            _worker = worker;
            DownloadPackageFile();
        }

        public void InstallNewVersion(BackgroundWorker worker)
        {
            string backupPath = null;
            if (Directory.Exists(Connector.Broker.Context.BrokerPath))
            {
                // Trailing separators are trimmed so the random suffix extends the folder name. A
                // path ending in "broker\" becomes a sibling named "broker_" plus a random name,
                // not a folder inside it.
                backupPath = Connector.Broker.Context.BrokerPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + "_" + Path.GetRandomFileName();
                Directory.Move(Connector.Broker.Context.BrokerPath, backupPath);
            }

            try
            {
                Directory.CreateDirectory(Connector.Broker.Context.InstallPath);
                ZipFile.ExtractToDirectory(Package.FilePath, Connector.Broker.Context.InstallPath);
            }
            catch
            {
                // On any failure, a partly created broker folder is removed and the backup moved
                // back before the exception is rethrown, so the old install survives a bad
                // package.
                if (backupPath != null)
                {
                    if (Directory.Exists(Connector.Broker.Context.BrokerPath))
                        Directory.Delete(Connector.Broker.Context.BrokerPath, true);
                    Directory.Move(backupPath, Connector.Broker.Context.BrokerPath);
                }
                throw;
            }

            // The backup is deleted only after extraction has succeeded.
            if (backupPath != null)
                Directory.Delete(backupPath, true);

            if (AutoStartup)
                Connector.Startup(false, false);
        }

        private void PrepareTempFolder()
        {
            // Deleting the previous temp folder keeps repeated version checks from leaving folders
            // behind.
            if (_installFolder != null && Directory.Exists(_installFolder))
                Directory.Delete(_installFolder, true);

            _installFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_installFolder);
        }

        private void DownloadPackageFile()
        {
            Package = new PackageInfo();
            // The package name from the version record sets both the local file name and the
            // download URL.
            Package.FilePath = Path.Combine(_installFolder, Version.FileName);

            using (var client = new WebClient())
            {
                client.DownloadProgressChanged += Client_DownloadProgressChanged;
                var url = "http://downloads.example/production/" + Version.FileName;
                // Wait blocks until the file is complete. A failed download surfaces as an
                // AggregateException.
                client.DownloadFileTaskAsync(new Uri(url), Package.FilePath).Wait();
            }
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Reports the raw count of bytes received so far, not a percentage. Nothing is
            // reported unless DownloadNewVersion supplied a worker.
            if (_worker != null)
                _worker.ReportProgress((int)e.BytesReceived);
        }

        private void DownloadVersionFile()
        {
            PrepareTempFolder();
            var versionFile = Path.Combine(_installFolder, "version_info.json");

            using (var client = new WebClient())
            {
                var url = "http://downloads.example/production/version_info.json";
                client.DownloadFile(new Uri(url), versionFile);
            }
            // A JSON null leaves Version null, which CheckVersion treats as no update available.
            Version = JsonConvert.DeserializeObject<VersionInfo>(File.ReadAllText(versionFile));
        }

        public void DeteleAllFiles()
        {
            if(_installFolder != null)
            {
                // Deletion runs on a background task and its errors are not observed here.
                // _installFolder keeps the old path, and PrepareTempFolder's existence check then
                // skips it.
                Task.Factory.StartNew((path) => { Directory.Delete((string)path, true); }, _installFolder);
            }
        }

    }
}
