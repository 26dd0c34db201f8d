using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>The laser scan on a section of known size (the driver's LaserScanGroup, in the start "Tools").</summary>
    [Collection("Tools")]
    public class LaserScanTests
    {
        private readonly ToolsRun vx;

        public LaserScanTests(ToolsRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void The_laser_scan_program_gets_the_sections_size_as_its_expected_diameter()
        {
            Assert.True(vx.Seen.ContainsKey("laser scan window"), All);
            // H1's size 299.6 mm, rounded to whole millimetres; the observation's clip; H1 from S1 to S2 (no flow or inspection direction given); metres;
            // the report header's section and I-H1's start date (the live camera group's recording sets it anew)
            Assert.Matches(@"^300 mm / H1_laser\.mpg / S1-S2 / unit m / header H1 \d{4}-\d{2}-\d{2}$", vx.Seen["laser scan configuration"]);
            // the clip's index file, beside the clip in the project's section videos, with the laser type VX keeps there
            Assert.Equal("H1_laser.txt [Application] LaserType=0", vx.Seen["laser scan index"]);
            // the program shows the clip and that diameter, and sends no "diameterMissing": the laser scan flag stays
            Assert.Equal("ValvaRia LaserScan - H1_laser.mpg 300 mm / flag True", vx.Seen["laser scan window"]);
        }
    }
}
