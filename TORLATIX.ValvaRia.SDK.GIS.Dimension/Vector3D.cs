using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A direction and length in space. Angles are in degrees.
    /// </summary>
    public struct Vector3D : IEquatable<Vector3D>
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double LengthSquared => X * X + Y * Y + Z * Z;

        public double Length => Math.Sqrt(LengthSquared);

        /// <summary>Scales the vector to length 1; a zero vector becomes NaN in every part.</summary>
        public void Normalize()
        {
            double length = Length;
            X /= length;
            Y /= length;
            Z /= length;
        }

        public void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        /// <summary>The angle between two vectors in degrees, 0 to 180; NaN when one has no length.</summary>
        public static double AngleBetween(Vector3D vector1, Vector3D vector2)
        {
            vector1.Normalize();
            vector2.Normalize();
            double sine = CrossProduct(vector1, vector2).Length;
            double cosine = DotProduct(vector1, vector2);
            return Math.Atan2(sine, cosine) * 180.0 / Math.PI;
        }

        public static Vector3D CrossProduct(Vector3D vector1, Vector3D vector2) => new Vector3D(
            vector1.Y * vector2.Z - vector1.Z * vector2.Y,
            vector1.Z * vector2.X - vector1.X * vector2.Z,
            vector1.X * vector2.Y - vector1.Y * vector2.X);

        public static double DotProduct(Vector3D vector1, Vector3D vector2) => vector1.X * vector2.X + vector1.Y * vector2.Y + vector1.Z * vector2.Z;

        public static Vector3D Add(Vector3D vector1, Vector3D vector2) => vector1 + vector2;

        public static Vector3D Subtract(Vector3D vector1, Vector3D vector2) => vector1 - vector2;

        public static Vector3D Multiply(Vector3D vector, double scalar) => vector * scalar;

        public static Vector3D Multiply(Vector3D vector, Matrix3D matrix) => matrix.Transform(vector);

        public static Vector3D Divide(Vector3D vector, double scalar) => vector / scalar;

        public static Vector3D operator +(Vector3D vector1, Vector3D vector2) => new Vector3D(vector1.X + vector2.X, vector1.Y + vector2.Y, vector1.Z + vector2.Z);

        public static Vector3D operator -(Vector3D vector1, Vector3D vector2) => new Vector3D(vector1.X - vector2.X, vector1.Y - vector2.Y, vector1.Z - vector2.Z);

        public static Point3D operator +(Vector3D vector, Point3D point) => point + vector;

        public static Vector3D operator -(Vector3D vector) => new Vector3D(-vector.X, -vector.Y, -vector.Z);

        public static Vector3D operator *(Vector3D vector, double scalar) => new Vector3D(vector.X * scalar, vector.Y * scalar, vector.Z * scalar);

        public static Vector3D operator *(double scalar, Vector3D vector) => vector * scalar;

        public static Vector3D operator /(Vector3D vector, double scalar) => vector * (1.0 / scalar);

        public static Vector3D operator *(Vector3D vector, Matrix3D matrix) => matrix.Transform(vector);

        public static bool operator ==(Vector3D vector1, Vector3D vector2) => vector1.X == vector2.X && vector1.Y == vector2.Y && vector1.Z == vector2.Z;

        public static bool operator !=(Vector3D vector1, Vector3D vector2) => !(vector1 == vector2);

        public static explicit operator Point3D(Vector3D vector) => new Point3D(vector.X, vector.Y, vector.Z);

        public bool Equals(Vector3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Vector3D other && Equals(other);

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }
}
