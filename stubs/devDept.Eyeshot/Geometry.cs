// Stand-in for devDept Eyeshot's geometry types (devDept.Geometry; the CAD kernel is not rebuilt):
// points, vectors, planes and 4x4 transformations that compute for real, the triangles of a mesh,
// and the angle helper. Only the members the project's code calls.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D() { }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double DistanceTo(Point2D other) => Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y));

        public override string ToString() => $"{X}, {Y}";
    }

    /// <summary>A rotation as a unit quaternion (X, Y, Z the axis part, W the angle part); no rotation by default.</summary>
    public class Quaternion
    {
        public Quaternion() : this(0, 0, 0, 1) { }

        public Quaternion(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double W { get; set; }
    }

    /// <summary>A direction in the plane.</summary>
    public class Vector2D : Point2D
    {
        public Vector2D() { }

        public Vector2D(double x, double y) : base(x, y) { }

        public double Length => Math.Sqrt(X * X + Y * Y);
    }

    /// <summary>A point in space; equal when its coordinates are equal.</summary>
    public partial class Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Point3D Origin => new Point3D(0, 0, 0);
        public static Point3D MinValue => new Point3D(double.MinValue, double.MinValue, double.MinValue);
        public static Point3D MaxValue => new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);

        public Point3D() { }

        public Point3D(double x, double y, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static double DistanceSquared(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public static double Distance(Point3D a, Point3D b) => Math.Sqrt(DistanceSquared(a, b));

        public double DistanceTo(Point3D other) => Distance(this, other);

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static Point3D operator -(Point3D p, Vector3D v) => new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);

        /// <summary>The vector from b to a.</summary>
        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static bool operator ==(Point3D a, Point3D b) =>
            ReferenceEquals(a, b) || (!(a is null) && !(b is null) && a.X == b.X && a.Y == b.Y && a.Z == b.Z);

        public static bool operator !=(Point3D a, Point3D b) => !(a == b);

        public override bool Equals(object obj) => obj is Point3D p && this == p;

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        public override string ToString() => $"{X}, {Y}, {Z}";
    }

    /// <summary>A direction in space.</summary>
    public partial class Vector3D : Point3D
    {
        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public Vector3D() { }

        public Vector3D(double x, double y, double z = 0) : base(x, y, z) { }

        /// <summary>The vector from one point to another.</summary>
        public Vector3D(Point3D from, Point3D to) : base(to.X - from.X, to.Y - from.Y, to.Z - from.Z) { }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>Makes the vector one unit long; a zero vector stays zero.</summary>
        /// <summary>Makes the length 1; false (and unchanged) for a zero vector.</summary>
        public bool Normalize()
        {
            double length = Length;
            if (length == 0) return false;
            X /= length;
            Y /= length;
            Z /= length;
            return true;
        }

        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator *(Vector3D v, double f) => new Vector3D(v.X * f, v.Y * f, v.Z * f);

        public static Vector3D operator *(double f, Vector3D v) => v * f;
    }

    /// <summary>A plane given by its origin and two in-plane axes (made orthonormal).</summary>
    public partial class Plane
    {
        public Point3D Origin { get; }
        public Vector3D AxisX { get; }
        public Vector3D AxisY { get; }
        public Vector3D AxisZ { get; }

        public static Plane XY => new Plane();

        /// <summary>The XY plane through the origin.</summary>
        public Plane() : this(new Point3D(0, 0, 0), Vector3D.AxisX, Vector3D.AxisY) { }

        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisX = new Vector3D(xAxis.X, xAxis.Y, xAxis.Z);
            AxisX.Normalize();
            AxisZ = Vector3D.Cross(AxisX, yAxis);
            AxisZ.Normalize();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        /// <summary>The plane through a point with the given normal.</summary>
        public Plane(Point3D origin, Vector3D normal)
            : this(origin, AnyPerpendicular(normal), Vector3D.Cross(normal, AnyPerpendicular(normal)))
        {
        }

        private static Vector3D AnyPerpendicular(Vector3D n)
        {
            var other = Math.Abs(n.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
            var p = Vector3D.Cross(other, n);
            p.Normalize();
            return p;
        }

        public Point3D PointAt(double u, double v) => PointAt(u, v, 0);

        public Point3D PointAt(double u, double v, double w) =>
            Origin + AxisX * u + AxisY * v + AxisZ * w;
    }

    /// <summary>A 4x4 affine transformation; starts as the identity.</summary>
    public partial class Transformation
    {
        protected double[,] M = Unit();

        private static double[,] Unit() => new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        public Transformation() { }

        /// <summary>A transformation with the given 4x4 matrix (row, column).</summary>
        public Transformation(double[,] matrix)
        {
            M = (double[,])matrix.Clone();
        }

        /// <summary>The 16 matrix values column by column: element k is row k % 4 of column k / 4.</summary>
        public double[] MatrixAsVector
        {
            get
            {
                var vector = new double[16];
                for (int k = 0; k < 16; k++)
                    vector[k] = M[k % 4, k / 4];
                return vector;
            }
        }

        public void Identity() => M = Unit();

        /// <summary>Rotation by an angle in radians about an axis through the origin.</summary>
        public void Rotation(double angle, Vector3D axis) => Rotation(angle, axis, new Point3D(0, 0, 0));

        public void Rotation(double angle, Vector3D axis, Point3D center)
        {
            var a = new Vector3D(axis.X, axis.Y, axis.Z);
            a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new double[,]
            {
                { t * a.X * a.X + c, t * a.X * a.Y - s * a.Z, t * a.X * a.Z + s * a.Y, 0 },
                { t * a.X * a.Y + s * a.Z, t * a.Y * a.Y + c, t * a.Y * a.Z - s * a.X, 0 },
                { t * a.X * a.Z - s * a.Y, t * a.Y * a.Z + s * a.X, t * a.Z * a.Z + c, 0 },
                { 0, 0, 0, 1 }
            };
            for (int i = 0; i < 3; i++)
            {
                r[i, 3] = (i == 0 ? center.X : i == 1 ? center.Y : center.Z) - (r[i, 0] * center.X + r[i, 1] * center.Y + r[i, 2] * center.Z);
            }
            M = r;
        }

        /// <summary>Maps coordinates of one plane's frame onto another's.</summary>
        public void ChangeBasis(Plane from, Plane to)
        {
            // to-frame matrix times the inverse (transpose) of the from-frame matrix
            var f = Frame(from);
            var inv = new double[4, 4];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    inv[i, j] = f[j, i];
            for (int i = 0; i < 3; i++)
                inv[i, 3] = -(inv[i, 0] * from.Origin.X + inv[i, 1] * from.Origin.Y + inv[i, 2] * from.Origin.Z);
            inv[3, 3] = 1;
            M = Multiply(Frame(to), inv);
        }

        private static double[,] Frame(Plane p) => new double[,]
        {
            { p.AxisX.X, p.AxisY.X, p.AxisZ.X, p.Origin.X },
            { p.AxisX.Y, p.AxisY.Y, p.AxisZ.Y, p.Origin.Y },
            { p.AxisX.Z, p.AxisY.Z, p.AxisZ.Z, p.Origin.Z },
            { 0, 0, 0, 1 }
        };

        private static double[,] Multiply(double[,] a, double[,] b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a[i, k] * b[k, j];
            return r;
        }

        public static Transformation operator *(Transformation a, Transformation b) =>
            new Transformation { M = Multiply(a.M, b.M) };

        public static Point3D operator *(Transformation t, Point3D p) => t.Apply(p);

        /// <summary>A direction is turned and scaled but not moved: the translation part is left out.</summary>
        public static Vector3D operator *(Transformation t, Vector3D v) => new Vector3D(
            t.M[0, 0] * v.X + t.M[0, 1] * v.Y + t.M[0, 2] * v.Z,
            t.M[1, 0] * v.X + t.M[1, 1] * v.Y + t.M[1, 2] * v.Z,
            t.M[2, 0] * v.X + t.M[2, 1] * v.Y + t.M[2, 2] * v.Z);

        public Point3D Apply(Point3D p) => new Point3D(
            M[0, 0] * p.X + M[0, 1] * p.Y + M[0, 2] * p.Z + M[0, 3],
            M[1, 0] * p.X + M[1, 1] * p.Y + M[1, 2] * p.Z + M[1, 3],
            M[2, 0] * p.X + M[2, 1] * p.Y + M[2, 2] * p.Z + M[2, 3]);
    }

    public class Identity : Transformation { }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            M[0, 3] = dx;
            M[1, 3] = dy;
            M[2, 3] = dz;
        }
    }

    public partial class Scaling : Transformation
    {
        public Scaling(double factor)
        {
            M[0, 0] = M[1, 1] = M[2, 2] = factor;
        }
    }

    /// <summary>A triangle of a mesh, as the indices of its three vertices.</summary>
    public class IndexTriangle
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }

        public IndexTriangle(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }

    public class SmoothTriangle : IndexTriangle
    {
        public SmoothTriangle(int v1, int v2, int v3) : base(v1, v2, v3) { }
    }

    public class Segment3D
    {
        public Point3D P0 { get; }
        public Point3D P1 { get; }

        public Segment3D(Point3D p0, Point3D p1)
        {
            P0 = p0;
            P1 = p1;
        }
    }

    public static class Utility
    {
        public static double DegToRad(this double degrees) => degrees * Math.PI / 180.0;

        public static double RadToDeg(double radians) => radians * 180.0 / Math.PI;
    }
}
