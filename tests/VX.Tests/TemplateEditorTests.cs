using Xunit;

namespace VX.Tests
{
    /// <summary>In the start of the collection "Tools": the template editor (the driver's TemplateEditorGroup).</summary>
    [Collection("Tools")]
    public class TemplateEditorTests
    {
        private readonly ToolsRun vx;

        public TemplateEditorTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The installed catalog chosen in the template document's tree imports its templates into the system database;
        /// the width of the section list's length column changed in the editor and saved is in the system database (that
        /// template's only) and in the editor opened again; set back, it is 0 again.
        /// </summary>
        [Fact]
        public void The_template_editor_saves_a_changed_column_and_shows_it_again()
        {
            Assert.True(vx.Seen.ContainsKey("template catalog"), string.Join(" | ", vx.Seen));
            Assert.Equal("WRC_MSCC5_UK,WRC_MSCC5_UK_LFD", vx.Seen["templates"]);
            Assert.Equal("WRC_MSCC5_UK: 0|WRC_MSCC5_UK_LFD: 0", vx.Seen["template width"]);
            Assert.Equal("WRC_MSCC5_UK: 140|WRC_MSCC5_UK_LFD: 0", vx.Seen["template saved"]);
            Assert.StartsWith("140 of ", vx.Seen["template width shown"]);
            Assert.Equal("WRC_MSCC5_UK: 0|WRC_MSCC5_UK_LFD: 0", vx.Seen["template set back"]);
        }
    }
}
