using Xunit;

namespace VX.Tests
{
    /// <summary>CleverScan's scans attached to nodes (the driver's ScanAttachGroup).</summary>
    [Collection("Tools")]
    public class ScanAttachTests
    {
        private readonly ToolsRun vx;

        public ScanAttachTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// CleverScan's ATTACH_SCAN of S1's scan (depth 2.75 m, location X 100.5 Y 200.25 Z 3.5): a new inspection of S1
        /// dated as the scan, its observation (the catalog has no scan code: a code-less one) with the scan's media (CSC
        /// export.x3d in the scan's copy under Module/CleverScan/S1_...), the node's depth and its position (a 3D point).
        /// </summary>
        [Fact]
        public void A_scan_handed_over_by_cleverscan_is_attached_to_its_node()
        {
            Assert.True(vx.Seen.ContainsKey("scan attached"), string.Join(" | ", vx.Seen));
            Assert.Equal("S1:TVI 2026-12-01 10:30  0 CSC export.x3d S1_", vx.Seen["scan attached"]);
            Assert.Equal("S1_/ExternalPhotos/cover.jpg,S1_/export.x3d,S1_/location.txt", vx.Seen["scan attached files"]);
            Assert.Equal("2.75 MULTIPOINT ZM (100.5 200.25 3.5 512)", vx.Seen["scan attached node"]);
        }

        /// <summary>
        /// The bulk import of a folder of the scans of S2 (a node of the project) and S7 (none): both listed; OK with none
        /// ticked is refused; both ticked but new manholes not to be made, S7's row is hidden and only S2's scan is
        /// attached (no node S7 made); opened again, the form shows the folder and the setting it was left with.
        /// </summary>
        [Fact]
        public void The_bulk_import_attaches_the_ticked_scans_of_the_shown_rows()
        {
            Assert.True(vx.Seen.ContainsKey("bulk import again"), string.Join(" | ", vx.Seen));
            Assert.Equal("S2 S2 True False True shown|S7 S7 False False True shown", vx.Seen["bulk import listed"]);
            Assert.Equal("Please select scan to import", vx.Seen["bulk import none"]);
            Assert.Equal("S2 S2 True False True shown|S7 S7 False False True hidden", vx.Seen["bulk import existing only"]);
            Assert.Equal("S2:TVI 2026-12-01 10:30  0 CSC export.x3d S2_", vx.Seen["bulk imported S2"]);
            Assert.Equal("S2_/ExternalPhotos/cover.jpg,S2_/export.x3d,S2_/location.txt ", vx.Seen["bulk imported files"]);
            Assert.Equal("S1 MULTIPOINT ZM (100.5 200.25 3.5 512)|S2 MULTIPOINT ZM (110 210 3 512)|S3 ", vx.Seen["bulk imported nodes"]);
            Assert.StartsWith("<run>/scans/bulk | new manholes False | S2 S2 True ", vx.Seen["bulk import again"]);
            Assert.EndsWith("|S7 S7 False False True hidden", vx.Seen["bulk import again"]);
        }
    }
}
