using System.IO;
using Xunit;

namespace VX.Tests
{
    /// <summary>The settings backup to a file and its restore, which the next start applies (the Session collection's two starts).</summary>
    [Collection("Session")]
    public class BackupTests
    {
        private readonly SessionRun vx;

        public BackupTests(SessionRun vx) => this.vx = vx;

        [Fact]
        public void Settings_backup_chosen_for_restore_is_applied_by_the_next_start()
        {
            Assert.True(vx.Seen.ContainsKey("restore request"), string.Join(" | ", vx.Seen));
            Assert.Equal("True", vx.Seen["backup created"]);
            // the request names the backup and the one group chosen in the picker
            Assert.Contains("settings.vxbac;Merge=false", vx.Seen["restore request"]);
            Assert.Contains("FilterConfig.conf", vx.Seen["restore request"]);
            // the setting as it was backed up, not as it was changed after: the second start restored it
            Assert.Equal("<Filters>saved</Filters>", File.ReadAllText(Path.Combine(vx.Folder, "docs", "Common", "Config", "FilterConfig.conf")));
        }
    }
}
