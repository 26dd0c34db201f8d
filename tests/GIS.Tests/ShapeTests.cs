/*
 * Exercises the SDK's shape handling: WKT parsing, measuring and writing, node cover and chamber
 * points, polygon reversal, section offsets, and the VX connector's view of connected objects. The
 * connector tests use Load to fill the connector's non-public GisData through reflection. They
 * then query it through GetGisObject, GetConnectedEntites or HandleFeature. Manhole and Pipe build
 * minimal entities: every pipe has the same fixed line, and every manhole has its cover at Z 50
 * and its chamber at 47.5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Xunit;

namespace GIS.Tests
{
    public class ShapeTests
    {
        [Fact]
        public void A_section_shape_is_parsed_measured_and_written_back()
        {
            // Worked example: the 2D length is the step from (0,0) to (3,4), which is 5. The
            // vertical step from 10 to 22 adds 12, for a full length of 17.
            var line = ShapeWKT.Parse("LINESTRING ZM (0 0 10 4, 3 4 10 0, 3 4 22 0)");

            Assert.IsType<LineStringShape>(line);
            Assert.Equal(5.0, line.GetLength2D(), 9);
            Assert.Equal(17.0, line.GetLength(), 9);
            Assert.Equal("LINESTRING ZM (0 0 10 4, 3 4 10 0, 3 4 22 0)", line.ToWKTString());

            var cover = ShapeWKT.Parse("POLYGON ZM ((0 0 5 4, 4 0 5 0, 4 4 5 0, 0 4 5 0, 0 0 5 0))");
            // For a 4 by 4 square at Z 5, the centroid is (2,2,5) and the 2D length is its
            // perimeter, 16.
            Assert.Equal(new Point3D(2, 2, 5), cover.GetCentroid());
            Assert.Equal(16.0, cover.GetLength2D(), 9);
        }

        [Fact]
        public void Text_that_is_no_known_shape_parses_to_nothing()
        {
            // NaN coordinates, an unknown shape type and a line of one point each yield null
            // rather than an exception.
            Assert.Null(ShapeWKT.Parse("POINT ZM (NaN 1 2 4)"));
            Assert.Null(ShapeWKT.Parse("CIRCLE (1 2 3)"));
            Assert.Null(ShapeWKT.Parse("LINESTRING ZM (1 2 3 4)"));
        }

        [Fact]
        public void Moving_a_node_cover_keeps_the_chamber_one_depth_below()
        {
            const string node = "MULTIPOINT ZM (100 200 50 4, 100 200 47.5 0)";
            // In a node shape, the first point is the cover and the second the chamber, 2.5 below
            // it here.
            Assert.Equal(new Point3D(100, 200, 50), NodeShapePointHelper.Cover.GetPoint(node));
            Assert.Equal(new Point3D(100, 200, 47.5), NodeShapePointHelper.Chamber.GetPoint(node));

            // Moving the cover to (110,210,51) with 2.5 leaves the chamber at its old x and y but
            // lowers it to 51 - 2.5 = 48.5.
            var moved = ShapeWKT.Parse(NodeShapePointHelper.Cover.UpdatePoint(node, new Point3D(110, 210, 51), 2.5));

            Assert.Equal(new[] { new Point3D(110, 210, 51), new Point3D(100, 200, 48.5) }, moved.Points.ToArray());
        }

        [Fact]
        public void Moving_the_cover_of_a_polygon_node_moves_the_outline_with_it()
        {
            const string node = "POLYGON ZM ((0 0 5 4, 4 0 5 0, 4 4 5 0, 0 4 5 0, 0 0 5 0))";

            // Every point shifts by the centroid's move, from (2,2,5) to (12,12,6), that is by
            // (10,10,1), so the corner (0,0,5) ends at (10,10,6).
            var moved = ShapeWKT.Parse(NodeShapePointHelper.CoverVectorUpdate.UpdatePoint(node, new Point3D(12, 12, 6), 2.5));

            Assert.Equal(new Point3D(12, 12, 6), moved.GetCentroid());
            Assert.Equal(new Point3D(10, 10, 6), moved.Points.First());
        }

        [Fact]
        public void The_node_shape_update_makes_a_CON_a_point_and_other_nodes_cover_and_chamber()
        {
            // The CON node comes out as a single point at the level argument 44, and its chamber
            // is dropped. The MAN point gets a chamber 2.5 below its cover: 30 - 2.5 = 27.5.
            var con = NodePointHelper.CreateUpdatedShape(ShapeWKT.Parse("MULTIPOINT ZM (100 200 50 4, 100 200 47.5 0)"),
                null, null, null, "CON", null, 44.0, true);
            Assert.Equal("POINT ZM (100 200 44 4)", con.ToWKTString());

            var manhole = NodePointHelper.CreateUpdatedShape(ShapeWKT.Parse("POINT ZM (1 2 30 4)"),
                2.5, null, null, "MAN", null, null, true);
            Assert.Equal("MULTIPOINT ZM (1 2 30 4, 1 2 27.5 0)", manhole.ToWKTString());
        }

        [Fact]
        public void A_polygon_with_a_hole_is_written_readably_and_reversed_with_its_outline_first()
        {
            var outline = new List<Point3D> { new Point3D(0, 0, 5), new Point3D(4, 0, 5), new Point3D(4, 4, 5), new Point3D(0, 0, 5) };
            var hole = new List<Point3D> { new Point3D(1, 1, 5), new Point3D(2, 1, 5), new Point3D(2, 2, 5), new Point3D(1, 1, 5) };

            // Outline and hole, written together, parse back into the same two rings; reversing
            // flips the outline's point order.
            var polygon = ShapeWKT.Parse(ShapeWKT.ToWKTString(new[] { outline, hole }, WKTType.POLYGON, MeasurementType.GIS));
            Assert.Equal(new[] { outline, hole }, polygon.Parts.Select(p => p.ToList()));
            Assert.Equal(Enumerable.Reverse(outline), polygon.GetReversedCopy().Parts.First());

            // The second polygon of this multipolygon is a single triangle ring.
            var parcels = ShapeWKT.Parse("MULTIPOLYGON ZM (((0 0 5 4, 4 0 5 0, 4 4 5 0, 0 0 5 0), (1 1 5 0, 2 1 5 0, 2 2 5 0, 1 1 5 0)), ((9 9 5 0, 8 9 5 0, 9 8 5 0, 9 9 5 0)))");
            string before = parcels.ToWKTString();
            // GetReversedCopy leaves the original untouched, as the unchanged WKT shows. In the
            // copy the polygons come in reverse order: the triangle is first with its points
            // reversed, so its second point is (9,8,5), and the reversed outline comes next.
            var reversed = parcels.GetReversedCopy();
            Assert.Equal(before, parcels.ToWKTString());
            Assert.Equal(new Point3D(9, 8, 5), reversed.Points.ElementAt(1));
            Assert.Equal(Enumerable.Reverse(outline), reversed.Parts.ElementAt(1));
        }

        [Fact]
        public void A_section_without_its_offsets_is_cut_by_the_from_offset_at_its_start()
        {
            var section = new Section(new WCSection { OBJ_PK = Guid.NewGuid(), OBJ_Shape_WKT = "LINESTRING ZM (0 0 10 4, 10 0 10 0)", OBJ_FromHorizontalOffset = 2, OBJ_ToHorizontalOffset = 3 });

            // A 10 m line with offsets 2 and 3: without them, the line keeps x from 2 to 10 - 3 =
            // 7.
            Assert.Equal(new[] { 2.0, 7.0 }, section.GetShapeWithoutOffsets().Points.Select(p => Math.Round(p.X, 9)));
        }

        [Fact]
        public void The_pipes_connected_downstream_are_listed_once_each_up_to_an_outlet_without_a_node()
        {
            var connector = new VxConnector("GIS.Tests");
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var ab = Pipe(a, b);
            var bc1 = Pipe(b, c);
            var bc2 = Pipe(b, c);
            var outlet = Pipe(c, Guid.NewGuid());
            // Three manholes in a row, with a single pipe from a to b, two parallel pipes from b
            // to c and an outlet from c to a node that is not loaded.
            var data = Load(connector, Manhole(a, 0), Manhole(b, 10), Manhole(c, 20), ab, bc1, bc2, outlet);

            var connected = connector.GetConnectedEntites(data.GetGisObject(ab.OBJ_PK, EntityType.Section), false);

            // Walking downstream from ab, each node is followed by all of its outgoing pipes, each
            // listed once. The walk ends after the outlet, whose end node is not in the data.
            Assert.Equal(new[] { ab.OBJ_PK, b, bc1.OBJ_PK, bc2.OBJ_PK, c, outlet.OBJ_PK }, connected.Select(x => x.Id));
        }

        [Fact]
        public void A_delete_batch_removes_an_inspection_known_only_by_its_statistics_and_the_section_after_it()
        {
            var connector = new VxConnector("GIS.Tests");
            Guid a = Guid.NewGuid(), inspection = Guid.NewGuid();
            var section = Pipe(a, Guid.NewGuid());
            // The inspection exists here only as the owner key of a statistics row.
            var data = Load(connector, Manhole(a, 0), section,
                new WCSecStat { STA_PK = Guid.NewGuid(), STA_Inspection_FK = inspection, STA_Type = "SRC", StatValues = new Dictionary<string, string> { ["Score"] = "3" } });

            // UpdateDeletedCollections is called by reflection on the data object, with the
            // inspection and the section given only by id. Afterwards the section is gone, and
            // node a lists nothing connected but itself.
            data.GetType().GetMethod("UpdateDeletedCollections").Invoke(data, new object[] { new List<WCEntity> { new WCSectionInspection { m_id = inspection }, new WCSection { m_id = section.OBJ_PK } } });

            Assert.Null(data.GetGisObject(section.OBJ_PK, EntityType.Section));
            Assert.Equal(new[] { a }, connector.GetConnectedEntites(data.GetGisObject(a, EntityType.Node), false).Select(x => x.Id));
        }

        [Fact]
        public void A_new_node_inspection_is_placed_at_the_cover_of_its_node()
        {
            var connector = new VxConnector("GIS.Tests");
            Guid a = Guid.NewGuid(), inspection = Guid.NewGuid();
            var node = Manhole(a, 10);
            node.RecalculationNeeded = true;
            var data = Load(connector, node, new MQNodeInspection { INS_PK = inspection, INS_Node_FK = a });

            // ShapeGenerator is found by name in the SDK assembly and driven by reflection:
            // Calculate runs over the loaded data, and GetModifiedEntities then returns what
            // changed.
            var generator = Activator.CreateInstance(typeof(VxConnector).Assembly.GetType("TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeGenerator"));
            generator.GetType().GetMethod("Calculate").Invoke(generator, new object[] { data, false });
            var modified = (IEnumerable<MQEntity>)generator.GetType().GetMethod("GetModifiedEntities").Invoke(generator, null);

            // The manhole at x 10 has its cover at (10,0,50), which becomes the inspection's
            // single point.
            Assert.Equal(new Point3D(10, 0, 50), ShapeWKT.Parse(modified.OfType<MQNodeInspection>().Single(x => x.INS_PK == inspection).INS_Shape_WKT).Points.Single());
        }

        [Fact]
        public void A_measured_lateral_starts_at_its_connection_and_follows_the_lateral_direction()
        {
            var connector = new VxConnector("GIS.Tests");
            Guid inspection = Guid.NewGuid(), connection = Guid.NewGuid(), lateralInspection = Guid.NewGuid();
            var main = Pipe(Guid.NewGuid(), Guid.NewGuid());
            var lateral = new WCSection { OBJ_PK = Guid.NewGuid(), OBJ_Type = "LAT", section_ref = main.OBJ_PK };
            // The observation sits at (5,0,48) on the main pipe and refers to the lateral; its
            // LateralDirection is then set to +Y.
            var data = Load(connector, main, lateral,
                new WCSectionInspection { INS_PK = inspection, INS_Section_FK = main.OBJ_PK },
                new WCSectionObservation { OBS_PK = connection, OBS_Inspection_FK = inspection, OBS_CodeTypeFlags = 8, OBS_LateralSection_REF = lateral.OBJ_PK, OBS_Shape_WKT = "POINT ZM (5 0 48 1)" },
                new WCSectionInspection { INS_PK = lateralInspection, INS_Section_FK = lateral.OBJ_PK, INS_InspectionDir = (int)InspectionDirection.UpStream });
            ((Observation)data.GetGisObject(connection, EntityType.SectionObservation)).LateralDirection = new Vector3D(0, 1, 0);

            var measured = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(2, 0, 0), new Point3D(4, 0, 0) };
            // The measured points run 0, 2, 4 along X, but the result starts at the observation's
            // point and follows the lateral direction: (5,0,48), (5,2,48), (5,4,48).
            var shape = connector.HandleFeature(FeatureType.GetAbsoluteShape, measured, data.GetGisObject(lateral.OBJ_PK, EntityType.Section), data.GetGisObject(lateralInspection, EntityType.SectionInspection)) as List<Point3D>;

            Assert.NotNull(shape);
            Assert.Equal(new[] { (5.0, 0.0, 48.0), (5.0, 2.0, 48.0), (5.0, 4.0, 48.0) }, shape.Select(p => (Math.Round(p.X, 9), Math.Round(p.Y, 9), Math.Round(p.Z, 9))));
        }

        /// <summary>
        /// The key is the x coordinate as text; the cover is at Z 50 and the chamber 2.5 below.
        /// </summary>
        private static WCNode Manhole(Guid id, double x)
            => new WCNode { OBJ_PK = id, OBJ_Key = x.ToString(), OBJ_Type = "MAN", OBJ_Shape_WKT = $"MULTIPOINT ZM ({x} 0 50 4, {x} 0 47.5 0)" };

        private static WCSection Pipe(Guid from, Guid to)
            => new WCSection { OBJ_PK = Guid.NewGuid(), OBJ_FromNode_REF = from, OBJ_ToNode_REF = to, OBJ_Shape_WKT = "LINESTRING ZM (0 0 48 4, 10 0 47 0)" };

        // the connector's copy of the project data, filled as a transmission from VX fills it
        private static IGisData Load(VxConnector connector, params WCEntity[] entities)
        {
            // GisData is a non-public instance property. UpdateCollections loads the entities into
            // it, and the same object is returned as IGisData.
            object data = typeof(VxConnector).GetProperty("GisData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connector);
            data.GetType().GetMethod("UpdateCollections").Invoke(data, new object[] { entities });
            return (IGisData)data;
        }
    }
}
