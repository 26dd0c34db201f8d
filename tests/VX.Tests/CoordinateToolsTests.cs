using System.Globalization;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>The coordinate tools that need a coordinate system or a 3D measurement (the driver's CoordinateToolsGroup, in the start of the collection "Tools").</summary>
    [Collection("Tools")]
    public class CoordinateToolsTests
    {
        private readonly ToolsRun vx;

        public CoordinateToolsTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The nodes of a project in DHDN Gauss-Krüger zone 3 (EPSG 31467) changed to ETRS89 UTM zone
        /// 32N (EPSG 25832). The expected points are PROJ's (cs2cs 9.1, the same systems and DHDN's 7-parameter shift
        /// EPSG 1777: 598.1,73.7,418.2,0.202,0.045,-2.455,6.7): 3513000 5404000 -> 512919.143 5402278.220, 30 m apart
        /// in both; Z kept.
        /// </summary>
        [Fact]
        public void The_change_of_projection_reprojects_the_nodes()
        {
            Assert.Equal("DHDN 3 degree Gauss Kruger zone 3 -> ETRS89 UTM zone 32N (9 systems)", vx.Seen["projection dialog"]);
            var nodes = vx.Seen["projection nodes"].Split('|');
            var expected = new[] { (512919.143, 5402278.220, 100), (512949.131, 5402278.220, 99), (512979.119, 5402278.219, 98) };
            Assert.Equal(new[] { "S1", "S2", "S3" }, nodes.Select(n => n.Split(' ')[0]));
            for (int i = 0; i < 3; i++)
            {
                double[] point = nodes[i].Split('(', ')')[1].Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                Assert.InRange(point[0] - expected[i].Item1, -0.01, 0.01);
                Assert.InRange(point[1] - expected[i].Item2, -0.01, 0.01);
                Assert.Equal(expected[i].Item3, point[2]);
            }
            Assert.StartsWith("LINESTRING Z (512949.1", vx.Seen["projection section"]);
            Assert.StartsWith("WKT:PROJCS[\"ETRS89_UTM_zone_32N\"", vx.Seen["projection system"]);
            Assert.EndsWith("AUTHORITY[\"EPSG\", \"25832\"]]", vx.Seen["projection system"]);
        }

        /// <summary>
        /// Fit Nodes to Measurements. H1's measurement falls 2 m (98.5 to 96.5); from S2's invert
        /// (cover 99, depth 2: 97) and S1's depth 1.5, S1's cover becomes 97 + 2 + 1.5 = 100.5. H2's falls 1.1 m, which
        /// gives S2 96 + 1.1 + 2 = 99.1: within 0.2 of its 99, so S2 keeps it. No invert is written (the tool's model
        /// carries no measured altitude).
        /// </summary>
        [Fact]
        public void The_nodes_cover_levels_are_fitted_to_the_3D_measurement()
        {
            Assert.Equal("S1 POINT Z (1000 2000 100)|S2 POINT Z (1030 2000 99)|S3 POINT Z (1060 2000 98) -> S1 POINT ZM (1000 2000 100.5 0)|S2 POINT Z (1030 2000 99)|S3 POINT Z (1060 2000 98)", vx.Seen["fitted nodes"]);
            Assert.Equal("/", vx.Seen["fitted inverts"]);
        }

        /// <summary>
        /// 3D Measurement v14 -> v15 recomputes the project's 3D shapes: H1 from S2's invert 97 to S1's
        /// 100.5 - 1.5 = 99 (H2 already lay on its inverts and is left), I-H1's observations on that line at their
        /// distances from S2 (0, 4.5 and 12.25 of its 30.0666 m: 1030 - 4.5 * 30 / 30.0666 = 1025.50997, Z 97 + 4.5 * 2 /
        /// 30.0666 = 97.29934) and the inspection from its last observation to its start.
        /// </summary>
        [Fact]
        public void The_3D_update_recomputes_the_sections_shapes()
        {
            Assert.Equal("H1 LINESTRING ZM (1030 2000 97 0, 1000 2000 99 0)|H2 LINESTRING Z (1060 2000 96, 1030 2000 97)"
                + "|I LINESTRING ZM (1017.77713182 2000 97.81485788 0, 1030 2000 97 0)|BCD POINT ZM (1030 2000 97 0)"
                + "|BAB POINT ZM (1025.50996679 2000 97.29933555 0)|BDB POINT ZM (1017.77713182 2000 97.81485788 0)", vx.Seen["recalculated"]);
        }
    }
}
