using System;
using System.Drawing;
using System.IO;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using Xunit;

namespace AlnoLor.Tests
{
    public class SettingsTests
    {
        // The main window loads the 3D settings file at start. A file cut short, as when the
        // program ended while saving it, gives the default settings.
        [Fact]
        public void LoadSettings_FileCutShort_GivesTheDefaults()
        {
            string path = Path.Combine(Path.GetTempPath(), "alnolor_" + Guid.NewGuid().ToString("N") + ".xml");
            var saved = new Settings3D();
            saved.ColorOriginalNode = Color.Blue;
            SettingsHelper.SaveSettings(path, saved);
            var text = File.ReadAllText(path);
            File.WriteAllText(path, text.Substring(0, text.Length / 2));

            var settings = SettingsHelper.LoadSettings<Settings3D>(path);

            Assert.Equal(new Settings3D().ColorOriginalNode.ToArgb(), settings.ColorOriginalNode.ToArgb());
            File.Delete(path);
        }

        // The colour of original (imported) manholes chosen in the settings dialog: once the
        // materials are rebuilt, their material has that colour.
        [Fact]
        public void SetMaterials_GivesOriginalManholesTheChosenColour()
        {
            var settings = new Settings3D();
            settings.ColorOriginalNode = Color.Blue;

            settings.SetMaterials();

            var diffuse = settings.MaterialOriginalNode.Diffuse;
            Assert.Equal(Color.Blue.R, diffuse.R);
            Assert.Equal(Color.Blue.G, diffuse.G);
            Assert.Equal(Color.Blue.B, diffuse.B);
        }
    }
}
