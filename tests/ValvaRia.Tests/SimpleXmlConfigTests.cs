/*
 * Writes, breaks and reads back setting files through SimpleXmlConfig. Each test gets its own
 * Osd.xml path in a fresh temporary folder. Values are set per section and key, written by Save,
 * and checked through a new instance that reads the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.ValvaRia;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// VX keeps its OSD and program settings in SimpleXmlConfig files: written by Save, read back
    /// on the next start.
    /// </summary>
    public class SimpleXmlConfigTests
    {
        private static string NewFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vxxmlconfig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "Osd.xml");
        }

        [Fact]
        public void AnEmptyNullableShowKeySettingReadsBackWithTheSettingsAfterIt()
        {
            string file = NewFile();
            var config = new SimpleXmlConfig(file);
            // A null bool? is stored as an empty item, and the later settings in the same section
            // must still read back after it.
            config.SetValue<bool?>("Osd", "ShowKeySection", null);
            config.SetValue("Osd", "AlignTitle", 2);
            config.SetValue("Osd", "Title", "North");
            config.Save();

            var read = new SimpleXmlConfig(file);

            // IsCorrect is true here because this file loaded without the fallback reader.
            Assert.True(read.IsCorrect);
            Assert.Null(read.GetValue<bool?>("Osd", "ShowKeySection"));
            Assert.Equal(2, read.GetValue<int>("Osd", "AlignTitle"));
            Assert.Equal("North", read.GetValue<string>("Osd", "Title"));
        }

        [Fact]
        public void AFileWithABadValueKeepsEveryItemBeforeItOnce()
        {
            // Items without whitespace between them; the bad Align value sends the load to the
            // fallback reader.
            string file = NewFile();
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><wcconfig><Osd>"
                + "<item key=\"First\">1</item><item key=\"Second\">2</item><item key=\"Third\">3</item></Osd>"
                + "<Text><item key=\"AlignTitle\">left</item></Text></wcconfig>");

            var config = new SimpleXmlConfig(file);

            // IsCorrect being false marks that the fallback reader did the load, yet the Osd items
            // before the bad value are still read.
            Assert.False(config.IsCorrect);
            Assert.Equal(1, config.GetValue<int>("Osd", "First"));
            Assert.Equal(2, config.GetValue<int>("Osd", "Second"));
            Assert.Equal(3, config.GetValue<int>("Osd", "Third"));

            config.SetValue("Osd", "Fourth", 4);
            config.Save();
            // Every item in the saved file is listed, so the expected list shows each earlier item
            // written once, Fourth added, and the bad AlignTitle item not written back.
            var keys = XDocument.Load(file).Descendants("item").Select(i => (string)i.Attribute("key")).ToList();
            Assert.Equal(new[] { "First", "Second", "Third", "Fourth" }, keys);
        }

        [Fact]
        public void AFailedSaveKeepsTheChangesForTheNextSave()
        {
            string file = NewFile();
            // A folder in the file's place makes the write fail.
            Directory.CreateDirectory(file);
            var config = new SimpleXmlConfig(file);
            config.SetValue("Osd", "Title", "North");

            // The failing Save leaves HasChanged true, so the value is not lost.
            config.Save();
            Assert.True(config.HasChanged);

            // With the folder gone the path is free again, and the next Save writes the kept
            // change.
            Directory.Delete(file);
            config.Save();
            Assert.False(config.HasChanged);
            Assert.Equal("North", new SimpleXmlConfig(file).GetValue<string>("Osd", "Title"));
        }
    }
}
