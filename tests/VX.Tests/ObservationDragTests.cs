using Xunit;

namespace VX.Tests
{
    /// <summary>A file dragged over the section window's observation list (the driver's ObservationDragGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class ObservationDragTests
    {
        private readonly ProjectsRun vx;

        public ObservationDragTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_file_dragged_over_an_observation_is_refused()
        {
            Assert.True(vx.Seen.TryGetValue("file dragged over observations", out string said) && said == "None", string.Join(" | ", vx.Seen));
        }
    }
}
