/*
 * Checks the presets a new project starts with against the program configuration, first with no
 * settings and then after four settings are stored. The test swaps a fresh configuration into the
 * shared application slot and puts the previous one back in finally, so later tests see the
 * configuration they had.
 */
using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The presets a new project starts with (ValvaRiaCommon.Application.Preset*), read from the
    /// program configuration's [Setting] keys.
    /// </summary>
    public class NewProjectPresetTests
    {
        [Fact]
        public void NewProjectPresetsFollowTheSettingsAndTheCatalogCodes()
        {
            // A unique temporary folder keeps each run's configuration file apart, so no setting
            // from an earlier run is read.
            string dir = Path.Combine(Path.GetTempPath(), "vxpresets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var before = TORLATIXCommon.Application.Configuration;
            try
            {
                var config = new ProgramConfig(null, Path.Combine(dir, "Program.config"));
                TORLATIXCommon.Application.Configuration = config;

                // Without settings a project is public and of the delivered database type.
                Assert.True(ValvaRiaCommon.Application.PresetProjectIsPublic());
                Assert.Equal(DatabaseType.SQLite, ValvaRiaCommon.Application.PresetProjectType());

                // The values are stored as text; the public-project preset reads "false" back as
                // false.
                config.SetSetting("Presets_Country", ConfigControl.SaveLocal, "D");
                config.SetSetting("Presets_Language", ConfigControl.SaveLocal, "FRA");
                config.SetSetting("Presets_Database", ConfigControl.SaveLocal, "SQL Server");
                config.SetSetting("Presets_NewProjectsPublic", ConfigControl.SaveLocal, "false");

                Assert.Equal("D", ValvaRiaCommon.Application.PresetCountry());
                // The catalogs name French FRE.
                Assert.Equal("FRE", ValvaRiaCommon.Application.PresetLanguage());
                Assert.Equal(DatabaseType.SqlServer, ValvaRiaCommon.Application.PresetProjectType());
                Assert.False(ValvaRiaCommon.Application.PresetProjectIsPublic());
            }
            finally
            {
                // This runs even when an assertion throws, so a failed check never leaves the
                // test's configuration in place.
                TORLATIXCommon.Application.Configuration = before;
            }
        }
    }
}
