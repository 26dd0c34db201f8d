using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VX.Tests
{
    /// <summary>The 3D measurement with ZaltaRex simulating the 3D sensor (the driver's Measurement3DGroup, in the start "Tools").</summary>
    [Collection("Tools")]
    public class Measurement3DTests
    {
        private readonly ToolsRun vx;

        public Measurement3DTests(ToolsRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void A_forward_measurement_of_H1_stores_the_points_the_3D_sensor_gives_along_the_section()
        {
            Assert.True(vx.Seen.ContainsKey("3d measurement"), All);
            // the sensor on the device layer: the Virtual OSD's distance read under the 3D measurement's names
            Assert.Equal("ready True selected True OSD True", vx.Seen["3d sensor"]);
            // S1 to S2 runs east and falls 0.3 m in 30 m: the direction page takes 90° and -0.57°
            Assert.Equal("90 / -0.57", vx.Seen["3d direction"]);
            Match row = Regex.Match(vx.Seen["3d measurement"], @"^3DGS \| forward \| I-H1 \| S1 \| ended \| LINESTRING ZM \((.*)\)$");
            Assert.True(row.Success, vx.Seen["3d measurement"]);
            double[][] points = row.Groups[1].Value.Split(',').Select(p => p.Trim().Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // S1's chamber (1000 2000 99) moved by the offset (0.5 m) and the camera preset (0.2 m) along the section, then the
            // crawler at 10 m and 20 m: the sensor follows the section east
            Assert.Equal(new[] { 1000.5, 1000.7, 1010.5, 1020.5 }, points.Select(p => System.Math.Round(p[0], 3)));
            Assert.All(points, p => Assert.Equal(2000, p[1], 3));
            Assert.Equal(99, points[0][2], 3);
            Assert.All(points.Skip(1), p => Assert.Equal(98.998, p[2], 3));
            // the start node's size: twice the offset
            Assert.Equal("1.00", vx.Seen["3d start node size"]);
        }
    }
}
