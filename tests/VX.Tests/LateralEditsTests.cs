using Xunit;

namespace VX.Tests
{
    /// <summary>Laterals through the lateral window: L3 edited, saved and deleted (the driver's LateralEditsGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class LateralEditsTests
    {
        private readonly ToolsRun vx;

        public LateralEditsTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_lateral_window_saves_the_laterals_length_and_deletes_it()
        {
            // the list's pane shown in its tab group lists L3; the length typed is saved (the missing direction asked
            // first), the delete marks the row deleted and takes it out of the list (its save's message, without a refresh)
            Assert.Equal("dockableWindow7 at 0,0: L3", vx.Seen["lateral list shown"]);
            Assert.Contains("mandatory fields are missing: Direction", vx.Seen["lateral save asked"]);
            Assert.Equal("L3:5.75:H1:kept save=off", vx.Seen["lateral saved"]);
            Assert.Equal("deleted, listed: ", vx.Seen["lateral deleted"]);
        }
    }
}
