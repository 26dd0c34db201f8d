/*
 * Calls CalculationProvider and NodeGeometry directly with literal inputs and compares exact
 * results; no ruleset or data file is involved.
 */
using CalveFen.Validation.Models.Geometry;
using CalveFen.Validation.Ruleset;
using Xunit;

namespace CalveFen.Tests
{
    /// <summary>Values the validation rules compute from a record: text parts, arithmetic, distances and a node's lowest point.</summary>
    public class ValidationCalculationTests
    {
        private readonly CalculationProvider _provider = new CalculationProvider(null);

        [Fact]
        public void ASubstringRunningPastTheEndOfTheTextGivesNoValue()
        {
            // The 2 is a one-based start and the 3 is a length, so ABCDEF gives BCD. Five
            // characters from D would run past the sixth character, so the second call yields null
            // instead of a shorter string.
            Assert.Equal("BCD", _provider.CalculateTextValue("TEXTSUBSTR", "ABCDEF", "2,3"));
            Assert.Null(_provider.CalculateTextValue("TEXTSUBSTR", "ABCDEF", "4,5"));
        }

        [Fact]
        public void AddingToTextThatIsNoNumberGivesNoValue()
        {
            // 2.5 plus 1 gives 3.5, while text with a letter prefix, such as DN300, yields null
            // instead of throwing.
            Assert.Equal(3.5, _provider.Calculate_AddSubtract("2.5", true, "1"));
            Assert.Null(_provider.Calculate_AddSubtract("DN300", true, "1"));
        }

        [Fact]
        public void NumericTextKeepsMoreThanSevenDigits()
        {
            // 1234567.89 has nine significant digits, which is more than a float keeps.
            Assert.Equal(1234567.89, _provider.Calculate_NumericValueOf("1234567.89"));
        }

        [Fact]
        public void TheFlatDistanceOfTwoPointsWithoutHeightIsMeasured()
        {
            var distance = _provider.Calculate_Distance2D(new PointData3D { X = 0, Y = 0 }, new PointData3D { X = 3, Y = 4 });

            Assert.Equal(5, distance);
        }

        [Fact]
        public void APointWithoutHeightIsNotTheLowestPointOfANode()
        {
            var node = new NodeGeometry();
            // The first point sets only X and Y, yet the lowest point is still the one at 98.2,
            // not that point.
            node.SetPoints(new[] { new PointData3D { X = 1, Y = 1 }, new PointData3D { Z = 102.5m }, new PointData3D { Z = 98.2m } });

            Assert.Equal(98.2m, node.LowestPoint.Z);
        }
    }
}
