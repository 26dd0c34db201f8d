using Xunit;

namespace VX.Tests
{
    [Collection("Tools")]
    public class GroupExportTests
    {
        private readonly ToolsRun vx;

        public GroupExportTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The group export's handler links job 01 to the work group of the meta database (its synchronisation copies the
        /// group, its process and their link into P1's meta database; the synchroniser's save left each copied type
        /// "Added", so the group's save inserted the process again, failed unseen, and no job got a group); the wizard
        /// lists the group with its process, and its summary names the job and the group.
        /// </summary>
        [Fact]
        public void The_group_export_lists_the_work_group_linked_to_the_job()
        {
            Assert.True(vx.Seen.ContainsKey("group export summary"), string.Join(" | ", vx.Seen));
            Assert.Equal("Crew A:CCTV:01", vx.Seen["group export links"]);
            Assert.Equal("Crew A|CCTV|True", vx.Seen["group export groups"]);
            Assert.Equal("Job(s)=01; Group(s)=Crew A", vx.Seen["group export summary"]);
        }

        /// <summary>
        /// The export copies P1 into a new project database made with its own version row (the copy kept both version
        /// rows of the same key: "UNIQUE constraint failed: USRVER.VER_PK", nothing was copied) and gives the copied
        /// project a key of its own (with the copy's foreign keys enforced that threw); the upload's host, the target
        /// folder's root, is not reachable, and the wizard ends with errors.
        /// </summary>
        [Fact]
        public void The_group_export_copies_the_project_before_its_upload()
        {
            Assert.True(vx.Seen.ContainsKey("group export result"), string.Join(" | ", vx.Seen));
            Assert.Equal("P1~$1.db3: P1 H1,H2 6 1", vx.Seen["group export copy"]);
            Assert.StartsWith("Host: / not available!", vx.Seen["group export message"]);
            Assert.Equal("Project exported with errors!", vx.Seen["group export result"]);
        }
    }
}
