using System.IO;
using Xunit;

namespace VX.Tests
{
    /// <summary>The project window: its project graph and its documents panel (the driver's ProjectWindowGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class ProjectWindowTests
    {
        private readonly ToolsRun vx;

        public ProjectWindowTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_project_window_shows_its_graph_and_the_projects_pictures()
        {
            Assert.Equal("P1 | " + Path.Combine(vx.Folder, "projects", "P1"), vx.Seen["project graph"]);
            Assert.Equal("tab PRJ (Project), shown: PRJ", vx.Seen["project documents"]);
            Assert.Equal("PRJ_PI:site-overview.png:kept copy {Width=40, Height=30} shown 1", vx.Seen["project picture added"]);
        }

        [Fact]
        public void A_deleted_project_picture_goes_to_the_trash_and_leaves_the_panel()
        {
            Assert.Equal("deleted, picture in the trash, shown 0", vx.Seen["project picture deleted"]);
        }
    }
}
