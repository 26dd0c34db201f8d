using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the analyst, reporting and work order jobs (the driver's AnalystGroup).</summary>
    public sealed class AnalystRun : VxRun
    {
        public AnalystRun() : base("Analyst") { }
    }

    public class AnalystTests : IClassFixture<AnalystRun>
    {
        private readonly AnalystRun vx;

        public AnalystTests(AnalystRun vx) => this.vx = vx;

        [Fact]
        public void The_catalog_editor_saves_a_changed_code_and_opens_it_again()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog editor"), string.Join(" | ", vx.Seen));
            Assert.Equal("BAB,BCD,BDB", vx.Seen["catalog loaded"].Split('=')[1]);
            Assert.Equal("BAB,BCD,BDX", vx.Seen["catalog reopened"].Split('=')[1]);
        }
    }
}
