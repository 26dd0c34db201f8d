using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>Simple and custom grouping and the themed queries of the section list (the driver's DataViewsGroup).</summary>
    [Collection("Tools")]
    public class DataViewsTests
    {
        private readonly ToolsRun vx;

        public DataViewsTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// Simple grouping by the material (H1 PVC, H2 none) makes two group rows, each with its value, count and section;
        /// a click on a group shows its section, selecting H1 by its id expands H1's group; off, the list is flat again.
        /// </summary>
        [Fact]
        public void Simple_grouping_by_the_material_makes_a_group_per_material()
        {
            Assert.True(vx.Seen.ContainsKey("grouping simple off"), string.Join(" | ", vx.Seen));
            Assert.Equal("<> Material :  (1 item) [H2] <PVC> Material : PVC (1 item) [H1]", vx.Seen["grouping simple"]);
            Assert.Equal("3: -Material :  (1 item) | H2 | +Material : PVC (1 item)", vx.Seen["grouping simple shown"]);
            Assert.Equal("True 4: -Material :  (1 item) | H2 | -Material : PVC (1 item) | H1", vx.Seen["grouping select H1"]);
            Assert.Equal(vx.Seen["grouping before"], vx.Seen["grouping simple off"]);
            Assert.Equal("H1 H2", string.Join(" ", vx.Seen["grouping before"].Split(' ').OrderBy(k => k)));
        }

        /// <summary>
        /// Custom grouping through its form: the column added (its first field, the section's name) and a second one whose
        /// field is picked in its list (the material) are saved, and applied they group the list by the name, then by the
        /// material; off, the list is flat again.
        /// </summary>
        [Fact]
        public void Custom_grouping_from_its_form_groups_the_list_by_the_saved_columns()
        {
            Assert.True(vx.Seen.ContainsKey("grouping custom off"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("Section (OBJ_Key) of ", vx.Seen["grouping custom form"]);
            // the picked field's item takes the row's place (the form swaps it while the cell is edited); the first row,
            // which began as the same first field, keeps it
            Assert.Equal("Section (OBJ_Key) Section SECTION | Material (OBJ_Material) Material SECTION", vx.Seen["grouping custom picked"]);
            Assert.Equal("<Caption>Section</Caption> <BoundColumn>OBJ_Key</BoundColumn> <Caption>Material</Caption> <BoundColumn>OBJ_Material</BoundColumn>",
                vx.Seen["grouping custom saved"]);
            Assert.Equal("<H1> Section : H1 (1 item) [<PVC> Material : PVC (1 item) [H1]] <H2> Section : H2 (1 item) [<> Material :  (1 item) [H2]]",
                vx.Seen["grouping custom"]);
            Assert.Equal(vx.Seen["grouping before"], vx.Seen["grouping custom off"]);
        }

        /// <summary>
        /// The themed query "Material" from its tool (the query named by the tool's key, not by its Tag, the licence
        /// feature) groups the list by the material; its clear takes the grouping off.
        /// </summary>
        [Fact]
        public void The_themed_query_groups_the_list_by_the_material()
        {
            Assert.True(vx.Seen.ContainsKey("grouping query cleared"), string.Join(" | ", vx.Seen));
            Assert.Equal("<> Material :  (1 item) [H2] <PVC> Material : PVC (1 item) [H1]", vx.Seen["grouping query"]);
            Assert.Equal(vx.Seen["grouping before"], vx.Seen["grouping query cleared"]);
        }
    }
}
