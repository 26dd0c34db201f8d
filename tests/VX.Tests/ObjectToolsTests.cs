using Xunit;

namespace VX.Tests
{
    /// <summary>The tools on a project's objects (the driver's ObjectToolsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObjectToolsTests
    {
        private readonly ProjectsRun vx;

        public ObjectToolsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_manhole_symbol_is_added_for_the_manholes_it_names()
        {
            Assert.Contains("<string>S1</string>", vx.Seen["manhole symbols"]);
            Assert.Contains("S1-symbol.png", vx.Seen["manhole symbols"]);
        }
    }
}
