using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>The programs VX starts (the driver's ProgramsGroup, in the first start of the collection "Session").</summary>
    [Collection("Session")]
    public class ProgramsTests
    {
        private readonly SessionRun vx;

        public ProgramsTests(SessionRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void The_sonar_recorder_records_its_folder_on_the_observation_and_the_viewer_finds_it()
        {
            Assert.True(vx.Seen.ContainsKey("sonar viewer data"), All);
            // no sonar data yet: the viewer opens no window
            Assert.EndsWith(" False", vx.Seen["sonar viewer without data"]);
            // one recorder window (a second start opens none), in a folder of the section's key; no sonar unit answers
            Assert.Matches(@"^Sonar Recorder - .*[/\\]Module[/\\]Sonar[/\\]H\d_[0-9a-f-]{36} / windows 1$", vx.Seen["sonar recorder"]);
            Assert.Equal("Start record enabled False", vx.Seen["sonar connect"]);
            // closed with a sweep in its folder: the folder is the observation's sonar media, which the viewer finds
            Assert.Matches(@"^I-H\d \w+ (H\d_[0-9a-f-]{36}) / folder \1$", vx.Seen["sonar saved"]);
            Assert.Matches(@"[/\\]Module[/\\]Sonar[/\\]H\d_[0-9a-f-]{36} / 0001_250\.scnb$", vx.Seen["sonar viewer data"]);
        }

        [Fact]
        public void Spirallo_lists_the_inspections_measurement_and_starts_the_ToF_viewer_on_it()
        {
            Assert.True(vx.Seen.ContainsKey("spirallo viewer shows"), All);
            // of the two measurements, the one that measured nothing is not listed
            Assert.Equal("1 2026_12_01_09_30_00.ini", vx.Seen["spirallo list"]);
            // the viewer gets the measurement file and the report settings VX wrote beside it (the section H1 in its header)
            Assert.Matches(@"^ValvaRia\.Spirallo\.Tof\.exe \S*[/\\]Module[/\\]Spirallo[/\\]2026_12_01_09_30_00\.ini \S*[/\\]2026_12_01_09_30_00SpiralloConfig\.json$", vx.Seen["spirallo viewer"]);
            Assert.Contains("\"Cell05Value\":\"H1\"", vx.Seen["spirallo settings"]);
            Assert.Equal("ValvaRia Spirallo ToF - 2026_12_01_09_30_00.ini 2026_12_01_09_30_00SpiralloConfig.json 3 values", vx.Seen["spirallo viewer shows"]);
        }

        [Fact]
        public void CleverScan_is_started_on_VXs_queue_initialised_switched_to_JSON_and_given_the_node_part_types()
        {
            Assert.True(vx.Seen.ContainsKey("cleverscan received"), All);
            Assert.Matches(@"^CleverScan\.exe --scanningmode --host=localhost --port=\d+$", vx.Seen["cleverscan started"]);
            string received = vx.Seen["cleverscan received"];
            // INIT after its OPENED, the JSON protocol (2) after its INITIALIZED; its PROTOCOL_SELECTED switches VX to JSON
            Assert.StartsWith("INIT SELECT_PROTOCOL;2 { \"type\": \"INITIALIZE_PARTS\"", received);
            Assert.EndsWith("/ VX speaks Json", received);
            // the template's part type COV ("Cover") with the fields of its detail view detail_n_part_cov
            Assert.Contains("\"parts_template\": [ { \"key\": \"COV\", \"label\": \"Cover\", \"parameters\": [ { \"key\": \"NOP_Material\", \"label\": \"Material\", \"type\": \"TXT\"", received);
        }

        [Fact]
        public void The_laser_scan_program_started_on_the_observations_clip_finds_no_diameter_and_VX_takes_the_laser_scan_flag_off()
        {
            Assert.True(vx.Seen.ContainsKey("laser scan"), All);
            Assert.EndsWith(" flag True", vx.Seen["laser scan before"]);
            // the program's "diameterMissing" (H1 has no size) clears the flag; the scan is not registered a second time, and
            // the clip's index file beside it gets the laser type (0: no Spirallo index)
            Assert.StartsWith("flag False / CLI H1_clip.mpg, LSC H1_clip.txt / index ", vx.Seen["laser scan"]);
            Assert.EndsWith("[Application] LaserType=0", vx.Seen["laser scan"]);
        }

        [Fact]
        public void The_photo_assistant_gets_the_photo_and_the_inspections_values_and_reports_its_closing()
        {
            Assert.True(vx.Seen.ContainsKey("photo assistant closed"), All);
            // VALVARIA; language; request (none asked); the photo; H1 has no size, its observation no clock, its inspection no
            // direction and camera: 300 mm, clock 3, upstream (1), "not-defined"
            Assert.Matches(@"^Photo assistant - (\S+) / VALVARIA;\w+;;\S*[/\\]Picture[/\\]Sec[/\\]\1;300;M;3;1;not-defined\.txt$", vx.Seen["photo assistant"]);
        }
    }
}
