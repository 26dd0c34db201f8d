/*
 * Tests the synthesis report's catalog group configuration in a project folder next to a shared
 * folder, both under a temporary root. The first test holds the shared configuration file open
 * exclusively while the service tries to copy it, and expects no exception and an empty
 * configuration. The second test saves one group, opens the group editor control on a test
 * catalog, adds a group through the control's private list, discards, then saves, and expects only
 * the saved group to remain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using TORLATIX.ValvaRia.Reporting.UI.ObservationClassification;
using TORLATIX.ValvaRia.Standards;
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
            // This is the layout the service expects under its shared root: Misc, Report,
            // Synthesis_configuration, with one file per standard.
            string shared = Directory.CreateDirectory(Path.Combine(root, "Shared", "Misc", "Report", "Synthesis_configuration")).FullName;
            string project = Directory.CreateDirectory(Path.Combine(root, "Project")).FullName;
            var service = new CatalogGroupConfigurationService("EN13508", project, Path.Combine(root, "Shared"));

            // another user is saving the shared file
            using (var saving = new FileStream(Path.Combine(shared, "EN13508.XML"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // Called while the file is locked; the test passes only if this does not throw.
                service.TryCopySharedConfigurationFileIfLocalNotExists();
            }

            // No local copy was made, so reading gives a configuration with no groups.
            Assert.Empty(service.ReadConfiguration().Groups);
        }

        [Fact]
        public void DiscardingGroupEditsKeepsTheSavedGroups()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxgroups-" + Guid.NewGuid().ToString("N"));
            string project = Directory.CreateDirectory(Path.Combine(root, "Project")).FullName;
            var service = new CatalogGroupConfigurationService("EN13508", project, Path.Combine(root, "Shared"));
            // This saved configuration, with one group named Cracks, is what the discard should
            // fall back to.
            service.SaveConfiguration(new CatalogGroupConfiguration { Groups = new List<CatalogGroup> { new CatalogGroup { Name = "Cracks", CatalogClasses = new List<CatalogClass>() } } });

            using (var catalog = new Standards.Tests.TestCatalog("UK_ENG_GROUPS_TEST", (long)CatalogStyleFlag.WellFormatted))
            using (var control = new ObservationCodesGroupControl())
            {
                string folder = catalog.Save();
                // backgroundLoad is false, so the catalog is loaded before Initialize returns.
                control.Initialize("EN13508", new CatalogHelper(catalog.Name, folder, Standards.Tests.TestCatalog.SchemaFolder, folder, backgroundLoad: false), project, Path.Combine(root, "Shared"));
                // a group added, then the changes discarded and saved
                ((BindingList<CatalogGroup>)typeof(ObservationCodesGroupControl).GetField("m_groups", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control))
                    .Add(new CatalogGroup { Name = "Roots", CatalogClasses = new List<CatalogClass>() });
                // Discarding comes before saving. The reverse order would save Roots.
                Click(control, "btnDiscardChanges_Click");
                Click(control, "btnSave_Click");
            }

            Assert.Equal(new[] { "Cracks" }, service.ReadConfiguration().Groups.Select(g => g.Name));
        }

        private static void Click(ObservationCodesGroupControl control, string handler) =>
            typeof(ObservationCodesGroupControl).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { control, EventArgs.Empty });
    }
}
