using System.IO;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// In the first start of the collection "Session": the map, photo resize and macros (the driver's MediaGroup); in the
    /// second, media renaming (RenamingGroup), live video and playback (VideoGroup).
    /// </summary>
    [Collection("Session")]
    public class MediaTests
    {
        private readonly SessionRun vx;

        public MediaTests(SessionRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        private string Database => Path.GetDirectoryName(vx.Project);

        [Fact]
        public void The_map_receives_the_project_from_VX_and_its_selection_is_selected_in_VX()
        {
            Assert.True(vx.Seen.ContainsKey("map selected"), All);
            // VX's message queue moves to a free port when its own is taken: the map is given the port it holds
            Assert.Matches(@"PeldeVex[/\\]PeldeVex\.exe .*/mq localhost (\d+) / VX MQ port \1$", vx.Seen["map started"]);
            Assert.Contains("P1: Section H1, Section H2, Node S1, Node S2, Node S3", vx.Seen["map shows"]);
            Assert.Equal("H2", vx.Seen["map selected"]);
        }

        [Fact]
        public void Photo_resize_makes_the_photos_of_the_folder_chosen_smaller()
        {
            Assert.True(vx.Seen.ContainsKey("photos resized"), All);
            Assert.Contains("1 photos", vx.Seen["photo resize asks"]);
            Assert.Equal("H1_BAB.jpg 1000x750", vx.Seen["photos resized"]);
        }

        [Fact]
        public void The_macro_manager_saves_a_macro_that_runs_its_actions_from_the_list()
        {
            Assert.True(vx.Seen.ContainsKey("macro run"), All);
            // the macro file holds the macro and its two actions, the list shows it; the catalog's start code is the start node
            Assert.Contains(MediaGroup.MacroName, vx.Seen["macro file"]);
            Assert.Equal(MediaGroup.MacroName + " / start code BCD", vx.Seen["macro list"]);
            // the wait action took its second; the observation action asks the distance (no number: asked again) and adds
            // the start observation at it to H2's inspection: code, distance, the catalog's start flag and text
            Assert.True(int.Parse(vx.Seen["macro waited"]) >= 1000, vx.Seen["macro waited"]);
            Assert.Equal("True 1.7.5", vx.Seen["macro distance refused"]);
            Assert.Equal("BCD@0  |BCD@1.75 2 Start node|BAB@5.5  |BDB@12.25  ", vx.Seen["macro run"]);
        }

        [Fact]
        public void Media_renaming_names_the_photo_file_and_its_record_by_the_pattern_the_settings_saved()
        {
            Assert.True(vx.Seen.ContainsKey("renamed media"), All);
            Assert.Contains("<SelectedPresetName>Object key</SelectedPresetName>", vx.Seen["renaming settings"]);
            Assert.Equal("H1_BAB.jpg", vx.Seen["renaming before"]);
            // the pattern {OBJ_Key}_{#seq}: the section's key and the media's running number, on disk and in the database
            Assert.Equal("H1_1.jpg", vx.Seen["renaming after"]);
            Assert.Equal("H1_1.jpg", vx.Seen["renamed media"]);
        }

        [Fact]
        public void Live_video_runs_on_the_chosen_devices_and_a_clip_plays_and_gives_a_photo()
        {
            Assert.True(vx.Seen.ContainsKey("clip photo"), All);
            // the devices chosen on the settings dialog: the software OSD renderer for live video, the Virtual OSD in the device layer
            Assert.Equal("OSD_Renderer started True / OSD Virtual OSD|---|---|---|---", vx.Seen["live video device"]);
            // the overlay configuration chosen on the OSD page is the active one; the section chosen while live video runs
            // shows its project bar through the section window's OSD panel on the device layer: the configuration's line
            // (project, section, its length from the third field on at the right) reaches the Virtual OSD's driver
            Assert.Equal("Standard_ENGLISH.xml", vx.Seen["osd overlay active"]);
            Assert.Equal("panel on the device layer / Device_WCVirtualOSD: P1|H1|30.00||||||3|", vx.Seen["project bar"]);
            // the distance the device layer sets comes back from the simulator's process
            Assert.Equal("12.5", vx.Seen["distance read"]);
            // the ffmpeg clip (3 s, 320 x 240) opened, played, and its frame taken
            Assert.Equal("Success 00:00:03", vx.Seen["clip opened"]);
            Assert.Matches(@"^True [12] s H1_clip\.jpg 320x240$", vx.Seen["clip photo"]);
        }
    }
}
