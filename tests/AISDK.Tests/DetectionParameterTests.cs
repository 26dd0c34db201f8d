/*
 * Checks how a UI parameter renders SDK parameter values under the unit set process-wide through
 * UnitHelper: a diameter in metres becomes mm or inch with three decimals, and a water level stays
 * an integer percent.
 */
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.UI.Helpers;
using Xunit;
using UiParameter = TORLATIX.ValvaRia.AI.UI.WPF.Model.Parameter;

namespace AISDK.Tests
{
    /// <summary>A detection's parameters as the AI tool (013) lists them: the SDK's metres in the unit the tool was started with.</summary>
    public class DetectionParameterTests
    {
        static DetectionParameterTests()
        {
            // the program's install layout, where the captions' texts are looked up
            VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "AISDK.Tests_Install", "TORLATIX");
        }

        [Fact]
        public void A_diameter_is_shown_in_mm_or_inch_by_the_tool_unit_and_a_water_level_in_percent()
        {
            var diameter = new Parameter<double>(PARAMETER_TYPE.DIAMETER);
            diameter.Set(0.3);
            var level = new Parameter<int>(PARAMETER_TYPE.LEVEL);
            level.Set(25);
            try
            {
                UnitHelper.SetUnit(UnitHelper.ContextUnitType.METER);
                var shown = new UiParameter(diameter);
                Assert.Equal(("300.000", "mm"), (shown.Value, shown.Unit));

                UnitHelper.SetUnit(UnitHelper.ContextUnitType.FEET);
                shown = new UiParameter(diameter);
                // Trace: 0.3 m divided by 0.0254 m per inch is about 11.811 inch; a new
                // UiParameter is built after SetUnit to show it.
                Assert.Equal(("11.811", "inch"), (shown.Value, shown.Unit));

                shown = new UiParameter(level);
                Assert.Equal(("Water level", "25", "%"), (shown.Name, shown.Value, shown.Unit));
            }
            finally
            {
                // The unit is static, so it is reset to metres even when an assertion fails.
                UnitHelper.SetUnit(UnitHelper.ContextUnitType.METER);
            }
        }
    }
}
