/*
 * Checks that UISettings takes its values and key mappings from a BaseConfig written to a new
 * temporary folder. The test stores settings under names such as Presets_ProjectsRoot and
 * KeyboardEntryMapping_StartRec, calls UISettings.Initialize and then ReadFromConfiguration on the
 * shared Current instance, and asserts on the resulting properties and key lookups.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// VX reads its user interface settings at start (UISettings.Initialize, ReadFromConfiguration)
    /// and maps the pressed keys to its key actions through them.
    /// </summary>
    public class UISettingsTests
    {
        [Fact]
        public void SettingsAndKeyActionsComeFromTheProgramConfiguration()
        {
            // A fresh folder per run, so a Program.config left by an earlier run is never read;
            // the "N" format gives 32 hex digits without hyphens.
            string dir = Path.Combine(Path.GetTempPath(), "vxsettings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = new BaseConfig(null, "Program.config", dir);
            config.SetSetting("Presets_ProjectsRoot", ConfigControl.SaveLocal, "/data/Projects");
            config.SetSetting("GeneralSettings_WarnOnCancel", ConfigControl.SaveLocal, true);
            config.SetSetting("GeneralColors_Sections", ConfigControl.SaveLocal, "Red");
            // Play and pause both get F5, which is why CompareKeyActions is expected to treat
            // PausePlayback and PlayVideo as the same key further down.
            config.SetSetting("KeyboardEntryMapping_PlayVideo", ConfigControl.SaveLocal, "F5");
            config.SetSetting("KeyboardEntryMapping_PauseVideo", ConfigControl.SaveLocal, "F5");
            config.SetSetting("KeyboardEntryMapping_StartRec", ConfigControl.SaveLocal, "Ctrl+R");
            // A comma-separated drive list; the "m:" check below expects "M:" to match regardless
            // of case.
            config.SetSetting("NasSyncDrives", ConfigControl.SaveLocal, "N:,M:");

            UISettings.Initialize();
            UISettings.Current.ReadFromConfiguration(config);
            UISettings settings = UISettings.Current;

            Assert.Equal("/data/Projects", settings.Presets_ProjectsRoot);
            Assert.True(settings.GeneralSettings_WarnOnCancel);
            // OpenLastProject and GeneralColors_Nodes are never written, so the test expects false
            // and Color.Empty for them.
            Assert.False(settings.GeneralSettings_OpenLastProject);
            // Compared by ARGB value, so the check passes whether the color read from "Red" is a
            // named color or one built from its components.
            Assert.Equal(Color.Red.ToArgb(), settings.GeneralColors_Sections.ToArgb());
            Assert.Equal(Color.Empty, settings.GeneralColors_Nodes);
            Assert.Equal(UISettings.RegisteredKeyActions.RecordVideo, settings.CheckKeyboardEntryMapping(new KeyEventArgs(Keys.Control | Keys.R)));
            // A bare R gives None: the Ctrl modifier is part of the mapping "Ctrl+R".
            Assert.Equal(UISettings.RegisteredKeyActions.None, settings.CheckKeyboardEntryMapping(new KeyEventArgs(Keys.R)));
            // Play and pause on one key: the player toggles.
            Assert.True(settings.CompareKeyActions(UISettings.RegisteredKeyActions.PausePlayback, UISettings.RegisteredKeyActions.PlayVideo));
            // RecordVideo sits on Ctrl+R and PlayVideo on F5, so they differ.
            Assert.False(settings.CompareKeyActions(UISettings.RegisteredKeyActions.RecordVideo, UISettings.RegisteredKeyActions.PlayVideo));
            Assert.True(settings.IsNasSyncNetworkDrive("m:"));
            Assert.False(settings.IsNasSyncNetworkDrive("C:"));
        }
    }
}
