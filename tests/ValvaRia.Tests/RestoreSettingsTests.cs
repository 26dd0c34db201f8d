using System;
using System.IO;
using Ionic.Zip;
using TORLATIX.ValvaRia.RestoreSettings;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// VX's settings restore: the user picks a backup (MainForm's restore), VX restarts and puts
    /// the backup's settings files back before it reads its configuration (Shared's start).
    /// </summary>
    public class RestoreSettingsTests
    {
        [Fact]
        public void RequestedBackupIsRestoredOnceAtTheNextStart()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxrestore-" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(root, "ValvaRiaVX", "Config");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "Program.config"), "current");
            string backup = Path.Combine(root, "settings.vxbac");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("ValvaRiaVX/Config/Program.config", "from backup");
                zip.AddEntry("PROJDIR", "[]");
                zip.Save(backup);
            }

            Assert.False(new RestoreSettingsService(root, null).RestoreBackup());
            Assert.False(new RestoreSettingsService(root, Path.Combine(root, "missing.vxbac")).CreateRestoreBackupRequest());
            Assert.True(new RestoreSettingsService(root, backup).CreateRestoreBackupRequest());

            Assert.True(new RestoreSettingsService(root, null).RestoreBackup());
            Assert.Equal("from backup", File.ReadAllText(Path.Combine(config, "Program.config")));
            Assert.False(File.Exists(Path.Combine(root, "PROJDIR")));
            Assert.False(new RestoreSettingsService(root, null).RestoreBackup());
            Directory.Delete(root, true);
        }
    }
}
