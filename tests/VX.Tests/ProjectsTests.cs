using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// One start of VX for the groups of jobs on the run's project, one after another (the driver's ProjectsGroup,
    /// ObjectToolsGroup, FormsGroup, AnalystGroup, ObjectDialogsGroup, ObjectWindowsGroup, ObjectDataGroup, ProjectWorkGroup, ProjectAdminGroup: it closes and reopens the project; DocumentsGroup, ObservationDragGroup): the test classes of the collection "Project" read its notes.
    /// </summary>
    public sealed class ProjectsRun : VxRun
    {
        public ProjectsRun() : base("Projects+ObjectTools+Forms+Analyst+ObjectDialogs+ObjectWindows+ObjectData+ProjectWork+ProjectAdmin+Documents+ObservationDrag") { }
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
            // the open-project panel no longer covers the section window, whose list shows the project's sections
            Assert.Equal("panel=False rows=H1|H2", vx.Seen["sections shown open"]);
            // with H1 current, its observations as the observations list shows them
            Assert.Equal("BCD|BAB|BDB", vx.Seen["observations shown"]);
            // a click on P1 in the project list opens it again
            Assert.Equal("P1", vx.Seen["project list click"]);
            Assert.Equal("panel=False rows=H1|H2", vx.Seen["sections shown list"]);
        }
    }
}
