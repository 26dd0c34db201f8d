/*
 * Plain data classes for an asset's geometry: an AssetGeometry holds an optional length, upper and
 * lower end points, a ShapeWkt string and a list of Connections, and each Connection may carry its
 * own point, level and distances from either end. Every string property setter turns an empty
 * string into null, so readers see null for both unset and empty values. PointData compares by
 * value across its coordinates, confidence strings and point type.
 */
using System;
using System.Collections.Generic;

namespace CalveFen.Data.Model.MetaData.Geometry
{
    public class AssetGeometry
    {
        public Guid Id { get; set; }

        private string _type;
        public string Type { get => _type; set => _type = string.IsNullOrEmpty(value) ? null : value; }

        private string _source;
        public string Source { get => _source; set => _source = string.IsNullOrEmpty(value) ? null : value; }

        private string _originalId;
        public string OriginalId { get => _originalId; set => _originalId = string.IsNullOrEmpty(value) ? null : value; }

        private string _originalType;
        public string OriginalType { get => _originalType; set => _originalType = string.IsNullOrEmpty(value) ? null : value; }

        public decimal? Length { get; set; }


        public PointData UpperPoint { get; set; }

        public PointData LowerPoint { get; set; }


        private string _shapeWkt;
        public string ShapeWkt { get => _shapeWkt; set => _shapeWkt = string.IsNullOrEmpty(value) ? null : value; }


        /// <summary>
        /// Starts as an empty list so connections can be added without a null check, though the
        /// setter can still replace it.
        /// </summary>
        public List<Connection> Connections { get; set; } = new List<Connection>();
    }

    public class Connection
    {
        public Guid? ConnectedAssetId { get; set; }

        private string _connectedAssetOriginalId;
        public string ConnectedAssetOriginalId { get => _connectedAssetOriginalId; set => _connectedAssetOriginalId = string.IsNullOrEmpty(value) ? null : value; }

        private string _connectedAssetOriginalType;
        public string ConnectedAssetOriginalType { get => _connectedAssetOriginalType; set => _connectedAssetOriginalType = string.IsNullOrEmpty(value) ? null : value; }


        public PointData Point { get; set; }


        public decimal? InvertLevel { get; set; }
        
        public decimal? DistanceFromUpperEnd { get; set; }
        
        public bool IsAtUpperEnd { get; set; }

        public decimal? DistanceFromLowerEnd { get; set; }

        public bool IsAtLowerEnd { get; set; }
    }

    /// <summary>
    /// Acts as its own equality comparer, so an instance can be handed to a HashSet or Dictionary
    /// that takes an IEqualityComparer&lt;PointData&gt;.
    /// </summary>
    public sealed class PointData : IEqualityComparer<PointData>, IEquatable<PointData>
    {
        public decimal? X { get; set; }

        public decimal? Y { get; set; }


        private string _confidenceXY;
        public string ConfidenceXY { get => _confidenceXY; set => _confidenceXY = string.IsNullOrEmpty(value) ? null : value; }

        public decimal? Z { get; set; }


        private string _confidenceZ;
        public string ConfidenceZ { get => _confidenceZ; set => _confidenceZ = string.IsNullOrEmpty(value) ? null : value; }

        private string _pointType;
        public string PointType { get => _pointType; set => _pointType = string.IsNullOrEmpty(value) ? null : value; }

        public bool Equals(PointData x, PointData y)
        {
            // Identical references, including two nulls, are equal; exactly one null is not.
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            // Lifted decimal equality treats two null coordinates as equal and ignores trailing
            // zeros, so 1.0 matches 1.00; string.Equals compares ordinally and case-sensitively.
            return x.X == y.X && x.Y == y.Y && x.Z == y.Z &&
                   string.Equals(x.ConfidenceXY, y.ConfidenceXY) &&
                   string.Equals(x.ConfidenceZ, y.ConfidenceZ) &&
                   string.Equals(x.PointType, y.PointType);
        }

        public bool Equals(PointData other)
        {
            // Delegates to the two-argument comparer with this as the first operand.
            return Equals(this, other);
        }

        public int GetHashCode(PointData obj)
        {
            // A null point hashes to 0, consistent with two nulls comparing equal.
            if (obj == null) return 0;
            unchecked
            {
                // Folds the fields in the same order Equals compares them; unchecked lets the
                // product wrap, so a point with every field null gives 17 times 23 to the sixth,
                // 2516610113, which wraps to -1778357183.
                int hash = 17;
                hash = hash * 23 + (obj.X?.GetHashCode() ?? 0);
                hash = hash * 23 + (obj.Y?.GetHashCode() ?? 0);
                hash = hash * 23 + (obj.Z?.GetHashCode() ?? 0);
                hash = hash * 23 + (obj.ConfidenceXY?.GetHashCode() ?? 0);
                hash = hash * 23 + (obj.ConfidenceZ?.GetHashCode() ?? 0);
                hash = hash * 23 + (obj.PointType?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}
