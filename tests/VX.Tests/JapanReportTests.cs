using System;
using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>096's Japan report plug-in in VX, on its hook after a section is saved (the driver's JapanReportGroup, in the first start of SessionRun).</summary>
    [Collection("Session")]
    public class JapanReportTests
    {
        private readonly SessionRun vx;

        public JapanReportTests(SessionRun vx) => this.vx = vx;

        [Fact]
        public void A_section_saved_in_the_section_window_of_a_JSWA_project_gets_the_comment_and_checks_of_the_plugins_dialog()
        {
            Assert.True(vx.Seen.ContainsKey("japan sections"), string.Join(" | ", vx.Seen.Where(p => p.Key.StartsWith("japan") || p.Key == "thrown")));
            Assert.Equal("J1 JSWA", vx.Seen["japan project"]);
            // the check list of the plug-in's settings, none ticked yet; two ticked, ten lines of comment of which it keeps eight
            Assert.Equal("Cover=False,Joints=False,Roots=False", vx.Seen["japan dialog shows"]);
            Assert.Equal("H1|31.5|101|" + string.Join("/", Enumerable.Range(1, 8).Select(n => "crack " + n)) + " # H2|40||", vx.Seen["japan sections"]);
        }
    }
}
