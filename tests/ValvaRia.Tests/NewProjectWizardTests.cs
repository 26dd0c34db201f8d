/*
 * Builds a section template and its table of contents on disk, lets the wizard create a default
 * job in a new project database, then opens that database as a project and checks the job and the
 * project's current section template. The template's detail_job view binds two JOB columns, and
 * its DefaultValues scope gives them Survey and 99; the table of contents links the template id to
 * section.xml and to the section catalog. The template directory is a static setting, so it stays
 * pointed at this test's folder after the test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI.NewProject;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The new project wizard's default job: built from the chosen section template's job defaults,
    /// it carries the chosen catalogs and templates, and the opened project takes its templates from it.
    /// </summary>
    public class NewProjectWizardTests
    {
        /// <summary>
        /// These fixed ids let the template XML, the table of contents and the chosen guids all
        /// refer to the same template and catalog.
        /// </summary>
        private static readonly Guid SectionTemplate = Guid.Parse("bbbbbbbb-0000-0000-0000-0000000000a1");
        private static readonly Guid SectionCatalog = Guid.Parse("11111111-0000-0000-0000-0000000000a1");

        private static string TemplateXml() => $@"<?xml version=""1.0"" encoding=""utf-8""?>
<Template ModelVersion=""3.0"">
  <SupportedIdentifiers><TemplateIdentifier Id=""{SectionTemplate}"" Language=""de"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>
  <AssignedCatalogs><Catalog Id=""{SectionCatalog}"" TemplateIdentifier=""{SectionTemplate}"" /></AssignedCatalogs>
  <View Name=""detail_job"" Kind=""Detail"">
    <BoundObject ObjectName=""JOB"" />
    <Column Ordinal=""1"" DataType=""Text""><BoundProperty ObjectName=""JOB"" PropertyName=""JOB_Purpose"" /></Column>
    <Column Ordinal=""2"" DataType=""Text""><BoundProperty ObjectName=""JOB"" PropertyName=""JOB_Key"" /></Column>
  </View>
  <DefaultValues>
    <DefaultValueScope ObjectName=""JOB"">
      <DefaultValueItem View=""detail_job"" Value=""Survey""><BoundProperty ObjectName=""JOB"" PropertyName=""JOB_Purpose"" /></DefaultValueItem>
      <DefaultValueItem View=""detail_job"" Value=""99""><BoundProperty ObjectName=""JOB"" PropertyName=""JOB_Key"" /></DefaultValueItem>
    </DefaultValueScope>
  </DefaultValues>
  <Name>SectionTemplate</Name>
</Template>";

        [Fact]
        public void TheDefaultJobTakesTheTemplatesDefaultsAndTheProjectOpensWithItsTemplate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxnewproject-" + Guid.NewGuid().ToString("N"));
            string templates = Path.Combine(folder, "Templates");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "section.xml"), TemplateXml());
            // The table of contents leads from the template id to section.xml; its AssignedCatalog
            // repeats the catalog that the template itself lists.
            File.WriteAllText(Path.Combine(templates, "WCTemplate.toc"), $@"<WCTemplateTOC>
  <IdNameRelation TemplateId=""{SectionTemplate}"" FileXml=""section.xml"" Key=""SectionTemplate"" Version=""1"" SystemOfUnits=""Metric"">
    <AssignedCatalog CatalogId=""{SectionCatalog}"" OrdinalIndex=""1"" Country=""DE"" Language=""de"" />
  </IdNameRelation>
</WCTemplateTOC>");
            TemplateCatalogProvider.TemplateDirectory = templates;
            ConnectionInfo info = ProjectTests.NewDatabase(folder, "WCUSER", "Project.db3");
            var chosen = new CatalogTemplateModelGuids { SectionCatalogGuid = SectionCatalog, SectionTemplateGuid = SectionTemplate };

            // The wizard's window reads the licence, which refuses here: its job creation runs on a
            // wizard whose window was never built (the tests begin behind the licence check).
            var wizard = (NewProjectWizard)FormatterServices.GetUninitializedObject(typeof(NewProjectWizard));
            // The job is inserted and committed on its own connection, which is disposed before
            // the project opens, so the project reads the job from the database file.
            using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
            {
                userDatabase.Insert(wizard.CreateDefaultJob(userDatabase, chosen));
                userDatabase.Commit();
            }

            var project = WCProject.OpenUserDatabase(null, new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false));
            // Finding the job by this type shows that the project takes the wizard's job as its
            // default job of that type.
            var job = project.GetDefaultJob("TVI");
            // The template's default fills the purpose; the wizard's own key wins over the template's.
            Assert.Equal("Survey", job.JOB_Purpose);
            Assert.Equal("01", job.JOB_Key);
            Assert.Equal(SectionCatalog, job.JOB_DefSectionCat_REF);
            // The project resolves its section template from what the job carries, so the template
            // must match the chosen template guid.
            Assert.Equal(SectionTemplate, project.CurrentTemplateSection.Id());
        }
    }
}
