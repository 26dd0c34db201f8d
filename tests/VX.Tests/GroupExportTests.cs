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
    }
}
