using System.Linq;
using System.IO;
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
        /// rows of the same key: "UNIQUE constraint failed: USRVER.VER_PK", nothing was copied) and gives the copied project
        /// a key of its own (with the copy's foreign keys enforced that threw). It uploads it to the work group's share
        /// \\localhost\&lt;share&gt;\out: the plan's folders from the project's folder (under Mono the DB folder was taken for
        /// it, and Origin.txt's folder was missing), the copies under the typed name in DB (their folder was not made: none
        /// was uploaded), the plan as its editor read and saved it (it wrote transfer.xml, the wizard reads Transfer.xml;
        /// reading it on the share, Mono's URI resolver dropped the host: the editor said so and showed no plan), the
        /// uploaded project repointed (reopening the database on the share failed), the group's list of projects and the
        /// project's file list.
        /// </summary>
        [Fact]
        public void The_group_export_uploads_the_project_to_the_work_groups_share()
        {
            Assert.True(vx.Seen.ContainsKey("group export result"), string.Join(" | ", vx.Seen));
            Assert.Equal("P1~$1.db3: P1 H1,H2 6 1", vx.Seen["group export copy"]);
            Assert.Equal("(none)", vx.Seen["group export message"]);
            // the plan's editor shows the plan it made in the share (New plan..., \\Server)
            Assert.Equal(@"New plan... \\Server", vx.Seen["group export plan editor"]);
            Assert.Equal("Project successfully exported!", vx.Seen["group export result"]);
            foreach (string folder in new[] { "DB", "Misc/Exchange/Map", "Misc/Transfer", "Module/Sonar", "Picture/Sec", "Trash", "Video/Sec" })
                Assert.Contains("P1_CrewA/" + folder, vx.Seen["group export folders"].Split(','));
            string[] files = vx.Seen["group export files"].Split(',');
            foreach (string file in new[] { "Crew A.txt", "P1_CrewA.dir", "P1_CrewA/DB/P1_CrewA.db3", "P1_CrewA/DB/P1_CrewA_Meta.db3", "P1_CrewA/Misc/Transfer/Origin.txt",
                "P1_CrewA/Misc/Transfer/Transfer.xml", "P1_CrewA/Picture/Sec/H1_BAB.jpg", "Transfer.xml" })
                Assert.Contains("out/" + file, files);
            Assert.DoesNotContain(files, f => f.Contains("~$"));
            string[] uploaded = vx.Seen["group export uploaded"].Split(' ');
            Assert.Equal(new[] { "P1_CrewA", Path.Combine(vx.Folder, "projects", "P1_CrewA"), Path.Combine(vx.Folder, "projects", "P1_CrewA", "DB"), "P1_CrewA_Meta.db3", "H1,H2", "6", "Crew", "A" }, uploaded);
            string[] sent = vx.Seen["group export sent"].Split(new[] { " | " }, System.StringSplitOptions.None);
            Assert.StartsWith("0;", sent[0]);
            Assert.Contains("P1.db3", sent[0]);
            Assert.Equal("Crew A plan 1", sent[1]);
            Assert.Equal("P1_CrewA", sent[2]);
            // the project's file list: a line for each file copied into the share
            Assert.StartsWith(files.Count(f => f.StartsWith("out/P1_CrewA/")) + "|", sent[3]);
        }
    }
}
