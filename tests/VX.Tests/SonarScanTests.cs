using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VX.Tests
{
    /// <summary>The sonar viewer's analysis (the driver's SonarScanGroup, in the start "Tools").</summary>
    [Collection("Tools")]
    public class SonarScanTests
    {
        private readonly ToolsRun vx;

        public SonarScanTests(ToolsRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void The_sonar_viewer_measures_the_debris_of_each_recorded_sweep()
        {
            Assert.True(vx.Seen.ContainsKey("sonar frame"), All);
            // a segment filled up to half the radius below the centre: 19.55 % of the pipe, drawn in brown below the profile
            Match first = Regex.Match(vx.Seen["sonar scan 1"], @"^1/2 ([\d.,]+) % 512x512 debris (\d+) profile (\d+)$");
            Assert.True(first.Success, vx.Seen["sonar scan 1"]);
            Assert.InRange(float.Parse(first.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture), 18.5f, 20.5f);
            Assert.True(int.Parse(first.Groups[2].Value) > 5000 && int.Parse(first.Groups[3].Value) > 500, vx.Seen["sonar scan 1"]);
            // the clean pipe: no debris
            Assert.Matches(@"^2/2 0 % 512x512 debris 0 profile [1-9]\d+$", vx.Seen["sonar scan 2"]);
            // its result picture added as the report frame of that sweep
            Assert.Equal("0002_300.png 512x512 Delete frame", vx.Seen["sonar frame"]);
        }
    }
}
