/*
 * Static entry point that forwards GIS calculations mostly to Calculations, ShapeGenerator and
 * GisData. The entity-level methods build a fresh GisData from the given MQ entities on each call,
 * run a generator over it, and return its modified entities, so nothing is kept between calls.
 * Calculate3DMeasurement wraps the 3D measurement calculation, applies the resulting section shape
 * through a ShapeGenerator, and logs rather than rethrows failures. The remaining helpers derive
 * node heights, altitudes and pipe-end depths, falling back to defaults when values are missing.
 */
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Measurement3D;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class Tools
    {
        /// <summary>
        /// changedEntities are applied against a GisData built from mqEntities only, so entities
        /// absent from mqEntities are not in the model being changed.
        /// </summary>
        public static IEnumerable<MQEntity> CalculateGisDataChanges(
            IEnumerable<MQEntity> mqEntities,
            IEnumerable<MQEntity> changedEntities,
            bool ignoreInspectionAbandonment = false)
        {
            var gisData = new GisData();
            gisData.UpdateCollections(mqEntities);
            var calculator = new ShapeGenerator
            {
                IgnoreInspectionAbandonment = ignoreInspectionAbandonment
            };
            calculator.CalculateChanges(gisData, changedEntities);

            return calculator.GetModifiedEntities();
        }

        public static TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D GetPointOnShape(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape, double distance, bool extendShape = false)
        {
            // Takes a zero-length sub-shape starting at distance, whose first point is the point
            // at that distance; yields the default value when SubShape returns nothing.
            return TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Calculations.SubShape(shape, distance, 0, extendShape).FirstOrDefault();
        }

        public static List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> TranslateShapeToPointWithOffset(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D destinationPoint, double offset)
        {
            return Calculations.TranslateShapeToPointWithOffset(shape, destinationPoint, offset);
        }

        public static List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> RotateShapeToStartDirection(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Vector3D expectedStartVector)
        {
            return Calculations.RotateShapeToStartDirection(shape, expectedStartVector);
        }

        public static List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> RotateShapeToEndNode(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D startNodePoint, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D endNodePoint)
        {
            return TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Calculations.RotateShapeToEndNode(shape, startNodePoint, endNodePoint);
        }

        public static Observation GetLateralConnectionObservation(VxConnector vxConnector, Section lateral)
        {
            return vxConnector.GisData.GetLateralConnectionObservation(lateral);
        }

        public static TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Vector3D GetShapeDirectionAtGivenPoint(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape, double distance)
        {
            return Calculations.GetShapeDirectionAtGivenDistance(shape, distance);
        }

        public static List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> GetApproximate(List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> shape)
        {
            return Calculations.GetApproximate(shape);
        }

        /// <summary>
        /// Same pattern as CalculateGisDataChanges, but driven by the given 3D recalculation
        /// context instead of a list of changed entities.
        /// </summary>
        public static IEnumerable<MQEntity> RecalculateCalculate3DMeasurements(
            IEnumerable<MQEntity> mqEntities,
            RecalculationFromMeasurement3dContext recalculation3dContext)
        {
            var gisData = new GisData();
            gisData.UpdateCollections(mqEntities);
            var recalculateShapesFrom3dMeasurement = new RecalculateShapesFrom3dMeasurement(gisData, recalculation3dContext);
            recalculateShapesFrom3dMeasurement.CalculateMeasurements();

            return recalculateShapesFrom3dMeasurement.GetModifiedData();
        }

        public static void Calculate3DMeasurement(MeasurementCalculationData calculationData, I3dMeasurementOptions measurementOptions, bool? upperNodeConfirmed = null)
        {
            var logger = Logging.Logger.Get<Tools>();
            // Logging runs in its own try with an empty catch, so a failure while formatting the
            // WKT text never stops the calculation.
            try
            {
                string measurementShapeText = calculationData.Measurement?.Shape?.ToWKTString();
                logger.Debug($"Calculating 3D measurement for section {calculationData.Section?.Id}. Section Key: {calculationData.Section?.Key}. measurementShape = {measurementShapeText}");
            }
            catch { }

            try
            {
                // The callback receives the section and the new WKT and applies it. Any exception
                // is logged and not rethrown, so callers cannot tell failure from the method's
                // result.
                Measurement3DCalculations.Calculate3DMeasurement(calculationData, (section, newWkt) =>
                {
                    // A new generator is built for each callback call, so no generator state
                    // carries over between calls.
                    var generator = new ShapeGenerator(measurementOptions);

                    // Only an explicit false allows the upstream node, otherwise treated as
                    // protected, to change together with the section shape.
                    if (upperNodeConfirmed == false)
                    {
                        var upperNode = Measurement3DCalculations.GetUpstreamNode(calculationData);
                        if (upperNode != null)
                            generator.AllowProtectedNodeChange(upperNode.Id);
                    }

                    generator.ApplySectionShape(
                        section,
                        calculationData.StartNode,
                        calculationData.EndNode,
                        newWkt);
                }, upperNodeConfirmed, measurementOptions);
            }
            catch (Exception e)
            {
                logger.Exception(e, "Error during 3d measurement shape calculation");
            }
        }

        public static string CalculateShapeFromPoints(List<string> points)
        {
            // Parses each string as WKT and keeps only its first point, then returns a LINESTRING
            // marked as a manual measurement.
            return Calculations.CalculateShapeFromPoints(points.Select(x =>
                ShapeWKT.Parse(x).Points.First()
            ).ToList()).ToWKTString(WKTType.LINESTRING, MeasurementType.Manual);
        }

        public static List<Point3D> RecalculateZ(List<Point3D> shape, double upstreamZ, double downstreamZ)
        {
            return Calculations.RecalculateZ(shape, upstreamZ, downstreamZ);
        }

        public static UnitConverter UnitConverter
        {
            get
            {
                return UnitConverter.Instance;
            }
        }

        /// <summary>
        /// A null node gives 0. A non-positive height falls back to DefaultNodeHeight unless the
        /// type is "CON", which keeps its own height, for example 0.
        /// </summary>
        public static double GetNodeHeight(TORLATIX.ValvaRia.SDK.GIS.Model.Node node)
        {
            if (node == null)
                return 0;

            if (node.Height <= 0 && node.Type != "CON")
                return Calculations.DefaultNodeHeight;

            return node.Height;
        }

        public static bool CalculateAltitudes(SectionNodeAltitudes altitudes)
        {
            return Calculations.CalculateAltitudes(altitudes);

        }

        /// <summary>
        /// CalculateAltitudes runs first and its bool result is ignored; what it fills into
        /// altitudes is read next. Order of preference: SectionAltitude, then cover altitude minus
        /// depth (100 and 2.5 give 97.5), then nodeAltitude minus NodeHeight, or minus
        /// DefaultNodeHeight when NodeHeight is missing or 0.
        /// </summary>
        public static double GetSectionAltitude(SectionNodeAltitudes altitudes, double nodeAltitude)
        {
            Calculations.CalculateAltitudes(altitudes);

            if (altitudes.SectionAltitude.HasValue)
                return (double)altitudes.SectionAltitude.Value;

            if (altitudes.NodeCoverAltitude.HasValue && altitudes.NodeCoverToPipeDepth.HasValue)
                return (double)(altitudes.NodeCoverAltitude.Value - altitudes.NodeCoverToPipeDepth.Value);

            return nodeAltitude - (altitudes.NodeHeight.HasValue && altitudes.NodeHeight.Value != 0 ? (double)altitudes.NodeHeight.Value : Calculations.DefaultNodeHeight);
        }

        /// <summary>
        /// Mirrors GetSectionAltitude in the upward direction but does not call CalculateAltitudes.
        /// Example: SectionAltitude 97.5 and depth 2.5 give 100 when no cover altitude is set.
        /// </summary>
        public static double GetEndNodeAltitude(SectionNodeAltitudes altitudes, double pipeAltitude)
        {
            if (altitudes.NodeCoverAltitude.HasValue)
                return (double)altitudes.NodeCoverAltitude.Value;

            if (altitudes.SectionAltitude.HasValue && altitudes.NodeCoverToPipeDepth.HasValue)
                return (double)(altitudes.SectionAltitude.Value + altitudes.NodeCoverToPipeDepth.Value);

            return pipeAltitude + (altitudes.NodeHeight.HasValue && altitudes.NodeHeight.Value != 0 ? (double)altitudes.NodeHeight.Value : Calculations.DefaultNodeHeight);
        }

        public static List<Point3D> RotateAndScale(List<Point3D> shape, bool rotateAroundFirst, Point3D rotationEnd)
        {
            return Calculations.RotateAndScale(shape, rotateAroundFirst, rotationEnd);
        }

        public static List<Point3D> ScaleToPoint(List<Point3D> shape, bool compareFirstPoint, Point3D endPoint, out bool modified)
        {
            return Calculations.ScaleToPoint(shape, compareFirstPoint, endPoint, out modified);
        }

        public static List<Point3D> Rotate(List<Point3D> shape, Point3D rotateAround, bool lastPointShouldEndUpInRotationEnd, Point3D rotationEnd, out bool modified)
        {
            return Calculations.Rotate(shape, rotateAround, lastPointShouldEndUpInRotationEnd, rotationEnd, out modified);
        }

        public static List<Point3D> Move(List<Point3D> shape, Vector3D moveVector)
        {
            return Calculations.Move(shape, moveVector);
        }

        /// <summary>
        /// Zeroes Z on the vector before moving, so the shape shifts only in X and Y.
        /// </summary>
        internal static List<Point3D> Move2D(List<Point3D> shape, Vector3D moveVector)
        {
            moveVector.Z = 0;
            return Calculations.Move(shape, moveVector);
        }

        public static Point3D? GetPointToRotateAround(Section section, Node rotationNode)
        {
            return ShapeGenerator.GetPointToRotateAround(section, rotationNode);
        }

        /// <summary>
        /// The node type "CON" is treated as a virtual node.
        /// </summary>
        public static double? GetPipeEndDepth(double? depth, string nodeType)
        {
            return GetPipeEndDepth(depth, nodeType == "CON");
        }

        /// <summary>
        /// A virtual node always gives 0; otherwise a null depth defaults to 1. Example: (null,
        /// false) gives 1 and (2.0, true) gives 0.
        /// </summary>
        public static double? GetPipeEndDepth(double? depth, bool isVirtualNode)
        {
            if (isVirtualNode)
                return 0;

            return depth.HasValue ? depth : 1;
        }
    }
}
