/*
 * Two tests of the project media renaming. The first seeds a project database with one section
 * between two node references, one job numbered 7 and one inspection. It builds a
 * MediaNameProvider whose section photo pattern uses both node references and calls the internal
 * RenamingDatabaseHelper through reflection. The inspection list it returns must carry the
 * section, its nodes and the job number. The second test creates a MediaRenamingFacade without
 * running its constructor and injects a settings model holding one active report preset. It then
 * checks IsReportPresetValid with and without a node PDF pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.MediaRenaming;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The project media renaming (MEDIA_RENAMING_SECTION): the section inspections it renames the media of, read with
    /// the fields the naming pattern needs.
    /// </summary>
    public class MediaRenamingTests
    {
        [Fact]
        public void A_pattern_naming_media_by_the_sections_nodes_reads_the_section_inspections()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vxrenaming-" + Guid.NewGuid().ToString("N"));
            ConnectionInfo info = ProjectTests.NewDatabase(folder, "WCUSER", "Project.db3");
            // The node references are bare Guids; no node rows are added, so the assertions read
            // them from the section's own fields.
            Guid from = Guid.NewGuid(), to = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "North", PRJ_Path = folder };
                context.AddToPROJECT(project);
                var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "TV", JOB_Type = "TVI", JOB_Number = "7" };
                context.AddToJOB(job);
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "H1", OBJ_Type = "SEC", OBJ_FromNode_REF = from, OBJ_ToNode_REF = to, PROJECT = project };
                context.AddToSECTION(section);
                context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = section, JOB = job });
                // The seed context is disposed before the helper reads through a connection and
                // context of its own.
                context.SaveChanges();
            }

            // section photos named from the section's start and end nodes
            var provider = new MediaNameProvider(new Pattern { Name = "Nodes", SectionPhotoPatternModel = new PatternModel("{OBJ_FromNode_REF}-{OBJ_ToNode_REF}_{#seq}") });
            // (the helper is the renaming's own, internal to its assembly)
            Type helperType = typeof(WCProject).Assembly.GetType("TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers.RenamingDatabaseHelper", true);
            // The helper is created with the provider built above as its one constructor argument.
            object helper = Activator.CreateInstance(helperType, provider);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                // The method takes the context, the renaming action and null as its third
                // argument, and its result is cast to a List of SECINSP.
                var inspections = (List<SECINSP>)helperType.GetMethod("GetSectionInspectionsToProceed").Invoke(helper, new object[] { context, RenamingAction.Section, null });

                // The inspection's SECTION and JOB navigations must be filled in, since the
                // assertions below read through them.
                SECINSP inspection = Assert.Single(inspections);
                Assert.Equal("H1", inspection.SECTION.OBJ_Key);
                Assert.Equal(from, inspection.SECTION.OBJ_FromNode_REF);
                Assert.Equal(to, inspection.SECTION.OBJ_ToNode_REF);
                Assert.Equal("7", inspection.JOB.JOB_Number);
            }
        }

        [Fact]
        public void An_asset_report_preset_needs_the_section_and_node_PDF_patterns()
        {
            // The preset starts valid, with both the section and the node PDF pattern set.
            var preset = new ReportPresetModel { IsActive = true, SectionPDFPattern = new PatternModel("{OBJ_Key}"), NodePDFPattern = new PatternModel("{OBJ_Key}") };
            // (the facade's constructor reads the settings file, and the program's pattern file is not installed here)
            if (MediaNameProvider.AvailablePatterns == null)
                MediaNameProvider.AvailablePatterns = new List<Pattern>();
            // GetUninitializedObject creates the facade without running any constructor, so its
            // fields keep their defaults until _config is set below.
            var facade = (MediaRenamingFacade)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MediaRenamingFacade));
            // Only _config is set, holding a settings model whose single preset is the one above.
            typeof(MediaRenamingFacade).GetField("_config", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(facade, new RenamingPatternViewModel { ReportPresets = new List<ReportPresetModel> { preset } });

            Assert.True(facade.IsReportPresetValid(true));
            // A node inspection PDF pattern does not stand in for the node PDF pattern: with the
            // latter removed, the preset is invalid.
            preset.NodePDFPattern = null;
            preset.NodeInspPDFPattern = new PatternModel("{INS_Key}");
            Assert.False(facade.IsReportPresetValid(true));
        }
    }
}
