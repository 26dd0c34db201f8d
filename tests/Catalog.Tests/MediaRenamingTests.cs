/*
 * Loads a media renaming configuration from XML and checks the file names that MediaNameProvider
 * builds from it. It also checks how PatternModel and the pattern Parser handle incomplete input.
 * The configuration is loaded through a static reload method, and a provider is then created by
 * the name of a pattern list. The same provider numbers its successive names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.ValvaRia.MediaRenaming;
using Xunit;

namespace Catalog.Tests
{
    public class MediaRenamingTests
    {
        /// <summary>
        /// PatternParameters holds one list per part of the pattern, with literal text counted as a
        /// part. Parts 0 to 4 are OBJ_Key, _, INS_StartDate, _ and INS_InspectionDir, so the fifth
        /// list, DOWN,UP, belongs to the direction.
        /// </summary>
        private const string Config = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Settings>
  <AvailablePatternList>
    <AvailablePatternElement>
      <Name>Standard</Name>
      <SectionPhotoPatternModel><Pattern>{OBJ_Key,6}_{INS_StartDate:yyyyMMdd}_{INS_InspectionDir:0}_{#seq:D3}</Pattern>
        <PatternParameters>
          <ArrayOfString />
          <ArrayOfString />
          <ArrayOfString />
          <ArrayOfString />
          <ArrayOfString><string>DOWN</string><string>UP</string></ArrayOfString>
        </PatternParameters>
      </SectionPhotoPatternModel>
      <NodeVideoPatternModel><Pattern>{NOD_Key}_{#nonsense}</Pattern></NodeVideoPatternModel>
    </AvailablePatternElement>
  </AvailablePatternList>
</Settings>";

        [Fact]
        public void PhotosAreNamedByThePattern()
        {
            string file = Path.Combine(Path.GetTempPath(), "MediaRenaming_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, Config);
            try
            {
                // The configuration is read during the reload, so the file can be deleted right
                // afterwards.
                MediaNameProvider.ReloadRenamingConfigXml(file);
            }
            finally
            {
                File.Delete(file);
            }

            var provider = new MediaNameProvider("Standard");
            var data = new MediaData
            {
                Extension = ".jpg",
                FieldValues = new Dictionary<string, object>
                {
                    ["OBJ_Key"] = "S1234/567",
                    ["INS_StartDate"] = new DateTime(2024, 5, 17),
                    ["INS_InspectionDir"] = 1
                }
            };

            // With width 6, the key S1234/567 comes out as S1234. The date becomes 20240517,
            // direction 1 picks UP from the zero-based list, and #seq with D3 gives 001. The
            // second call counts on to 002.
            Assert.Equal("S1234_20240517_UP_001.jpg", provider.GetName(MediaType.SectionPhoto, data));
            Assert.Equal("S1234_20240517_UP_002.jpg", provider.GetName(MediaType.SectionPhoto, data));
            Assert.True(provider.HasSequenceNumberForType(MediaType.SectionPhoto));
            // The Standard list has no Panoramo pattern, so no name is produced.
            Assert.Null(provider.GetName(MediaType.Panoramo, data));

            // An unknown placeholder such as #nonsense throws, and the message names the
            // placeholder.
            var error = Assert.Throws<Exception>(() => provider.GetName(MediaType.NodeVideo, data));
            Assert.Contains("nonsense", error.Message);
        }

        [Fact]
        public void PatternModelAndParser_HandleIncompleteInput()
        {
            var model = new PatternModel { PatternParameters = new[] { null, new[] { "DOWN", "UP" } }, Pattern = "A{INS_InspectionDir:0}" };
            // The second parameter list belongs to the placeholder part, so it is shown inside the
            // placeholder's braces, joined by colons.
            Assert.Equal("A{INS_InspectionDir:0:DOWN:UP}", model.PatternDisplayFormat);

            model.PatternParameters = new string[1][];
            // With a single entry, which covers the text A, the placeholder has no list and is
            // shown plain.
            Assert.Equal("A{INS_InspectionDir:0}", model.PatternDisplayFormat);

            // A placeholder without its closing brace makes Parse throw.
            var error = Assert.Throws<InvalidOperationException>(() => new TORLATIX.ValvaRia.MediaRenaming.PatternParsing.Parser().Parse(new PatternModel("{OBJ_Key")));
            Assert.Contains("closing brace", error.Message);
        }
    }
}
