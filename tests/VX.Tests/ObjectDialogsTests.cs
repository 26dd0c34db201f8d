using Xunit;

namespace VX.Tests
{
    /// <summary>The dialogs of a project's objects (the driver's ObjectDialogsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObjectDialogsTests
    {
        private readonly ProjectsRun vx;

        public ObjectDialogsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_new_inspection_of_a_section_is_saved_and_moved_to_another_section()
        {
            Assert.Contains("H1:-:2", vx.Seen["new inspection"]);
            Assert.Equal("H1:I-H1:|H2:-:2|H2:I-H2:", vx.Seen["moved inspection"]);
        }

        [Fact]
        public void The_observation_window_enters_edits_and_deletes_observations()
        {
            Assert.EndsWith("at 7.5, OK enabled=False", vx.Seen["observation entry"]);
            Assert.EndsWith("at 4.5", vx.Seen["observation edit"]);
            Assert.Equal("BCD@0|BAB@4.5|BDB@12.25 deleted", vx.Seen["observations"]);
        }

        [Fact]
        public void The_global_meta_data_editor_shows_the_participants()
        {
            Assert.Equal("Operators|Equipments|Work Order Groups|Work Order Processes", vx.Seen["global meta"]);
        }
    }
}
