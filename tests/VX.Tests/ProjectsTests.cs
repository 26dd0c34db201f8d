using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// One start of VX for the groups of jobs on the run's project, one after another (the driver's ProjectsGroup,
    /// ObjectToolsGroup, FormsGroup, AnalystGroup, ObjectDialogsGroup, ObjectWindowsGroup, ObjectDataGroup, ProjectWorkGroup, ProjectAdminGroup: it closes and reopens the project; DocumentsGroup): the test classes of the collection "Project" read its notes.
    /// </summary>
    public sealed class ProjectsRun : VxRun
    {
        public ProjectsRun() : base("Projects+ObjectTools+Forms+Analyst+ObjectDialogs+ObjectWindows+ObjectData+ProjectWork+ProjectAdmin+Documents") { }
    }

    [CollectionDefinition("Project")]
    public class ProjectCollection : ICollectionFixture<ProjectsRun> { }

    [Collection("Project")]
    public class ProjectsTests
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
