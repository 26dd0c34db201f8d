/*
 * Builds a WKT shape for one sewer node from its imported geometry: from the node's point records
 * if there are any, otherwise from its first polygon. The static factory rejects nodes without
 * point or polygon data and passes a positive shaft depth as node depth. The constructor copies
 * the point records and drops unusable ones. GenerateShapeWkt then picks cover and invert XY and Z
 * through attribute lists from IsyBauConst, fills missing heights from the node depth and returns
 * either one point or a multipoint. Along the way it sets the public validation flags, so callers
 * read them after construction and generation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.ShapeWktGenerators
{
    /// <summary>
    /// Only one of the two lists is ever set, chosen in the constructor: points when the node has
    /// point records, otherwise polygons.
    /// </summary>
    internal class IsyBauNodeShapeWktGenerator : IsyBauShapeWktGenerator
    {
        private static readonly ILogger _logger = Logger.Get<IsyBauNodeShapeWktGenerator>(VXComponent.eStandardImportEngine);

        /// <summary>
        /// Working copy of the point records; the filter and default-value passes change it, or the
        /// flags of its items, as generation goes on.
        /// </summary>
        private readonly List<PunktType> _geoPoints;
        private readonly List<GeometrieTypeGeometriedatenPolygon> _geoPolygones;

        #region Public Members

        #region Constructor

        /// <summary>
        /// Returns null when there is no geometry data or when neither Knoten nor Polygone has
        /// entries, so callers must handle null. A null count makes the lifted "&gt; 0" comparison
        /// false, so missing lists count as empty.
        /// </summary>
        internal static IsyBauNodeShapeWktGenerator New(AbwassertechnischeAnlageType anlage, string standardName)
        {
            var geometrieDaten = anlage?.Geometrie?.Geometriedaten;

            if (geometrieDaten == null || (!((geometrieDaten.Knoten?.Count > 0) || (geometrieDaten.Polygone?.Count > 0))))
            {
                return null;
            }

            #region Try to get Schacht-Depth as node depth
            // A missing, zero or negative Schachttiefe gives null here, and GetNodeDepth then
            // falls back to its default depth.
            var nodeDepth = (anlage.Knoten?.Schacht?.Schachttiefe > 0 ? anlage.Knoten?.Schacht?.Schachttiefe : null);
            #endregion

            return new IsyBauNodeShapeWktGenerator(anlage, geometrieDaten, nodeDepth, standardName);
        }

        private static Point3D NewPoint3D(decimal x, decimal y, decimal z)
        {
            return new Point3D((double)x, (double)y, (double)z);
        }

        private static string GetShapeWktPoint(decimal x, decimal y)
        {
            return ShapeWKTHelper.ToWKTPoint(x, y, null, null);
        }

        /// <summary>
        /// Copies the values as they are and ignores the Specified flags, so an unspecified
        /// coordinate goes in with whatever value the record holds.
        /// </summary>
        private static ShapeWKTHelper.WktPoint GetWktPoint(PunktType punkt)
        {
            return new ShapeWKTHelper.WktPoint()
            {
                X = punkt.Rechtswert,
                Y = punkt.Hochwert,
                Z = punkt.Punkthoehe
            };
        }


        private IsyBauNodeShapeWktGenerator(AbwassertechnischeAnlageType anlage, GeometrieTypeGeometriedaten geometrieDaten, decimal? nodeDepth, string standardName)
            : base(standardName)
        {
            Anlage = anlage;
            GeometrieDaten = geometrieDaten;
            NodeDepth = nodeDepth;

            if (geometrieDaten.Knoten?.Count > 0)
            {
                // The spread builds a new list, so the later removals never shrink
                // GeometrieDaten.Knoten itself.
                _geoPoints = [.. geometrieDaten.Knoten];
                RemovedIrrelevantPoints();
            }
            else
            {
                // The factory has already ensured that Polygone has entries whenever Knoten is
                // empty.
                _geoPolygones = [.. geometrieDaten.Polygone];
            }
        }
        #endregion

        #region Properties

        public AbwassertechnischeAnlageType Anlage { get; }

        public decimal? NodeDepth { get; }
        public GeometrieTypeGeometriedaten GeometrieDaten { get; }

        #region Validation Issues
        public bool HasIgnoredGeoPoints { get; private set; }

        public bool HasPointsWithoutXYZ { get; private set; }

        public bool HasPointsWithIncompleteXY { get; private set; }

        public bool HasPointsWithInvalidDefaultValue { get; private set; }

        public bool IsUsingDefaultNodeDepth { get; private set; }

        public bool HasDifferentSpecsOfZLevels { get; private set; }

        public bool HasDifferentSpecsOfXY { get; private set; }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Three passes in this order: points on the standard's ignore list, then points with none
        /// of X, Y and Z, then points with only one of X and Y. A point with full XY but no Z, or
        /// with only Z, is kept.
        /// </summary>
        private void RemovedIrrelevantPoints()
        {
            #region Remove points which have to be ignored
            // ToList takes a snapshot, so removing from _geoPoints inside the loop does not break
            // the enumeration.
            foreach (var removeGeoPoint in _geoPoints.Where(t => IsyBauConst.GetNodePointsToIgnore(StandardName).Contains(t.PunktattributAbwasser)).ToList())
            {
                var pos = $"X: {removeGeoPoint.Rechtswert}, Y: {removeGeoPoint.Hochwert}, Z: {removeGeoPoint.Punkthoehe}";

                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Removed geo point \"{removeGeoPoint.PunktattributAbwasser}\" at {pos} (Part of ignore list)");
                _geoPoints.Remove(removeGeoPoint);

                HasIgnoredGeoPoints = true;
            }
            #endregion

            #region Remove points without X, Y and Z level
            foreach (var removeGeoPoint in _geoPoints.Where(t => (!t.RechtswertSpecified && !t.HochwertSpecified && !t.PunkthoeheSpecified)).ToList())
            {

                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Removed geo point \"{removeGeoPoint.PunktattributAbwasser}\" (Neither XY nor Z-level specified)");
                _geoPoints.Remove(removeGeoPoint);

                HasPointsWithoutXYZ = true;
            }
            #endregion

            #region Remove points with only X or Y level
            foreach (var removeGeoPoint in _geoPoints.Where(t => (t.RechtswertSpecified && !t.HochwertSpecified) || (!t.RechtswertSpecified && t.HochwertSpecified)).ToList())
            {
                var pos = $"X: {removeGeoPoint.Rechtswert}, Y: {removeGeoPoint.Hochwert}, Z: {removeGeoPoint.Punkthoehe}";

                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Removed geo point \"{removeGeoPoint.PunktattributAbwasser}\" at {pos} (Either X or Y specified, but not both)");
                _geoPoints.Remove(removeGeoPoint);

                HasPointsWithIncompleteXY = true;
            }
            #endregion
        }

        /// <summary>
        /// 1.0 is used whenever no positive shaft depth was given; callers check NodeDepth.HasValue
        /// to tell whether this default was used.
        /// </summary>
        private decimal GetNodeDepth()
        {
            return NodeDepth ?? 1.0M;
        }

        /// <summary>
        /// Every point handed in is treated as a false default value. The action clears one
        /// Specified flag, which hides the point from later queries for that coordinate. The flag
        /// is only set if the list is not empty.
        /// </summary>
        private void NormalizePointsWithPossibleDefaultValue(List<PunktType> points, Action<PunktType> fixAction)
        {
            #region Try to correct default values
            foreach (var point in points)
            {
                var pos = $"X: {point.Rechtswert}, Y: {point.Hochwert}, Z: {point.Punkthoehe}";

                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Possible, misleading default value for \"{point.PunktattributAbwasser}\" ignored ({pos})");
                fixAction(point);

                HasPointsWithInvalidDefaultValue = true;
            }
            #endregion
        }

        private bool TryGetCoverXY(out decimal x, out decimal y)
        {
            return TryGetXY(IsyBauConst.GetNodeCoverTypedAttributes(StandardName), out x, out y);
        }

        private bool TryGetInvertXY(out decimal x, out decimal y)
        {
            return TryGetXY(IsyBauConst.GetNodeInvertTypedAttributes(StandardName), out x, out y);
        }

        private bool TryGetCoverZ(out decimal z)
        {
            return TryGetZ(IsyBauConst.GetNodeCoverTypedAttributes(StandardName), out z);
        }

        private bool TryGetInvertZ(out decimal z)
        {
            return TryGetZ(IsyBauConst.GetNodeInvertTypedAttributes(StandardName), out z);
        }

        /// <summary>
        /// Sets x and y to -1 when it returns false. With several matches, a coordinate that is
        /// zero on some points but non-zero on others is taken as a default value. For example, X
        /// values 0 and 3500000 give min 0 and max 3500000, so the X=0 point loses
        /// RechtswertSpecified and drops out on the re-query. If every value is zero, min equals
        /// max and nothing is changed.
        /// </summary>
        private bool TryGetXY(List<string> punktAttributes, out decimal x, out decimal y)
        {
            x = -1;
            y = -1;

            var found = _geoPoints.Where(t => t.RechtswertSpecified && t.HochwertSpecified && punktAttributes.Contains(t.PunktattributAbwasser)).ToList();

            if (found.Count > 1)
            {
                #region Fix default values
                var minX1 = found.Min(t => t.Rechtswert);
                var maxX1 = found.Max(t => t.Rechtswert);

                if ((minX1 != maxX1) && ((minX1 == 0) || (maxX1 == 0)))
                {
                    #region Try to correct default values
                    var defaultX = found.Where(t => t.Rechtswert == 0).ToList();
                    NormalizePointsWithPossibleDefaultValue(defaultX, t => t.RechtswertSpecified = false);
                    #endregion
                }

                // Y is checked against the same first result set as X, so a point already dropped
                // for X can still be flagged again here.
                var minX2 = found.Min(t => t.Hochwert);
                var maxX2 = found.Max(t => t.Hochwert);

                if ((minX2 != maxX2) && ((minX2 == 0) || (maxX2 == 0)))
                {
                    #region Try to correct default values
                    var defaultX = found.Where(t => t.Hochwert == 0).ToList();
                    NormalizePointsWithPossibleDefaultValue(defaultX, t => t.HochwertSpecified = false);
                    #endregion
                }

                // Re-query after the corrections, because cleared Specified flags exclude the
                // corrected points.
                found = _geoPoints.Where(t => t.RechtswertSpecified && t.HochwertSpecified && punktAttributes.Contains(t.PunktattributAbwasser)).ToList();
                #endregion
            }

            if (found.Count == 0)
            {
                return false;
            }

            if (found.Count == 1)
            {
                x = found[0].Rechtswert;
                y = found[0].Hochwert;
                return true;
            }

            // If more than one point remains, the first one in document order wins and the rest
            // are named in the warning.
            var firstGeoPoint = found[0];
            var ignoredAttributes = string.Join(",", found.Skip(1).Select(t => t.PunktattributAbwasser));

            _logger.Warning($"Node \"{Anlage.Objektbezeichnung}\" has 2 or more different specifications of relevant XY coordinates. Taking values from \"{firstGeoPoint.PunktattributAbwasser}\" (ignored: {ignoredAttributes})");
            HasDifferentSpecsOfXY = true;
            x = firstGeoPoint.Rechtswert;
            y = firstGeoPoint.Hochwert;
            return true;
        }

        /// <summary>
        /// Works like TryGetXY for heights and sets z to -1 when nothing is found. Here the
        /// re-query only runs when a correction took place.
        /// </summary>
        private bool TryGetZ(List<string> punktAttributes, out decimal z)
        {
            z = -1;

            var found = _geoPoints.Where(t => t.PunkthoeheSpecified && punktAttributes.Contains(t.PunktattributAbwasser)).ToList();

            if (found.Count > 1)
            {
                #region Fix default values
                var minZ = found.Min(t => t.Punkthoehe);
                var maxZ = found.Max(t => t.Punkthoehe);

                // For example, heights 0 and 102.3 on two invert points: the zero one loses
                // PunkthoeheSpecified and 102.3 is used.
                if ((minZ != maxZ) && ((minZ==0) || (maxZ == 0)))
                {
                    #region Try to correct default values
                    var defaultZ = found.Where(t => t.Punkthoehe == 0).ToList();
                    NormalizePointsWithPossibleDefaultValue(defaultZ, t => t.PunkthoeheSpecified = false);
                    found = _geoPoints.Where(t => t.PunkthoeheSpecified && punktAttributes.Contains(t.PunktattributAbwasser)).ToList();
                    #endregion
                }
                #endregion
            }

            if (found.Count == 0)
            {
                return false;
            }

            if (found.Count == 1)
            {
                z = found[0].Punkthoehe;
                return true;
            }

            var firstGeoPoint = found[0];
            var ignoredAttributes = string.Join(",", found.Skip(1).Select(t => t.PunktattributAbwasser));

            _logger.Warning($"Node \"{Anlage.Objektbezeichnung}\" has 2 or more different specifications of relevant Z level. Taking values from \"{firstGeoPoint.PunktattributAbwasser}\" (ignored: {ignoredAttributes})");
            HasDifferentSpecsOfZLevels = true;
            z = firstGeoPoint.Punkthoehe;
            return true;
        }

        #region Implementation of base
        /// <summary>
        /// isCon only affects the point path; the polygon path ignores it.
        /// </summary>
        internal override string GenerateShapeWkt(bool isCon)
        {
            string shapeWkt = null;

            // Once the node had point records, this path is taken even if filtering emptied the
            // list. Then no XY is found and null is returned.
            if (_geoPoints != null)
            {
                shapeWkt = GenerateShapeWktFromPoints(isCon);
            }
            else
            if (_geoPolygones != null)
            {
                shapeWkt = GenerateShapeWktFromPolygones();
            }

            return shapeWkt;
        }
        #endregion

        /// <summary>
        /// Uses only the first polygon. The ring starts with the first edge's start, followed by
        /// each edge's end. Edges A→B, B→C, C→A give A, B, C, A. Edges without an end are skipped.
        /// </summary>
        private string GenerateShapeWktFromPolygones()
        {
            var polygon = _geoPolygones[0];
            var points = new List<ShapeWKTHelper.WktPoint>();

            if (polygon.Kante.Count > 0)
            {
                points.Add(GetWktPoint(polygon.Kante[0].Start));
            }

            foreach (var kante in polygon.Kante)
            {
                if (kante.Ende != null)
                {
                    points.Add(GetWktPoint(kante.Ende));
                }
            }

            return ShapeWKTHelper.ToPolygon(points);
        }

        /// <summary>
        /// Repairs heights where one side is exactly zero but the other is more than 1% above the
        /// node depth. For example, coverZ 105.5, invertZ 0 and depth 1.0 give invertZ 104.5. With
        /// coverZ 1.005 nothing is adjusted, since it does not exceed 1.01.
        /// </summary>
        private void ValidateZLevels(ref decimal coverZ, ref decimal invertZ)
        {
            var nodeDepth = GetNodeDepth();

            if ((coverZ > 0) && (invertZ == 0) && (coverZ > (nodeDepth * 1.01M)))
            {
                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Possible, misleading default value for Invert Z-level. Value adjusted from Cover Z-level ({coverZ}) with node depth {nodeDepth}");
                HasPointsWithInvalidDefaultValue = true;
                invertZ = coverZ - nodeDepth;
            }
            else if ((coverZ == 0) && (invertZ > 0) && (invertZ > (nodeDepth * 1.01M)))
            {
                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Possible, misleading default value for Cover Z-level. Value adjusted from Invert Z-level ({invertZ}) with node depth {nodeDepth}");
                HasPointsWithInvalidDefaultValue = true;
                coverZ = invertZ + nodeDepth;
            }
            else if ((coverZ == 0) && (invertZ == 0))
            {
                _logger.Debug($"Node \"{Anlage.Objektbezeichnung}\": Possible, misleading default value for both Cover and Invert Z-level");
                HasPointsWithInvalidDefaultValue = true;
            }
        }

        /// <summary>
        /// Returns null when neither cover nor invert XY exists. A missing height or XY is derived
        /// from the other side.
        /// </summary>
        private string GenerateShapeWktFromPoints(bool isCon)
        {
            string shapeWkt = null;

            #region Collect X/Y for Cover and Invert
            var foundCoverXY = TryGetCoverXY(out var coverX, out var coverY);
            var foundInvertXY = TryGetInvertXY(out var invertX, out var invertY);

            if (!(foundCoverXY || foundInvertXY))
            {
                return shapeWkt;
            }
            #endregion

            #region Collect Z-level for Cover and Invert
            var nodeDepth = GetNodeDepth();
            var foundCoverZ = TryGetCoverZ(out var coverZ);
            var foundInvertZ = TryGetInvertZ(out var invertZ);
            var hasZins = foundCoverZ || foundInvertZ;

            // Only cover height found: invert is placed one node depth below. For example, coverZ
            // 100 without a shaft depth gives invertZ 99.0 and sets IsUsingDefaultNodeDepth.
            if ((hasZins) && (!foundInvertZ))
            {
                invertZ = coverZ - nodeDepth;

                if (!NodeDepth.HasValue)
                {
                    IsUsingDefaultNodeDepth = true;
                }
            }
            else if ((hasZins) && (!foundCoverZ))
            {
                coverZ = invertZ + nodeDepth;

                if (!NodeDepth.HasValue)
                {
                    IsUsingDefaultNodeDepth = true;
                }
            }
            else
            {
                // This branch also runs when no height was found at all. Both values are then -1,
                // no condition in ValidateZLevels matches, and the block below sets them to 0.
                ValidateZLevels(ref coverZ, ref invertZ);
            }

            // Without any heights, both points get Z 0 instead of the -1 from the Try methods.
            if (!hasZins)
            {
                invertZ = 0;
                coverZ = invertZ;
            }
            #endregion

            // At least one XY side exists here, so a missing cover XY is taken from the invert XY.
            if (!foundCoverXY)
            {
                coverX = invertX;
                coverY = invertY;
            }

            // A missing invert XY falls back to the cover XY, so both points can end up at the
            // same position with different heights.
            var invertPointLocation = foundInvertXY ? NewPoint3D(invertX, invertY, invertZ) : NewPoint3D(coverX, coverY, invertZ);

            // In this mode the node is a single point at the invert location, with the invert
            // height.
            if (isCon)
            {
                var pointShape = new PointShape(invertPointLocation);
                return pointShape.ToWKTString();
            }

            var coverPointLocation = NewPoint3D(coverX, coverY, coverZ);
            // Cover is given as the point list and the invert location goes at the index
            // NodeShapePointHelper defines for the chamber.
            var pointShapeOther = MultiPointShape.CreateWithSpecificPoint([coverPointLocation], invertPointLocation, NodeShapePointHelper.Chamber.PointIndex);

            shapeWkt = pointShapeOther.ToWKTString();
            return shapeWkt;
        }
    }
}
