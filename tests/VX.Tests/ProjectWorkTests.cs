using Xunit;

namespace VX.Tests
{
    /// <summary>In the start of the collection "Project": work on projects and their objects (the driver's ProjectWorkGroup).</summary>
    [Collection("Project")]
    public class ProjectWorkTests
    {
        private readonly ProjectsRun vx;

        public ProjectWorkTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_new_project_is_made_on_the_installed_template_and_opens()
        {
            // the wizard's settings page offers the installed catalog's country, language (named as the system database lists them)
            // and standard, and picks its catalog and template
            Assert.Equal("P2|United Kingdom (UK)|English (ENG)|WRC_MSCC-5", vx.Seen["new project: settings"]);
            Assert.Equal("WRC_MSCC-5_UK_ENG_SEC|WRC_MSCC-5_UK_ENG_SEC|WRC_MSCC-5_UK_ENG_SEC|WRC_MSCC5_UK (v1, Metric)|True", vx.Seen["new project: catalogs and templates"]);
            // its database holds the project and its default job on that template and catalog
            Assert.StartsWith("P2|01|5e3a0c1d-7b11-4f0e-9a51-0c0ffee00001|5e3a0c1d-7b11-4f0e-9a51-0c0ffee000c1|", vx.Seen["new project: database"]);
            Assert.EndsWith("/P2/DB/P2.db3", vx.Seen["new project: database"]);
        }

        [Fact]
        public void A_project_file_handed_over_by_the_file_loader_opens()
        {
            Assert.Equal("RanToCompletion P1", vx.Seen["shell"]);
        }

        [Fact]
        public void The_project_reopens_on_the_template_it_was_changed_to()
        {
            Assert.Equal("WRC_MSCC5_UK", vx.Seen["template before"]);
            // (the inspections of P1: I-H1, I-H2 and any an earlier group of the start made)
            Assert.StartsWith("P1 WRC_MSCC5_UK_LFD project=5e3a0c1d-7b11-4f0e-9a51-0c0ffee00002 ", vx.Seen["template after"]);
            Assert.Contains("I-H1:5e3a0c1d-7b11-4f0e-9a51-0c0ffee00002", vx.Seen["template after"]);
            Assert.Contains("I-H2:5e3a0c1d-7b11-4f0e-9a51-0c0ffee00002", vx.Seen["template after"]);
        }
    }
}
