using Xunit;

namespace VX.Tests
{
    /// <summary>The section and node windows' commands (the driver's ObjectWindowsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObjectWindowsTests
    {
        private readonly ProjectsRun vx;

        public ObjectWindowsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void The_section_and_node_windows_show_their_objects_as_the_viewer_licence_allows()
        {
            // new and delete are off under the refused licence, edit opens the read-only editor (save off) with its
            // validation panel; the section's history and the copy dialog; the node window's entries and parts lists
            Assert.Equal("add=off,edit=on,del=off", vx.Seen["section list"]);
            Assert.StartsWith("H1>", vx.Seen["section editor"]);
            Assert.EndsWith("save=off,cancel=on validation shown=True", vx.Seen["section editor"]);
            // (H1's two entries, oldest last; newest first the entry of the observation the ObjectDialogs group deleted when
            // the window has read the history again since)
            Assert.EndsWith("Built|Relined", vx.Seen["section history"]);
            Assert.Contains("Pipe data", vx.Seen["section copy"]);
            Assert.Contains("nodeEntryControl: NOE_Key,NOE_Type | nodePartControl: NOP_Key,NOP_Type", vx.Seen["node window"]);
        }
    }
}
