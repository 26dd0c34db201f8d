using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>One start of ValvaRia VX as installed, shared by the tests of its start.</summary>
    public class VxStartTests : IClassFixture<VxRun>
    {
        private readonly VxRun vx;

        public VxStartTests(VxRun vx) => this.vx = vx;

        [Fact]
        public void The_operator_signs_in_and_the_licence_check_refuses_without_an_exception()
        {
            Assert.Contains(vx.Seen, s => s.Key.StartsWith("dialog") && s.Value.StartsWith("LoginDialogView"));
            Assert.Equal("Viewer", vx.Seen["licence mode"]);
            Assert.Equal("False", vx.Seen["licence valid"]);
            Assert.Equal("#0123456789", vx.Seen["status licence"]);
            Assert.True(vx.Ended);
            Assert.DoesNotMatch("(?i)unhandled exception", vx.Output);
        }

        [Fact]
        public void The_start_splash_thread_ends_after_the_start()
        {
            // VX closes the splash while the licence notice modal to it is open: the splash goes once the notice is answered
            Assert.Equal("ended", vx.Seen["splash thread"]);
        }

        [Fact]
        public void Behind_the_check_the_main_window_shows_the_user_and_the_system_database()
        {
            Assert.Equal("True", vx.Seen["visible"]);
            Assert.Contains("[Operator]", vx.Seen["title"]);
            Assert.Equal(@"local\WCSYS.DB3", vx.Seen["status system database"]);
        }

        [Fact]
        public void A_ribbon_tool_runs_its_command()
        {
            // the ribbon's "Manage projects" (PROJECT_LIST): its click reaches the main window's tool switch, which opens the project manager
            string seen = string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));
            Assert.True(vx.Seen.TryGetValue("ribbon tool", out string tool), seen);
            Assert.Equal("Manage projects enabled=True", tool);
            Assert.True(vx.Seen.TryGetValue("ribbon tool dialog", out string dialog), seen);
            Assert.Equal("ProjectManager", dialog);
        }
    }
}
