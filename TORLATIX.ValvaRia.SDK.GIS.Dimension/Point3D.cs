using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A position in space (map coordinates and height). A value type: a copy can be changed
    /// without touching the original.
    /// </summary>
    public struct Point3D : IEquatable<Point3D>
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public void Offset(double offsetX, double offsetY, double offsetZ)
        {
            X += offsetX;
            Y += offsetY;
            Z += offsetZ;
        }

        public static Point3D Add(Point3D point, Vector3D vector) => point + vector;

        public static Vector3D Subtract(Point3D point1, Point3D point2) => point1 - point2;

        public static Point3D Subtract(Point3D point, Vector3D vector) => point - vector;

        public static Point3D Multiply(Point3D point, Matrix3D matrix) => matrix.Transform(point);

        public static Point3D operator +(Point3D point, Vector3D vector) => new Point3D(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);

        public static Point3D operator -(Point3D point, Vector3D vector) => new Point3D(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);

        public static Vector3D operator -(Point3D point1, Point3D point2) => new Vector3D(point1.X - point2.X, point1.Y - point2.Y, point1.Z - point2.Z);

        public static Point3D operator *(Point3D point, Matrix3D matrix) => matrix.Transform(point);

        public static bool operator ==(Point3D point1, Point3D point2) => point1.X == point2.X && point1.Y == point2.Y && point1.Z == point2.Z;

        public static bool operator !=(Point3D point1, Point3D point2) => !(point1 == point2);

        public static explicit operator Vector3D(Point3D point) => new Vector3D(point.X, point.Y, point.Z);

        public bool Equals(Point3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Point3D other && Equals(other);

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }
}
