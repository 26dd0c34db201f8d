/*
 * Aligns each node's complex shape JSON with its WKT shape so that both start at the same point.
 * For every node that has both shape fields, the handler deserializes the complex geometry and
 * reads the first point of each shape. It then computes the offset between them. When the offset
 * is not zero, it moves every node point and polygon edge point by that offset and writes the
 * re-serialized JSON back to the node. A WKT multipolygon aborts the whole run with a logged
 * error.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public class IsyBauUpdateComplexGeometryShapesHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBauCommon.Export";
        
        private DataExchangeContext _context;
        private ValvariaModelExport _model;
        
        public IsyBauUpdateComplexGeometryShapesHandler(DataExchangeHandler successor) : base(successor)
        { }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _model = context.GetValvariaModel<ValvariaModelExport>();

            // The node model has two different shape fields - OBJ_Shape_WKT and OBJ_Complex_Shape
            // OBJ_Shape_WKT is considered the dominant shape
            // DataValidator however considers OBJ_Complex_Shape the dominant shape
            // To ensure DataValidator validation every Shape and Complex_Shape is checked whether they overlap
            // in the first point of both shapes
            // If that is not the case the Complex_Shape geometry is shifted so that DataValidator validation 
            // will pass
            foreach (var generalNode in _model.Nodes.Where(f => !string.IsNullOrEmpty(f.OBJ_Complex_Shape) && !string.IsNullOrEmpty(f.OBJ_Shape_WKT)))
            {
                // Nodes without complex node points are skipped, even when the geometry also holds
                // polygon data.
                var complexShape = JsonConvert.DeserializeObject<Geometry>(generalNode.OBJ_Complex_Shape);

                if (complexShape.GeometryData.Node == null || !complexShape.GeometryData.Node.Points.Any())
                    continue;

                // The shape point comes from the WKT and the complex point from the JSON geometry;
                // the WKT shape type decides which part of the JSON geometry is read.
                ExtractFirstPoints(out Point3D firstComplexShapePoint, out Point3D firstShapePoint, complexShape, generalNode.OBJ_Shape_WKT);

                // The vector is shape point minus complex point. With (10,20,0) and (7,18,0) it is
                // (3,2,0), which carries the complex start onto the WKT start.
                Vector3D vector = ComputeShiftVector(firstShapePoint, firstComplexShapePoint);
                // A zero vector means the shapes already start together, so the stored JSON is
                // left untouched.
                if (vector.Length == 0)
                    continue;

                generalNode.OBJ_Complex_Shape = ExecuteTransformation(complexShape, vector);
            }
        }
        
        private void ExtractFirstPoints(out Point3D firstComplexShapePoint, out Point3D firstShapePoint, Geometry complexShape, string rawShapeWkt)
        {
            var shape = ShapeWKT.Parse(rawShapeWkt);
            // A WKT string that parses to null or has no points yields a default Point3D, which
            // the shift then targets.
            firstShapePoint = shape?.Points.FirstOrDefault() ?? new Point3D();

            switch (shape)
            {
                case PolygonShape _:
                {
                    var firstPoint = complexShape.GeometryData.Polygone.Polygon.Edges.First().Start;
                    firstComplexShapePoint = new Point3D((double)firstPoint.X, (double)firstPoint.Y, (double)firstPoint.Z);
                    break;
                }
                case MultiPolygonShape _:
                {
                    var errorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, "InvalidWKTShapeType", "Unsupported WKT shape type");
                    // The error is logged on the context before the throw, so the message stays in
                    // the exchange log even though the exception stops every remaining node.
                    _context.LogError(errorMessage);
                    throw new InvalidOperationException(errorMessage);
                }
                default:
                {
                    // Reading the first point cannot hit an empty list here, because the caller
                    // skips nodes whose complex node points are empty.
                    var firstPoint = complexShape.GeometryData.Node.Points.First();
                    firstComplexShapePoint = new Point3D((double)firstPoint.X, (double)firstPoint.Y, (double)firstPoint.Z);
                    break;
                }
            }
        }
        
        private string ExecuteTransformation(Geometry complexShape, Vector3D vector)
        {
            // Node points and polygon edges get the same vector, so the two parts of the complex
            // geometry keep their positions relative to each other.
            TransformNodeGeometryData(complexShape, vector);
            TransformPolygonGeometryData(complexShape, vector);

            return JsonConvert.SerializeObject(complexShape);
        }

        private static void TransformPolygonGeometryData(Geometry complexShape, Vector3D vector)
        {
            var polygone = complexShape.GeometryData.Polygone;
            if (polygone == null || polygone.Polygon == null)
                return;

            foreach (var edge in polygone.Polygon.Edges)
            {
                // Start, End and Not are each shifted only when present, so edges with missing
                // points are left partly unshifted rather than failing.
                edge.Start?.ShiftByVector(vector);
                edge.End?.ShiftByVector(vector);
                edge.Not?.ShiftByVector(vector);
            }
        }

        private static void TransformNodeGeometryData(Geometry complexShape, Vector3D vector)
        {
            Node nodeGeometryData = complexShape.GeometryData.Node;
            // An empty point list returns early, before the loop would simply do nothing.
            if (nodeGeometryData == null || nodeGeometryData.Points.Count <= 0)
                return;

            foreach (var point in complexShape.GeometryData.Node.Points)
            {
               point.ShiftByVector(vector); 
            }
        }

        private Vector3D ComputeShiftVector(Point3D firstShapePoint, Point3D firstComplexShapePoint)
        {
            return Point3D.Subtract(firstShapePoint, firstComplexShapePoint);
        }
    }
}
