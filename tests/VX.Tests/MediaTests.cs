using System.IO;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the media tools and macros (the driver's MediaGroup).</summary>
    public sealed class MediaRun : VxRun
    {
        public MediaRun() : base("Media") { }
    }

    public class MediaTests : IClassFixture<MediaRun>
    {
        private readonly MediaRun vx;

        public MediaTests(MediaRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void The_macro_manager_saves_a_macro_that_runs_its_actions_from_the_list()
        {
            Assert.True(vx.Seen.ContainsKey("macro run"), All);
            // the macro file holds the macro and its two actions, the list shows it
            Assert.Contains(MediaGroup.MacroName, vx.Seen["macro file"]);
            Assert.Contains(MediaGroup.Distance, vx.Seen["macro file"]);
            Assert.Equal(MediaGroup.MacroName, vx.Seen["macro list"]);
            // the wait action took its second; without a camera device the distance step stops the macro
            Assert.True(int.Parse(vx.Seen["macro run"].Split(' ')[0]) >= 1000, vx.Seen["macro run"]);
            Assert.EndsWith("device none", vx.Seen["macro run"]);
            string log = string.Concat(Directory.GetFiles(Path.Combine(vx.Folder, "TORLATIX", "ValvaRiaVX", "TORLATIX", "ValvaRiaVX", "Logs")).Select(File.ReadAllText));
            Assert.Contains("The execution of the macro has been stopped", log);
        }

        [Fact]
        public void The_map_starts_from_its_place_on_the_port_of_VX_message_queue()
        {
            Assert.True(vx.Seen.ContainsKey("map started"), All);
            // VX's message queue moves to a free port when its own is taken: the map is given the port it holds
            Assert.Matches(@"PeldeVex[/\\]PeldeVex\.exe .*/mq localhost (\d+) / VX MQ port \1$", vx.Seen["map started"]);
        }
    }
}
