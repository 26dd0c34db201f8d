using Xunit;

namespace VX.Tests
{
    /// <summary>The filters of the section and node lists (the driver's FilterGroup).</summary>
    [Collection("Tools")]
    public class FilterTests
    {
        private readonly ToolsRun vx;

        public FilterTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// A user filter made in the filter dialog, length greater than 35, leaves H2 (40 m) in the section list and not
        /// H1 (30 m); saved, the user filters' file holds it; the user filter's button takes it off and on again.
        /// </summary>
        [Fact]
        public void A_user_filter_on_the_length_leaves_the_longer_section()
        {
            Assert.True(vx.Seen.ContainsKey("filter sections user filter"), string.Join(" | ", vx.Seen));
            Assert.Equal("H1|H2", vx.Seen["filter sections before"]);
            Assert.Equal("OBJ_Length > 35", vx.Seen["filter condition Long sections"]);
            Assert.Equal("H2", vx.Seen["filter sections user filter"]);
            Assert.EndsWith("<Name>Long sections</Name> <Column>OBJ_Length</Column> <Operator>&gt;</Operator> <Value>35</Value>", vx.Seen["filter saved"]);
            Assert.Equal("off:H1|H2 on:H2", vx.Seen["filter user filter button"]);
        }

        /// <summary>
        /// Show inspected only applies the quick filter of sections whose inspection has observations: H1 and H2 (each
        /// inspected, three observations).
        /// </summary>
        [Fact]
        public void Show_inspected_only_lists_the_inspected_sections()
        {
            Assert.True(vx.Seen.ContainsKey("filter inspected only"), string.Join(" | ", vx.Seen));
            Assert.Equal("Ignore sections with no observations: H1|H2", vx.Seen["filter inspected only"]);
        }

        /// <summary>The node list filtered on the node's name: S2 of S1, S2, S3; the filter dialog of the node window lists the default node filter.</summary>
        [Fact]
        public void A_user_filter_on_the_node_name_leaves_that_node()
        {
            Assert.True(vx.Seen.ContainsKey("filter nodes user filter"), string.Join(" | ", vx.Seen));
            Assert.Equal("Default node", vx.Seen["filter list Node S2"]);
            Assert.Equal("OBJ_Key = S2", vx.Seen["filter condition Node S2"]);
            Assert.Equal("S2", vx.Seen["filter nodes user filter"]);
        }

        /// <summary>
        /// The node list filtered on a type whose text holds quotes and a backslash (Shaft "A" 1\2, S1's and S3's): S1 and
        /// S3 of S1, S2, S3.
        /// </summary>
        [Fact]
        public void A_user_filter_on_a_text_with_quotes_and_a_backslash_leaves_the_nodes_of_that_text()
        {
            Assert.True(vx.Seen.ContainsKey("filter nodes type filter"), string.Join(" | ", vx.Seen));
            Assert.Equal("OBJ_Type = Shaft \"A\" 1\\2", vx.Seen["filter condition Node type"]);
            Assert.Equal("S1|S3", vx.Seen["filter nodes type filter"]);
        }

        /// <summary>Clear node coordinates under a node filter that no node meets (S9): the three nodes keep theirs.</summary>
        [Fact]
        public void Clearing_node_coordinates_under_a_filter_meeting_no_node_clears_none()
        {
            Assert.True(vx.Seen.ContainsKey("filter nodes cleared coordinates"), string.Join(" | ", vx.Seen));
            Assert.Equal("3", vx.Seen["filter nodes cleared coordinates"]);
        }
    }
}
