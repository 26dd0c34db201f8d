using System;
using System.Globalization;
using Xunit;

namespace VX.Tests
{
    /// <summary>The inspection direction flip and the pipeline split (the driver's InspectionToolsGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class InspectionToolsTests
    {
        private readonly ToolsRun vx;

        public InspectionToolsTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_inspection_editor_flips_the_direction_and_saves_it()
        {
            // I-H2 downstream (1): the flip (shown to a level 9 user in the read-only editor) turns it upstream, save stores
            // it; flipped back it is downstream again. The observations keep their distances (this editor does not reverse them)
            Assert.Equal("flip visible=True enabled=True cell 1>2 save=True saved I-H2:2 BCD@0|BAB@5.5|BDB@12.25 | "
                + "flip visible=True enabled=True cell 2>1 save=True saved I-H2:1 BCD@0|BAB@5.5|BDB@12.25", vx.Seen["flip inspection"]);
        }

        [Fact]
        public void An_inspection_without_a_direction_has_nothing_to_flip()
        {
            // I-H1 has no direction: the flip stays off, and so does save in the read-only editor
            Assert.Equal("enabled=False save=False", vx.Seen["flip without direction"]);
        }

        [Fact]
        public void A_new_manhole_splits_a_section_in_two()
        {
            // 50 m from the upper node is past H2's 40 m: the rest is 0; at 15 m the rest is 25
            Assert.Equal("50: 50+0 15: 15+25 node S2a section H3", vx.Seen["pipeline split dialog"]);
            Assert.Equal("H1:S1>S2:30|H2:S2>S2a:15|H3:S2a>S3:25 nodes S1|S2|S2a|S3 inspections H1:I-H1|H2:I-H2|H3:-", vx.Seen["pipeline split"]);
        }

        [Fact]
        public void The_new_manhole_lies_at_the_split_distance()
        {
            // 15 m from S2 (1030 2000 99) along the line to S3 (1070 2000 98), sqrt(40 * 40 + 1) m away
            var point = vx.Seen["split manhole"].Substring(vx.Seen["split manhole"].IndexOf('(') + 1).TrimEnd(')').Split(' ');
            double along = 15 / Math.Sqrt(40 * 40 + 1);
            Assert.Equal(1030 + 40 * along, double.Parse(point[0], CultureInfo.InvariantCulture), 6);
            Assert.Equal(2000, double.Parse(point[1], CultureInfo.InvariantCulture), 6);
            Assert.Equal(99 - along, double.Parse(point[2], CultureInfo.InvariantCulture), 6);
        }
    }
}
