/*
 * Checks that clsTech.CreateServiceData packs the configured log folder into a zip. A temporary
 * folder holding one log file takes the place of LoggerConfiguration.LogFolder. The returned
 * archive is opened with DotNetZip, and its entry Logs/vx.log must hold the written text.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using TORLATIX.Core.Logs;
using TORLATIX.Tech;
using Xunit;

namespace Video.Tests
{
    public class ServiceDataTests
    {
        // VX's service tools "Create service data": the log folder goes into a zip whose path comes back.
        [Fact]
        public void CreateServiceData_ZipsTheLogFolder()
        {
            string logFolder = Path.Combine(Path.GetTempPath(), "svcdata_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(logFolder);
            File.WriteAllText(Path.Combine(logFolder, "vx.log"), "started");
            // LogFolder is static, so its old value is kept and restored in finally for the tests
            // that run afterwards.
            string saved = LoggerConfiguration.LogFolder;
            string zipFile = null;
            try
            {
                LoggerConfiguration.LogFolder = logFolder;
                zipFile = clsTech.CreateServiceData();

                using (var zip = ZipFile.Read(zipFile))
                {
                    // Single fails if the entry is missing or appears twice. The log is expected
                    // under a Logs/ prefix inside the archive.
                    var entry = zip.Entries.Single(e => e.FileName == "Logs/vx.log");
                    using (var reader = new StreamReader(entry.OpenReader()))
                        Assert.Equal("started", reader.ReadToEnd());
                }
            }
            finally
            {
                LoggerConfiguration.LogFolder = saved;
                Directory.Delete(logFolder, true);
                // zipFile stays null when CreateServiceData throws, so there is then nothing to
                // delete.
                if (zipFile != null) File.Delete(zipFile);
            }
        }
    }
}
