// Stand-in for the older Eyeshot's geometry (devDept.Geometry in devDept.EyeshotProfessional; the CAD
// kernel is not rebuilt), as the classic AlnoLor (002) calls it. It computes for real. Unlike the newer
// Eyeshot, a 3D point is a plane point with a height, a transformation moves a Vector3D as it moves a
// point (the translation part counts), and AngleFromXY is signed (negative below the XY plane). Only
// the members 002 calls.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public double X, Y;

        public Point2D() { }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static double Distance(Point2D a, Point2D b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);
    }

    public class Vector2D : Point2D
    {
        public Vector2D(double x, double y) : base(x, y) { }

        /// <summary>The angle from a to b in radians, counter-clockwise positive (-pi to pi).</summary>
        public static double SignedAngleBetween(Vector2D a, Vector2D b) => Math.Atan2(a.X * b.Y - a.Y * b.X, a.X * b.X + a.Y * b.Y);
    }

    /// <summary>A point in space (a plane point with a height); equal when its coordinates are equal.</summary>
    public class Point3D : Point2D
    {
        public double Z;

        public Point3D() { }

        public Point3D(double x, double y, double z = 0) : base(x, y)
        {
            Z = z;
        }

        public static Point3D Origin => new Point3D(0, 0, 0);

        public double DistanceTo(Point3D p) => (p - this).Length;

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public override bool Equals(object obj) => obj is Point3D p && p.X == X && p.Y == Y && p.Z == Z;

        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() * 31 ^ Z.GetHashCode() * 17;

        public override string ToString() => X + ", " + Y + ", " + Z;
    }

    /// <summary>A direction in space.</summary>
    public class Vector3D : Point3D
    {
        public Vector3D() { }

        public Vector3D(double x, double y, double z) : base(x, y, z) { }

        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>The angle from the XY plane in radians: positive above it, negative below.</summary>
        public double AngleFromXY => Math.Atan2(Z, Math.Sqrt(X * X + Y * Y));

        /// <summary>The angle of the projection on XY from the X axis in radians.</summary>
        public double AngleInXY => Math.Atan2(Y, X);

        /// <summary>Makes the length 1; false (and unchanged) for a zero vector.</summary>
        public bool Normalize()
        {
            double l = Length;
            if (l == 0) return false;
            X /= l;
            Y /= l;
            Z /= l;
            return true;
        }

        public static Vector3D Cross(Vector3D a, Vector3D b) => new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3D Subtract(Point3D a, Point3D b) => a - b;

        /// <summary>The angle between two vectors in radians (0 to pi).</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            double l = a.Length * b.Length;
            return l == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, Dot(a, b) / l)));
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator *(double f, Vector3D v) => new Vector3D(f * v.X, f * v.Y, f * v.Z);

        public static Vector3D operator *(Vector3D v, double f) => f * v;
    }

    /// <summary>A rotation as a unit quaternion; no rotation by default.</summary>
    public class Quaternion
    {
        public double X, Y, Z, W = 1;

        public Quaternion() { }

        public Quaternion(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>The rotation by an angle in degrees about an axis.</summary>
        public Quaternion(Vector3D axis, double angleInDegrees)
        {
            var a = new Vector3D(axis.X, axis.Y, axis.Z);
            a.Normalize();
            double h = Utility.DegToRad(angleInDegrees) / 2, s = Math.Sin(h);
            X = a.X * s;
            Y = a.Y * s;
            Z = a.Z * s;
            W = Math.Cos(h);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
            a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
            a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
            a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);

        /// <summary>Writes the rotation as a 3x3 matrix (row, column).</summary>
        public void ToMatrix(ref double[,] matrix)
        {
            matrix = new double[,]
            {
                { 1 - 2 * (Y * Y + Z * Z), 2 * (X * Y - Z * W), 2 * (X * Z + Y * W) },
                { 2 * (X * Y + Z * W), 1 - 2 * (X * X + Z * Z), 2 * (Y * Z - X * W) },
                { 2 * (X * Z - Y * W), 2 * (Y * Z + X * W), 1 - 2 * (X * X + Y * Y) }
            };
        }
    }

    /// <summary>A plane through an origin with a normal.</summary>
    public class Plane
    {
        public Point3D Origin;
        public Vector3D AxisZ;

        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin;
            AxisZ = new Vector3D(normal.X, normal.Y, normal.Z);
            AxisZ.Normalize();
        }

        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisZ);
    }

    /// <summary>A 4x4 affine transformation (row, column).</summary>
    public class Transformation
    {
        public double[,] Matrix = Unit(1);

        private static double[,] Unit(double f) => new double[,] { { f, 0, 0, 0 }, { 0, f, 0, 0 }, { 0, 0, f, 0 }, { 0, 0, 0, 1 } };

        public Transformation() { }

        /// <summary>A uniform scaling by the factor (1: the identity).</summary>
        public Transformation(double factor)
        {
            Matrix = Unit(factor);
        }

        public Transformation(double[,] matrix)
        {
            Matrix = (double[,])matrix.Clone();
        }

        /// <summary>The 16 values column by column: element k is row k % 4 of column k / 4.</summary>
        public double[] MatrixAsVector
        {
            get
            {
                var v = new double[16];
                for (int k = 0; k < 16; k++) v[k] = Matrix[k % 4, k / 4];
                return v;
            }
        }

        public void Identity() => Matrix = Unit(1);

        /// <summary>True when every element is within the tolerance of the identity's.</summary>
        public bool IsIdentity(double tolerance)
        {
            var unit = Unit(1);
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (Math.Abs(Matrix[i, j] - unit[i, j]) > tolerance) return false;
            return true;
        }

        public void Translation(double dx, double dy, double dz)
        {
            Matrix = Unit(1);
            Matrix[0, 3] = dx;
            Matrix[1, 3] = dy;
            Matrix[2, 3] = dz;
        }

        public void Translation(Vector3D v) => Translation(v.X, v.Y, v.Z);

        /// <summary>Makes this the rotation by an angle in radians about an axis through the origin.</summary>
        public void Rotation(double angle, Vector3D axis)
        {
            var a = new Vector3D(axis.X, axis.Y, axis.Z);
            a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            Matrix = new double[,]
            {
                { t * a.X * a.X + c, t * a.X * a.Y - s * a.Z, t * a.X * a.Z + s * a.Y, 0 },
                { t * a.X * a.Y + s * a.Z, t * a.Y * a.Y + c, t * a.Y * a.Z - s * a.X, 0 },
                { t * a.X * a.Z - s * a.Y, t * a.Y * a.Z + s * a.X, t * a.Z * a.Z + c, 0 },
                { 0, 0, 0, 1 }
            };
        }

        /// <summary>Makes this the scaling by the factors about a fixed point.</summary>
        public void Scale(Point3D fixedPoint, double sx, double sy, double sz)
        {
            Matrix = Unit(1);
            Matrix[0, 0] = sx;
            Matrix[1, 1] = sy;
            Matrix[2, 2] = sz;
            Matrix[0, 3] = fixedPoint.X * (1 - sx);
            Matrix[1, 3] = fixedPoint.Y * (1 - sy);
            Matrix[2, 3] = fixedPoint.Z * (1 - sz);
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a.Matrix[i, k] * b.Matrix[k, j];
            return new Transformation(r);
        }

        private double Row(int i, Point3D p) => Matrix[i, 0] * p.X + Matrix[i, 1] * p.Y + Matrix[i, 2] * p.Z + Matrix[i, 3];

        public static Point3D operator *(Transformation t, Point3D p) => new Point3D(t.Row(0, p), t.Row(1, p), t.Row(2, p));

        /// <summary>A vector is moved as a point is: the translation part counts.</summary>
        public static Vector3D operator *(Transformation t, Vector3D v) => new Vector3D(t.Row(0, v), t.Row(1, v), t.Row(2, v));
    }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            Translation(dx, dy, dz);
        }

        public Translation(Vector3D v) : this(v.X, v.Y, v.Z) { }
    }

    public class Rotation : Transformation
    {
        /// <summary>The rotation by an angle in radians about an axis through the origin.</summary>
        public Rotation(double angle, Vector3D axis)
        {
            Rotation(angle, axis);
        }
    }

    /// <summary>A triangle of a mesh, as the indices of its three vertices.</summary>
    public class SmoothTriangle
    {
        public int V1, V2, V3;

        public SmoothTriangle(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }

    public static class Utility
    {
        public static double DegToRad(double degrees) => degrees * Math.PI / 180;

        public static double RadToDeg(double radians) => radians * 180 / Math.PI;
    }
}
