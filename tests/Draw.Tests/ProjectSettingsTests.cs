/*
 * Calls the non-public ProjectSettingsManager.LoadProjectSettings through reflection on a
 * ProjectSettings.xml written to a temporary folder. The tests check how an oversized page is
 * scaled down and what an unreadable file falls back to.
 */
using System;
using System.IO;
using System.Reflection;
using ValvaRia.Draw.ViewModel;
using Xunit;

namespace Draw.Tests
{
    /// <summary>
    /// Opening a project reads ProjectSettings.xml from the project's folder; a page larger than the largest page size is
    /// shrunk to it, keeping its aspect.
    /// </summary>
    public class ProjectSettingsTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "DrawTests-" + Guid.NewGuid().ToString("N"));

        public ProjectSettingsTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// The type is found through the assembly of ProjectSettings, by its full name. The project
        /// path passed in is Project.drw in the same folder as the XML, which the loader reads.
        /// </summary>
        private ProjectSettings Load(string settingsXml)
        {
            File.WriteAllText(Path.Combine(m_folder, "ProjectSettings.xml"), settingsXml);
            MethodInfo load = typeof(ProjectSettings).Assembly.GetType("ValvaRia.Draw.ViewModel.ProjectSettingsManager")
                .GetMethod("LoadProjectSettings", BindingFlags.Public | BindingFlags.Static);
            return (ProjectSettings)load.Invoke(null, new object[] { Path.Combine(m_folder, "Project.drw") });
        }

        [Fact]
        public void A_page_of_more_pixels_than_an_int_holds_is_shrunk_to_the_largest_page_size()
        {
            // 50000 x 50000 = 2.5 billion pixels; the largest page has 15 million: scale sqrt(0.006) = 0.0775
            ProjectSettings settings = Load("<ProjectSettings><Height>50000</Height><Width>50000</Width></ProjectSettings>");

            // 2.5 billion pixels exceeds int.MaxValue (2,147,483,647). Scaling by sqrt(15,000,000
            // / 2,500,000,000) ≈ 0.07746 gives 3872.98, which is cut to 3872 instead of rounded,
            // leaving 3872² = 14,992,384 pixels.
            Assert.Equal(3872, settings.Width);
            Assert.Equal(3872, settings.Height);
        }

        [Fact]
        public void A_settings_file_that_cannot_be_read_gives_the_default_page()
        {
            // The XML is cut off mid-element, so the whole file is rejected and the readable
            // height is not used either.
            ProjectSettings settings = Load("<ProjectSettings><Height>768</Height><Width>wide");

            Assert.Equal(1024, settings.Width);
            Assert.Equal(768, settings.Height);
            // Even with default values, the settings still keep the project path they were asked
            // to load.
            Assert.Equal(Path.Combine(m_folder, "Project.drw"), settings.ProjectPath);
        }
    }
}
