using Xunit;

namespace VX.Tests
{
    /// <summary>In the start of the collection "Project": the project's administration (the driver's ProjectAdminGroup: it closes and reopens the project).</summary>
    [Collection("Project")]
    public class ProjectAdminTests
    {
        private readonly ProjectsRun vx;

        public ProjectAdminTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_backup_of_the_project_database_restores_what_it_held()
        {
            // backup now copies the database files into a Manual backup
            Assert.Equal("Manual:P1.db3,P1_Meta.db3", vx.Seen["backup now"]);
            // H2's length changed after it, the restore brings the backup's value back (after a Restore backup of the changed one)
            Assert.Equal("H1:30,H2:99", vx.Seen["sections before restore"]);
            Assert.Equal("H1:30,H2:40", vx.Seen["sections after restore"]);
            Assert.Equal("Manual|Restore", vx.Seen["backups after restore"]);
        }

        [Fact]
        public void Manage_projects_lists_the_project_and_opens_it_after_it_was_closed()
        {
            // (with the project the ProjectWork group made before)
            Assert.Contains("P1 SQLite", vx.Seen["manage projects"].Split('|'));
            Assert.Equal("True", vx.Seen["project closed"]);
            Assert.Equal("P1 H1:30,H2:40", vx.Seen["opened from the list"]);
            Assert.Equal("P1 H1:30,H2:40", vx.Seen["refreshed"]);
            Assert.Contains("P1", vx.Seen["project list"].Split('|'));
        }
    }
}
