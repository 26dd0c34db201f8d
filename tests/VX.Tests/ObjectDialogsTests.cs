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
            Assert.Contains("H1:-:1", vx.Seen["new inspection"]);
            Assert.Equal("H1:I-H1:|H2:-:1|H2:I-H2:", vx.Seen["moved inspection"]);
        }

        [Fact]
        public void The_observation_window_enters_edits_and_deletes_observations()
        {
            // BAB chosen: its clock is required (OK stays off), 13 is out of the catalog's range, 3 to 9 saves
            Assert.Equal("BAB Crack  at 7.5, OK enabled=False", vx.Seen["observation entry"]);
            Assert.Equal("2 fields, OK enabled False,True", vx.Seen["observation clock"]);
            Assert.Equal("BAB at 4.5", vx.Seen["observation edit"]);
            // code, distance (the distance dialog's), clock and the catalog's text of each, as saved
            Assert.Equal("BCD@0|BAB@5 2 \"Crack at 2 o'clock\"|BAB@8.25 3-9 \"Crack from 3 o'clock to 9 o'clock\"|BDB@12.25 deleted", vx.Seen["observations"]);
        }

        [Fact]
        public void The_global_meta_data_editor_shows_the_participants()
        {
            // a list per participant type of the installed template's PARTTYPE (VXInstall Participants.xml) beside the others
            Assert.Equal("Contractors|Owners|Clients|Operators|Equipments|Work Order Groups|Work Order Processes", vx.Seen["global meta"]);
        }
    }
}
