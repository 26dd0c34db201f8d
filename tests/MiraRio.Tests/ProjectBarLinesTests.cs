using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The project bar as the device base writes it to an OSD (Utils.SplitProjectBarToLines on OsdTextBuilder's bar).</summary>
    public class ProjectBarLinesTests
    {
        [Fact]
        public void Each_line_shows_its_fields_and_the_fields_from_its_alignment_on_at_the_right()
        {
            // line 1: eight fields and alignment 3 (from the third field on at the right), line 2 empty, line 3 from the left
            string bar = "P1|H1|30.00||||||3|" + "||||||||0|" + "S1|||S2|||||0|";
            Assert.Equal(new[] { "P1 H1          30.00", "", "S1 S2" }, Utils.SplitProjectBarToLines(bar, 20, 8));
        }
    }
}
