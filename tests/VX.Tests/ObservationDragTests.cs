using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX for the driver's ObservationDragGroup: a file dragged over the section window's observation list.</summary>
    public sealed class ObservationDragRun : VxRun
    {
        public ObservationDragRun() : base("ObservationDrag") { }
    }

    public class ObservationDragTests : IClassFixture<ObservationDragRun>
    {
        private readonly ObservationDragRun vx;

        public ObservationDragTests(ObservationDragRun vx) => this.vx = vx;

        [Fact]
        public void A_file_dragged_over_an_observation_is_refused()
        {
            Assert.True(vx.Seen.TryGetValue("file dragged over observations", out string said) && said == "None", string.Join(" | ", vx.Seen));
        }
    }
}
