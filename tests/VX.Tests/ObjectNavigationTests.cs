using Xunit;

namespace VX.Tests
{
    /// <summary>The section editor's next and previous and the lateral window (the driver's ObjectNavigationGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class ObjectNavigationTests
    {
        private readonly ToolsRun vx;

        public ObjectNavigationTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void Next_and_previous_move_the_section_editor_along_the_list()
        {
            // the list's order, then what the editor shows / the window's current section after each move: next from the
            // first row shows the second, next is off on the last, previous goes back, previous is off on the first
            string[] order = vx.Seen["section navigation"].Split(':')[0].Split(',');
            Assert.Equal(2, order.Length);
            string first = order[0], second = order[1];
            Assert.Equal($"{first},{second}: {first}/{first} next>{second}/{second} next(off)>{second}/{second} previous>{first}/{first} previous(off)>{first}/{first}",
                vx.Seen["section navigation"]);
        }

        [Fact]
        public void The_lateral_window_lists_the_projects_lateral_and_edits_it()
        {
            // L2, a section of type LAT on H1: listed, and the list's edit shows it (new, delete and save are off under the
            // refused licence, in the read-only project)
            Assert.Equal("L2", vx.Seen["lateral list"]);
            Assert.Equal("L2/L2 add=off,del=off,save=off", vx.Seen["lateral editor"]);
        }
    }
}
