using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using Xunit;

namespace GIS.Tests
{
    public class ShapeTests
    {
        [Fact]
        public void A_section_shape_is_parsed_measured_and_written_back()
        {
            var line = ShapeWKT.Parse("LINESTRING ZM (0 0 10 4, 3 4 10 0, 3 4 22 0)");

            Assert.IsType<LineStringShape>(line);
            Assert.Equal(5.0, line.GetLength2D(), 9);
            Assert.Equal(17.0, line.GetLength(), 9);
            Assert.Equal("LINESTRING ZM (0 0 10 4, 3 4 10 0, 3 4 22 0)", line.ToWKTString());

            var cover = ShapeWKT.Parse("POLYGON ZM ((0 0 5 4, 4 0 5 0, 4 4 5 0, 0 4 5 0, 0 0 5 0))");
            Assert.Equal(new Point3D(2, 2, 5), cover.GetCentroid());
            Assert.Equal(16.0, cover.GetLength2D(), 9);
        }

        [Fact]
        public void Text_that_is_no_known_shape_parses_to_nothing()
        {
            Assert.Null(ShapeWKT.Parse("POINT ZM (NaN 1 2 4)"));
            Assert.Null(ShapeWKT.Parse("CIRCLE (1 2 3)"));
            Assert.Null(ShapeWKT.Parse("LINESTRING ZM (1 2 3 4)"));
        }

        [Fact]
        public void Moving_a_node_cover_keeps_the_chamber_one_depth_below()
        {
            const string node = "MULTIPOINT ZM (100 200 50 4, 100 200 47.5 0)";
            Assert.Equal(new Point3D(100, 200, 50), NodeShapePointHelper.Cover.GetPoint(node));
            Assert.Equal(new Point3D(100, 200, 47.5), NodeShapePointHelper.Chamber.GetPoint(node));

            var moved = ShapeWKT.Parse(NodeShapePointHelper.Cover.UpdatePoint(node, new Point3D(110, 210, 51), 2.5));

            Assert.Equal(new[] { new Point3D(110, 210, 51), new Point3D(100, 200, 48.5) }, moved.Points.ToArray());
        }

        [Fact]
        public void The_node_shape_update_makes_a_CON_a_point_and_other_nodes_cover_and_chamber()
        {
            var con = NodePointHelper.CreateUpdatedShape(ShapeWKT.Parse("MULTIPOINT ZM (100 200 50 4, 100 200 47.5 0)"),
                null, null, null, "CON", null, 44.0, true);
            Assert.Equal("POINT ZM (100 200 44 4)", con.ToWKTString());

            var manhole = NodePointHelper.CreateUpdatedShape(ShapeWKT.Parse("POINT ZM (1 2 30 4)"),
                2.5, null, null, "MAN", null, null, true);
            Assert.Equal("MULTIPOINT ZM (1 2 30 4, 1 2 27.5 0)", manhole.ToWKTString());
        }
    }
}
