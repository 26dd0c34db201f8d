/*
 * Checks two behaviours of the core settings classes against real files in a fresh temp folder.
 * First, a configuration re-evaluates whether its document can be written each time a document is
 * opened. Second, a screen-settings file holding one serialized ScreenSettings entry still
 * positions a form. Each test gets its own folder from NewFolder, so tests do not share files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.Core;
using Xunit;

namespace CoreLibraryTests
{
    /// <summary>The settings files of Core: where they can be written, and screen positions kept in the old format.</summary>
    public class SettingsFilesTests
    {
        /// <summary>
        /// Builds a unique folder name under the temp path from a GUID in "N" format (32 hex
        /// digits, no dashes), then creates the folder.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CoreTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void WritabilityIsCheckedForTheDocumentOpenedLast()
        {
            string dir = NewFolder();
            string plainFile = Path.Combine(dir, "plain");
            File.WriteAllText(plainFile, "");

            // a folder below a plain file cannot hold the document
            var config = new clsConfiguration(Path.Combine(plainFile, "sub"), "", "first.ini");
            // The first document's folder lies below a path that is a plain file, so the folder
            // cannot exist there and the flag is expected to be false.
            Assert.False(config.IsDocumentWriteable);

            // Opening a second document in the temp folder must turn the flag true, so the flag
            // follows the latest OpenDocument and not the constructor's path.
            config.OpenDocument(dir, "", "second.ini");
            Assert.True(config.IsDocumentWriteable);
        }

        [Fact]
        public void AnOldSingleEntryScreenSettingsFileIsRestored()
        {
            string file = Path.Combine(NewFolder(), "screenSetting.xml");
            // Writes a lone ScreenSettings object with XmlSerializer, not a keyed collection of
            // entries.
            using (var writer = File.Create(file))
                new XmlSerializer(typeof(clsScreenSettingsHelper.ScreenSettings)).Serialize(writer, new clsScreenSettingsHelper.ScreenSettings { LocationX = 40, LocationY = 50, Width = 300, Height = 200 });

            using (var form = new Form())
            {
                // Restoring under the "Form" key from that single entry is expected to switch the
                // form to a manual start position at the saved 40,50; the saved size is not
                // checked.
                clsScreenSettingsHelper.RestoreScreenSettings(form, file, clsScreenSettingsHelper.ScreenRestoreOptions.ScreenAndLocation, "Form");
                Assert.Equal(FormStartPosition.Manual, form.StartPosition);
                Assert.Equal(new Point(40, 50), form.Location);
            }
        }
    }
}
