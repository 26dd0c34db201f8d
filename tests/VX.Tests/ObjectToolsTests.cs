using Xunit;

namespace VX.Tests
{
    /// <summary>The tools on a project's objects (the driver's ObjectToolsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObjectToolsTests
    {
        private readonly ProjectsRun vx;

        public ObjectToolsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_manhole_symbol_is_added_for_the_manholes_it_names()
        {
            Assert.Contains("<string>S1</string>", vx.Seen["manhole symbols"]);
            Assert.Contains("S1-symbol.png", vx.Seen["manhole symbols"]);
        }

        /// <summary>
        /// The node wizard on S1 lists its part and entries (the refused licence adds none); its outlet
        /// made an inlet at 3 o'clock is saved into the project database; S1 saved as a preset keeps its part and
        /// entries, and a preset without a name is asked for one.
        /// </summary>
        [Fact]
        public void The_node_wizard_saves_the_entries_and_a_preset_of_S1()
        {
            Assert.StartsWith("S1[Inspections[", vx.Seen["node wizard"]);
            Assert.Contains("Node Parts[COV],Connections[1  Clock: 6,2  Clock: 12]]", vx.Seen["node wizard"]);
            Assert.Equal("1:INL@6|2:INL@3", vx.Seen["node entries"]);
            Assert.Equal("Please enter preset name.", vx.Seen["node preset unnamed"]);
            string preset = vx.Seen["node preset"];
            preset = preset.Substring(preset.IndexOf("<name>Two inlets</name>"));
            Assert.Matches("<part>\\s*<name>COV</name>\\s*<sortorder>1</sortorder>", preset);
            Assert.Matches("<entry>\\s*<name>INL</name>\\s*<sortorder>1</sortorder>", preset);
            Assert.Matches("<entry>\\s*<name>OUL</name>\\s*<sortorder>2</sortorder>", preset);
        }
    }
}
