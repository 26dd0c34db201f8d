/*
 * Realigns each node's and section's complex shape, stored as JSON, with its WKT shape before
 * export. HandleRequestInternal stores the context and model in fields, then walks nodes and
 * sections that have a complex shape. For each one, UpdateComplexShape parses the JSON and lets
 * ExtractPoints turn both geometries into comparable point lists. It then computes one translation
 * between them. If the translation is uniform, every point of every geometry object is shifted by
 * it. If there is no single translation, the first geometry object's points are rebuilt from the
 * WKT. A zero shift leaves the entity as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    /// <summary>
    /// In most of the cases the complex shapes of section and node are updated manually in OG. When manually updating complex shape, original OBJ_Shape may be transformed. 
    /// As OBJ_Shape is used to determine the point order, complex shape should be updated in this case.
    /// In this handler OBJ_Complex_Shape will be updated, if original object shape has changed.
    /// </summary>
    public class DWAM150UpdateComplexGeometryShapesHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.DwaM150.Export";
        /// <summary>
        /// Sentinel returned by ComputeShiftVector when no single translation maps the complex
        /// points onto the shape points; UpdateComplexShape then rebuilds the points instead of
        /// shifting them.
        /// </summary>
        private readonly Vector3D INVALID_SECTION_TRANSLATION_VECTOR=new Vector3D(double.NaN,double.NaN,double.NaN);

        /// <summary>
        /// Assigned per request in HandleRequestInternal, so HandleNodes and HandleSections may
        /// only run after that assignment.
        /// </summary>
        private DataExchangeContext _context;
        private ValvariaModelExport _model;

        public DWAM150UpdateComplexGeometryShapesHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _model = context.GetValvariaModel<ValvariaModelExport>();
            HandleNodes();
            HandleSections();
        }

        private void HandleSections()
        {
            // Sections without a complex shape are skipped, and the stored JSON is replaced only
            // when UpdateComplexShape reports a change.
            foreach (var section in _model.Sections.Where(f => !string.IsNullOrEmpty(f.OBJ_Complex_Shape)))
            {
                if (UpdateComplexShape(section.OBJ_Complex_Shape, section.OBJ_Shape_WKT, out string calculation))
                {
                    section.OBJ_Complex_Shape = calculation;
                }
            }
        }

        private void HandleNodes()
        {
            foreach (var node in _model.Nodes.Where(f => !string.IsNullOrEmpty(f.OBJ_Complex_Shape)))
            {
                if (UpdateComplexShape(node.OBJ_Complex_Shape, node.OBJ_Shape_WKT, out string calculation))
                {
                    node.OBJ_Complex_Shape = calculation;
                }
            }
        }

        /// <summary>
        /// Returns true with new JSON when the complex shape must change; returns false with an
        /// empty string when there is nothing to write, including when the WKT is empty or the
        /// points cannot be read.
        /// </summary>
        private bool UpdateComplexShape(string entityComplexShape, string entityShapeWkt, out string calculation)
        {
            if (string.IsNullOrEmpty(entityShapeWkt))
            {
                calculation = string.Empty;
                return false;
            }

            var complexGeometrieShape = JsonConvert.DeserializeObject<ComplexGeometrieData>(entityComplexShape);

            if (!ExtractPoints(entityShapeWkt,  complexGeometrieShape, out var complexShape, out var shape) || complexShape == null || shape == null)
            {
                calculation = string.Empty;
                return false;
            }

            // With one complex point only the first points are compared; for example, shape
            // (10,5,0) against complex (8,5,0) gives (2,0,0). Otherwise every point pair is
            // compared.
            var vector = complexShape.Points.Count() == 1 ? 
                ComputeShiftVector(shape.Points.First(), complexShape.Points.First()) : 
                ComputeShiftVector(shape.Points.ToList(), complexShape.Points.ToList());
            // Point counts differ or the offsets disagree, so a translation cannot describe the
            // change and the WKT points replace the complex points.
            if (vector.Equals(INVALID_SECTION_TRANSLATION_VECTOR))
            {
                calculation = ConvertShapePointsToComplexShape(complexGeometrieShape,  shape.Points.ToList());
                return true;
            }

            // Zero length means the shapes already coincide, so the existing JSON is kept.
            if (vector.Length == 0)
            {
                calculation = string.Empty;
                return false;
            }

            // The single vector is applied to all geometry objects, not just the first one used
            // for comparison.
            calculation = ExecuteTransformation(complexGeometrieShape, vector);
            return true;
        }

        private bool ExtractPoints(string rawShapeWkt,
            ComplexGeometrieData complexGeometrieShape, out ShapeWKT complexShape, out ShapeWKT shape)
        {
            // Only the first geometry object is compared with the WKT shape.
            var geometryObject = complexGeometrieShape.GeometryObjects.FirstOrDefault();
            if (geometryObject == null || !geometryObject.PointData.IsValid())
            {
                complexShape=null;
                shape=null;
                return false;
            }

            var firstPointData = geometryObject.PointData.First();
            // X and Y must parse for every point, but Z only for the first point; the other points
            // fall back to Z = 0 through GetValueOrDefault below.
            if (geometryObject.PointData.Any(p => !p.X.ToDouble().HasValue || !p.Y.ToDouble().HasValue) ||!firstPointData.Z.ToDouble().HasValue)
            {
                complexShape=null;
                shape=null;
                return false;
            }

            var complexPoints =geometryObject.PointData.
            Select(complexPoint => new Point3D(
                    complexPoint.X.ToDouble().Value,
                    complexPoint.Y.ToDouble().Value,
                    complexPoint.Z.ToDouble().GetValueOrDefault()
                ))
            .ToList();

            complexShape=LineStringShape.Create(complexPoints);
            
            shape=ShapeWKT.Parse(rawShapeWkt);
            // When the shape's Measurement carries the OP_REVERSE flag, the shape is reversed, so
            // the comparison runs on the reversed point order.
            if ((shape.Measurement & SHAPE_VECTOR.OP_REVERSE) > 0)
            {
                shape.ReverseShape();
            }

            return true;

        }

    

        private string ExecuteTransformation(ComplexGeometrieData complexShape, Vector3D vector)
        {
            TransformGeometryObjects(complexShape, vector);
            return JsonConvert.SerializeObject(complexShape);
        }

        /// <summary> Shifts all points of the geometry objects by the given vector. </summary>
        private static void TransformGeometryObjects(ComplexGeometrieData complexShape, Vector3D vector)
        {
            if (complexShape.GeometryObjects == null) return;

            foreach (var geometryObject in complexShape.GeometryObjects)
            {
                foreach (var pointData in geometryObject.PointData)
                {
                    pointData.ShiftByVector(vector);
                }
            }
        }

        private string ConvertShapePointsToComplexShape(ComplexGeometrieData complexShape, List<Point3D> shapePoints)
        {
            // The original end points are captured before the list is replaced, because their
            // names, arc orientation and comments are copied back afterwards.
            var complexShapeFirstPoint = complexShape.GeometryObjects[0].PointData.First();
            var complexShapeLastPoint = complexShape.GeometryObjects[0].PointData.Last();
            var complexPoints = new List<PointData>();
            
            for (int i = 0; i < shapePoints.Count; i++)
            {
                var shapePoint = shapePoints[i];
                var complexPoint = new PointData
                {
                    CoordinateSystemIndication = "GK",
                    AltitudeSystemIndication = "mNN",
                    X = shapePoint.X.ToString(),
                    Y = shapePoint.Y.ToString(),
                    Z = shapePoint.Z == 0 ? null : shapePoint.Z.ToString(),
                };

                complexPoints.Add(complexPoint);
            }

            complexShape.GeometryObjects[0].PointData = complexPoints;

            var complexShapeFirst = complexShape.GeometryObjects[0].PointData.First();
            var complexShapeLast = complexShape.GeometryObjects[0].PointData.Last();

            // With a single shape point, first and last are the same object, so the values of the
            // old last point win.
            complexShapeFirst.Name = complexShapeFirstPoint.Name;
            complexShapeFirst.NextPointArcOrientation = complexShapeFirstPoint.NextPointArcOrientation;
            complexShapeFirst.Comment = complexShapeFirstPoint.Comment;
            complexShapeLast.Name = complexShapeLastPoint.Name;
            complexShapeLast.NextPointArcOrientation = complexShapeLastPoint.NextPointArcOrientation;
            complexShapeLast.Comment = complexShapeLastPoint.Comment;
           
            return JsonConvert.SerializeObject(complexShape);

        }

       
        private Vector3D ComputeShiftVector(Point3D firstShapePoint, Point3D firstComplexShapePoint)
        {
            // Shape minus complex gives the vector that moves the complex point onto the shape
            // point.
            return Point3D.Subtract(firstShapePoint, firstComplexShapePoint);
        }

        private Vector3D ComputeShiftVector(List<Point3D> shapePoints, List<Point3D> complexShapePoints)
        {
            // Different point counts cannot be paired index by index.
            if (shapePoints.Count!=complexShapePoints.Count)
            {
                return  INVALID_SECTION_TRANSLATION_VECTOR; // cannot calculate
            }
            var firstVector = Point3D.Subtract(shapePoints.First(), complexShapePoints.First());
            for (int i = 1; i < shapePoints.Count; i++)
            {
                var currentVector = Point3D.Subtract(shapePoints[i], complexShapePoints[i]);
                // Offsets must match exactly, with no tolerance. For example, shape (2,2),(5,3)
                // against complex (1,1),(4,2) gives (1,1) both times, and that vector is returned.
                if (currentVector != firstVector)
                {
                    return INVALID_SECTION_TRANSLATION_VECTOR;
                }
            }

            return firstVector;
        }
    }
}
