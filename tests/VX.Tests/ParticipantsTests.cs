using Xunit;

namespace VX.Tests
{
    /// <summary>Project participants in the global meta data editor (the driver's ParticipantsGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class ParticipantsTests
    {
        private readonly ToolsRun vx;

        public ParticipantsTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_meta_editor_lists_the_installed_participant_types()
        {
            // a list per type of the installed template's PARTTYPE but UKN (Client, Contractor, Owner), beside the others
            Assert.Equal("Clients|Contractors|Owners|Operators|Equipments|Work Order Groups|Work Order Processes", vx.Seen["participant lists"]);
        }

        [Fact]
        public void A_new_participant_is_saved_edited_and_assigned_to_the_job()
        {
            // entered in the contractors' list: type CON, name, city, country; the editor opened again lists it, not assigned
            Assert.Equal("CON:Drain Services Ltd:Leeds:UK edit=False", vx.Seen["participant saved"]);
            Assert.Equal("Drain Services Ltd hidden=False assigned=False", vx.Seen["participant listed"]);
            // the list's edit: the city changed and saved
            Assert.Equal("CON:Drain Services Ltd:York:UK", vx.Seen["participant edited"]);
            // its Assigned cell: P1's default job 01 gets the contractor (JOBPX), P1's meta database a copy; the row is marked
            Assert.Equal("CON:01 local CON:Drain Services Ltd:York:UK Drain Services Ltd hidden=False assigned=True", vx.Seen["participant assigned"]);
            // clicked again: the job's participant and the copy are gone
            Assert.Equal("jobs  local ", vx.Seen["participant unassigned"]);
        }

        [Fact]
        public void A_participant_edited_after_its_assignment_is_saved_to_the_global_meta_database_and_its_copy()
        {
            // the assignment's copy took the list's participant object into P1's meta database: its save left the global
            // meta database at York; the list reads its participants again after the assignment
            Assert.Equal("CON:Drain Services Ltd:Hull:UK local CON:Drain Services Ltd:Hull:UK Drain Services Ltd hidden=False assigned=True", vx.Seen["participant edited assigned"]);
        }
    }
}
