/*
 * Checks ShapeWKTHelper: writing a Z point and reading its Y back, returning null when a
 * coordinate is missing, and measuring the 2D and 3D lengths of a line.
 */
using TORLATIX.Data;
using Xunit;

namespace Data.Tests
{
    public class ShapeWktTests
    {
        [Fact]
        public void PointsAndLinesAreWrittenAndMeasured()
        {
            string point = ShapeWKTHelper.ToWKTPoint(2600000.5m, 1200000.25m, 412.1m);
            Assert.Equal("POINT Z (2600000.5 1200000.25 412.1)", point);
            Assert.Equal(1200000.25m, ShapeWKTHelper.GetY(point));
            Assert.Null(ShapeWKTHelper.ToWKTPoint(null, 1m));

            string line = ShapeWKTHelper.ToWKTLine(ShapeWKTHelper.ToWKTPoint(0m, 0m, 0m), ShapeWKTHelper.ToWKTPoint(3m, 4m, 12m));
            // From (0,0,0) to (3,4,12) the plan length is √(9+16) = 5, and adding 12² gives √169 =
            // 13.
            Assert.Equal(5.0, ShapeWKTHelper.Get2DLength(line));
            Assert.Equal(13.0, ShapeWKTHelper.Get3DLength(line));
        }
    }
}
