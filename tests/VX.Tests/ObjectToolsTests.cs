using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the tools on a project's objects (the driver's ObjectToolsGroup).</summary>
    public sealed class ObjectToolsRun : VxRun
    {
        public ObjectToolsRun() : base("ObjectTools") { }
    }

    public class ObjectToolsTests : IClassFixture<ObjectToolsRun>
    {
        private readonly ObjectToolsRun vx;

        public ObjectToolsTests(ObjectToolsRun vx) => this.vx = vx;

        [Fact]
        public void A_manhole_symbol_is_added_for_the_manholes_it_names()
        {
            Assert.Contains("<string>S1</string>", vx.Seen["manhole symbols"]);
            Assert.Contains("S1-symbol.png", vx.Seen["manhole symbols"]);
        }
    }
}
