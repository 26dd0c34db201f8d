using System;
using System.IO;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// One start of VX for the tools on the run's project: the driver's groups of the chain below (&lt;name&gt;Group), in
    /// that order. SettingsEditorsGroup signs in again and so closes the project with the scan's document that
    /// ScanAttachGroup's attach left unsaved in it; InspectionToolsGroup leaves the split H2 and so comes last. The test
    /// classes of the collection "Tools" read its notes.
    /// </summary>
    public sealed class ToolsRun : VxRun
    {
        public ToolsRun() : base("PipeGraph+WorkOrderTools+AutoScoring+RehabPlanning+WorkOrderImport+Filter+ScanAttach+SettingsEditors+Participants+ObjectNavigation+LiveCamera+SonarScan+DataViews+DocumentTools+LateralEdits+ProjectWindow+GroupExport+TemplateEditor+LaserScan+CoordinateTools+Measurement3D+LateralScoring+CleanAndCombine+InspectionTools") { }
    }

    [CollectionDefinition("Tools")]
    public class ToolsCollection : ICollectionFixture<ToolsRun> { }

    /// <summary>The pipe graph of the section window (the driver's PipeGraphGroup).</summary>
    [Collection("Tools")]
    public class PipeGraphTests
    {
        private readonly ToolsRun vx;

        public PipeGraphTests(ToolsRun vx) => this.vx = vx;

        [Fact]
        public void The_pipe_graph_draws_each_sections_observations_along_its_pipe()
        {
            Assert.True(vx.Seen.ContainsKey("group PipeGraph"), string.Join(" | ", vx.Seen));
            // the pipe between its two manholes, their inlet and outlet and the flow symbol
            Assert.Equal("ImageShape,PipeWithSegmentsShape,InOutletShape,InOutletShape,ManholeShape,ManholeShape", vx.Seen["pipe graph shapes H1"]);
            var h1 = Labels("H1");
            var h2 = Labels("H2");
            Assert.Equal(new[] { "0.00 BCD", "4.50 BAB", "12.25 BDB" }, h1.Select(l => l.Text));
            Assert.Equal(new[] { "0.00 BCD", "5.50 BAB", "12.25 BDB" }, h2.Select(l => l.Text));
            // each label lies at its distance along the pipe, which is drawn over the same height: H1 (30 m) at 40/30 of
            // H2's (40 m) scale
            foreach (var labels in new[] { h1, h2 })
                Assert.InRange(labels[1].Top - labels[0].Top - (labels[2].Top - labels[0].Top) * labels[1].Distance / labels[2].Distance, -2, 2);
            Assert.InRange((h1[2].Top - h1[0].Top) / (h2[2].Top - h2[0].Top), 40 / 30.0 * 0.98, 40 / 30.0 * 1.02);
        }

        [Fact]
        public void A_click_on_an_observation_in_the_pipe_graph_selects_it_in_the_list()
        {
            // H1's crack, selected in the observation list; the graph's distance moved to it
            Assert.Equal("BAB at 4.5, graph distance 4.5", vx.Seen["pipe graph click"]);
        }

        /// <summary>The labels the graph drew for a section: "distance code", the distance and the label's top.</summary>
        private (string Text, double Distance, double Top)[] Labels(string section) =>
            vx.Seen["pipe graph " + section].Split('|').Select(l => l.Split(new[] { " @" }, StringSplitOptions.None))
                .Select(p => (p[0], double.Parse(p[0].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(p[1]))).ToArray();
    }
}
