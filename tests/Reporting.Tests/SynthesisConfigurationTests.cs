using System;
using System.IO;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The synthesis report's catalog group configuration, seeded from the shared copy when the report center opens.</summary>
    public class SynthesisConfigurationTests
    {
        [Fact]
        public void SharedConfigurationBeingSavedByAnotherUserDoesNotStopTheReportCenter()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxsynthesis-" + Guid.NewGuid().ToString("N"));
            string shared = Directory.CreateDirectory(Path.Combine(root, "Shared", "Misc", "Report", "Synthesis_configuration")).FullName;
            string project = Directory.CreateDirectory(Path.Combine(root, "Project")).FullName;
            var service = new CatalogGroupConfigurationService("EN13508", project, Path.Combine(root, "Shared"));

            // another user is saving the shared file
            using (var saving = new FileStream(Path.Combine(shared, "EN13508.XML"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                service.TryCopySharedConfigurationFileIfLocalNotExists();
            }

            Assert.Empty(service.ReadConfiguration().Groups);
        }
    }
}
