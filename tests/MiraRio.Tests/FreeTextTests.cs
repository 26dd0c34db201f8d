using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The free OSD texts (FreeTextObjects), read from the device layer's settings.</summary>
    public class FreeTextTests
    {
        static FreeTextTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void FourthBlockOfTwelveTextsIsReachedWithShiftControl()
        {
            // 37 texts: the 37th (index 36) opens the fourth block of twelve, F1 with Shift+Control
            Guid[] ids = Enumerable.Range(0, 37).Select(i => Guid.NewGuid()).ToArray();
            Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextObjects, string.Join(FreeTextObjects.ConfigBlockDelimiter.ToString(),
                ids.Select((id, i) => string.Join(FreeTextObjects.ConfigFieldDelimiter.ToString(), "1", "1", "0", "Text " + i, "T" + i, "0", id.ToString()))));
            FreeTextObjects.Load();

            Assert.Equal(ids[36], FreeTextObjects.CheckAssignedKey(Keys.F1, Keys.Shift | Keys.Control));
            Assert.Equal(ids[24], FreeTextObjects.CheckAssignedKey(Keys.F1, Keys.Control));
        }
    }
}
