using Xunit;

namespace VX.Tests
{
    /// <summary>The documents panel's add and delete tools on H1 (the driver's DocumentToolsGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class DocumentToolsTests
    {
        private readonly ToolsRun vx;

        public DocumentToolsTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_add_tool_copies_the_chosen_file_for_the_section_and_the_delete_tool_removes_it()
        {
            Assert.Equal("H1:inspection-plan.txt:UKN:kept inspection-plan.txt=plan for H1 shown 1", vx.Seen["document tool added"]);
            Assert.Equal("deleted, shown 0", vx.Seen["document tool deleted"]);
        }
    }
}
