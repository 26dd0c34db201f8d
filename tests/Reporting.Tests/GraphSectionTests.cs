using System.Linq;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The pipes a graph section is cut into (GraphDrawing, drawn for the section's graph).</summary>
    public class GraphSectionTests
    {
        [Fact]
        public void The_pipes_of_a_section_end_at_its_length()
        {
            var section = new Section();
            section.SetLength(10, 4, 0.3f);
            Assert.Equal(new[] { 4f, 3f, 3f }, section.Segments.Select(s => s.Length));
            Assert.Equal(10f, section.Segments.Last().ToDistance);
        }
    }
}
