using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the jobs on projects and their objects (the driver's ProjectsGroup).</summary>
    public sealed class ProjectsRun : VxRun
    {
        public ProjectsRun() : base("Projects") { }
    }

    public class ProjectsTests : IClassFixture<ProjectsRun>
    {
        private readonly ProjectsRun vx;

        public ProjectsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_project_database_file_opens()
        {
            Assert.True(vx.Seen.ContainsKey("group Projects"), string.Join(" | ", vx.Seen));
            Assert.Contains("P1", vx.Seen["open project"]);
            Assert.Contains("SectionForm", vx.Seen["windows"]);
        }
    }
}
