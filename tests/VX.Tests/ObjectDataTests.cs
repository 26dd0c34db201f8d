using Xunit;

namespace VX.Tests
{
    /// <summary>The bulk tools on a project's data (the driver's ObjectDataGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObjectDataTests
    {
        private readonly ProjectsRun vx;

        public ObjectDataTests(ProjectsRun vx) => this.vx = vx;

        /// <summary>
        /// Rounding to 3 digits, the sort order's gaps closed, a sort by length both ways, a material
        /// replaced (a replacement by the same value refused), and H1's material and shape copied into H2's empty fields
        /// (its key, nodes and length kept).
        /// </summary>
        [Fact]
        public void The_bulk_tools_change_the_project_data()
        {
            Assert.Equal("1.235|2.718", vx.Seen["rounded values"]);
            Assert.Equal("H1:1|H2:2 S1:1|S2:2|S3:3", vx.Seen["sort order reset"]);
            Assert.Equal("sort on=False then True H1:2|H2:1", vx.Seen["sorted descending"]);
            Assert.Equal("H1:1|H2:2", vx.Seen["sorted ascending"]);
            Assert.Equal("There is no valid replacements to perform. Search and replace value has to be different. | Replace operation ended with success. | H1:PVC|H2:", vx.Seen["search and replace"]);
            Assert.Equal("H1:PVC,C,30|H2:PVC,C,40", vx.Seen["transfer data"]);
        }

        /// <summary>
        /// The inverts from the nodes' cover levels (Z) and the depths (S1 97.5, H1 98.5/97, H2 96.8/95),
        /// the lines' ends moved onto the nodes (to-node first, at the inverts' height), then every coordinate cleared.
        /// </summary>
        [Fact]
        public void The_coordinate_tools_compute_inverts_snap_the_pipes_and_clear_them()
        {
            Assert.Equal("H1:98.5/97|H2:96.8/95|S1:97.5|S2:|S3:", vx.Seen["invert levels"]);
            Assert.Equal("H1 LINESTRING ZM (1030 2000 97 0, 1000 2000 98.5 0)|H2 LINESTRING ZM (1060 2000 95 0, 1030 2000 96.8 0)", vx.Seen["snapped pipes"]);
            Assert.Equal("0,0", vx.Seen["cleared coordinates"]);
        }
    }
}
