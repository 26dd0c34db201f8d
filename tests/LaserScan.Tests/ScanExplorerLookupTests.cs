using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace LaserScan.Tests
{
    // The scan explorer's look-ups from a distance or a video time into its frame and video tables, and the scale its
    // scan header gives.
    public class ScanExplorerLookupTests
    {
        private static readonly Type Inspection = typeof(TORLATIX.ScanExplorer.cInterface).Assembly.GetType("TORLATIX.ScanExplorer.clsInspection");

        private static object NewInspection(params (string field, object value)[] fields)
        {
            object insp = FormatterServices.GetUninitializedObject(Inspection);
            foreach (var (field, value) in fields)
                Inspection.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(insp, value);
            return insp;
        }

        private static object Call(object insp, string method, object arg) =>
            Inspection.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(insp, new[] { arg });

        // A distance right on a front view's distance shows that front view.
        [Fact]
        public void FrontView_AtItsOwnDistanceIsFound()
        {
            object insp = NewInspection(("m_oarrFVMM", new[] { 0, 50, 100, 150 }), ("l", int.MinValue));
            Assert.Equal(1, Call(insp, "GetFVIndexAtDist", 50));
        }

        // Between the last two video samples the distance is interpolated.
        [Fact]
        public void VideoTime_OnTheLastSegmentGivesAnInterpolatedDistance()
        {
            object insp = NewInspection(("m_darrVideoTimeSec", new[] { 0.0, 10.0, 20.0 }), ("m_iarrVideoDistMM", new[] { 0, 1000, 2000 }));
            Assert.Equal(1500, Call(insp, "VideoTimeToDist", 15.0));
        }

        // Between the last two video samples the time is interpolated.
        [Fact]
        public void VideoDistance_OnTheLastSegmentGivesAnInterpolatedTime()
        {
            object insp = NewInspection(("m_darrVideoTimeSec", new[] { 0.0, 10.0, 20.0 }), ("m_iarrVideoDistMM", new[] { 0, 1000, 2000 }));
            Assert.Equal(15.0, Call(insp, "VideoDistToTime", 1500));
        }

        // A header whose sample height reads as zero after the diameter keeps the scale it had and is read on; each
        // scan format's parser.
        [Theory]
        [InlineData("ParseHeaderFor_DPIM")]
        [InlineData("ParseHeaderFor_DS2_TLI")]
        [InlineData("ParseHeaderFor_RPP")]
        public void Header_AZeroSampleHeightLeavesTheScaleAsItWas(string parser)
        {
            object insp = NewInspection();
            MethodInfo parse = Inspection.GetMethod(parser, BindingFlags.Instance | BindingFlags.NonPublic);
            object[] Args(string key, string value) => parser == "ParseHeaderFor_RPP" ? new object[] { key, value, "", "" } : new object[] { key, value };

            Assert.Equal(true, parse.Invoke(insp, Args("DIAMETER", "300")));
            Assert.Equal(true, parse.Invoke(insp, Args("SAMPLEHEIGHT", "942")));
            Assert.Equal(true, parse.Invoke(insp, Args("SAMPLEHEIGHT", "0")));

            Assert.Equal(942 / 300.0 / Math.PI, (double)Inspection.GetProperty("PxMM", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(insp), 9);
            Assert.Equal(942, TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM);
        }
    }
}
