using System.IO;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// Two starts of VX for the session jobs: the driver's BackupGroup (the settings backup and a restore request, which
    /// the second start applies: RestoredGroup), MediaGroup (on the run's project) then SessionGroup, then
    /// SessionAgainGroup on what the first saved, where the user it added signs in, 096's Japan report plug-in on its
    /// project (JapanReportGroup: it opens the first project of that start), media renaming on the run's project
    /// (RenamingGroup, with the pattern SessionGroup saved) and live video (VideoGroup: last, as it leaves the device layer
    /// set up on the simulator it ends); the test classes of the collection "Session" read their notes.
    /// </summary>
    public sealed class SessionRun : VxRun
    {
        public SessionRun() : base("Backup+Media+Programs+Session", "Restored+SessionAgain+JapanReport+Renaming+Video") { }
    }

    [CollectionDefinition("Session")]
    public class SessionCollection : ICollectionFixture<SessionRun> { }

    [Collection("Session")]
    public class SessionTests
    {
        private readonly SessionRun vx;

        public SessionTests(SessionRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void A_user_added_signs_in_after_a_wrong_password_and_again_at_the_next_start()
        {
            Assert.True(vx.Seen.ContainsKey("signed in"), All);
            Assert.Contains(SessionGroup.NewUser + ":", vx.Seen["users listed"]);
            Assert.EndsWith("signed in: nobody", vx.Seen["wrong password"]);
            // signing in logs the operator out first: the project open before is closed with its windows
            Assert.StartsWith("project closed, windows 0 / ", vx.Seen["logged out"]);
            Assert.StartsWith(SessionGroup.NewUser + " / ", vx.Seen["signed in"]);
            Assert.Contains("[" + SessionGroup.NewUser + "]", vx.Seen["again signed in"]);
        }

        [Fact]
        public void The_service_host_window_saves_its_addresses_and_finds_no_service_host()
        {
            Assert.True(vx.Seen.ContainsKey("service host run"), All);
            Assert.Equal("as typed", vx.Seen["service host settings"]);
            Assert.Contains("No service host available!", vx.Seen["service host run"]);
        }

        [Fact]
        public void Remote_support_starts_the_remote_support_tool_installed_under_the_documents_root()
        {
            Assert.True(vx.Seen.ContainsKey("remote support"), All);
            Assert.Equal("/docs/Support/TeamViewer/TeamViewer.exe", vx.Seen["remote support"].Trim());
        }

        [Fact]
        public void A_layout_profile_is_saved_under_its_cleaned_name_and_deleted()
        {
            Assert.True(vx.Seen.ContainsKey("profiles deleted"), All);
            Assert.Contains("Night_s view", vx.Seen["profiles saved"]);
            Assert.DoesNotContain("Night_s view", vx.Seen["profiles deleted"]);
        }

        [Fact]
        public void The_service_tools_write_the_service_data_file()
        {
            Assert.True(vx.Seen.ContainsKey("service data"), All);
            string file = vx.Seen["service data"].Split(' ').Last(w => w.EndsWith(".zip"));
            Assert.True(File.Exists(file), file);
            // the program's log folder zipped (entry names stand in the zip's directory as plain text)
            string zip = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(file));
            File.Delete(file);
            Assert.Contains("Logs/", zip);
        }

        [Fact]
        public void The_licence_dialogs_ask_the_licence_server_and_show_its_refusal()
        {
            Assert.True(vx.Seen.ContainsKey("licence end"), All);
            Assert.Equal("True", vx.Seen["licence manager open"]);
            Assert.Contains("refused", vx.LicenceLog);
            Assert.Contains("License Key: invalid", vx.Seen["licence install"]);
            Assert.Contains("setLicensing_System=", vx.Seen["licensing system"]);
            Assert.Equal("Viewer valid=False", vx.Seen["licence end"]);
        }

        [Fact]
        public void The_settings_chosen_on_each_page_are_saved_and_shown_again_at_the_next_start()
        {
            Assert.True(vx.Seen.ContainsKey("settings again"), All);
            string[] before = vx.Seen["settings before"].Split('|'), chosen = vx.Seen["settings chosen"].Split('|');
            Assert.All(before.Zip(chosen, (b, c) => (b, c)), pair => Assert.NotEqual(pair.b, pair.c));
            Assert.Equal(vx.Seen["settings chosen"], vx.Seen["settings again"]);
            // short keys: the combination pressed, as its box writes it
            Assert.Contains("setKeyboardEntryMapping_Photo=Shift+Control+F7", vx.Seen["settings again"]);
            // auto naming: the format where a project has none; themes: the background image chosen (64 x 48), on the page
            // and on the main window, again when the next start opens the settings
            Assert.NotEqual(vx.Seen["settings pages before"], vx.Seen["settings pages chosen"]);
            Assert.EndsWith("|background=64x48", vx.Seen["settings pages chosen"]);
            Assert.Equal("64x48", vx.Seen["main background"]);
            Assert.Equal("64x48", vx.Seen["main background again"]);
            Assert.Equal(vx.Seen["settings pages chosen"], vx.Seen["settings pages again"]);
        }

        [Fact]
        public void Exit_from_the_menu_ends_the_program_and_the_next_start_comes_up()
        {
            Assert.Equal("clicked", vx.Seen["exit"]);
            Assert.True(vx.Ended);
            Assert.Equal("done", vx.Seen["group SessionAgain"]);
        }
    }
}
