// Stand-in for more of Eyeshot's geometry (devDept.Geometry; the CAD kernel is not rebuilt), as
// the AlnoLor programs call it: point and vector arithmetic, angles, and 4x4 transformations
// built from axes, scalings and rotations, inverted, cloned and read element by element. All of
// it computes for real.
using System;
using System.Linq;

namespace devDept.Geometry
{
    public partial class Point3D
    {
        /// <summary>A point from its coordinates as an array (X, Y, Z).</summary>
        public Point3D(double[] coordinates) : this(coordinates[0], coordinates[1], coordinates.Length > 2 ? coordinates[2] : 0) { }

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Point3D operator *(double f, Point3D p) => new Point3D(f * p.X, f * p.Y, f * p.Z);

        public static Point3D operator *(Point3D p, double f) => f * p;

        public Point3D Clone() => new Point3D(X, Y, Z);

        public double[] ToArray() => new[] { X, Y, Z };
    }

    public partial class Vector3D
    {
        public Vector3D(double[] components) : base(components) { }

        public bool IsZero => X == 0 && Y == 0 && Z == 0;

        public double LengthSquared => X * X + Y * Y + Z * Z;

        public Point3D AsPoint => new Point3D(X, Y, Z);

        /// <summary>The angle of the vector's projection on XY from the X axis, in radians (0 to 2 pi).</summary>
        public double AngleInXY
        {
            get
            {
                double angle = Math.Atan2(Y, X);
                return angle < 0 ? angle + 2 * Math.PI : angle;
            }
        }

        /// <summary>The angle between the vector and the XY plane, in radians.</summary>
        public double AngleFromXY => Math.Atan2(Math.Abs(Z), Math.Sqrt(X * X + Y * Y));

        public void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        /// <summary>The angle between two vectors in radians (0 to pi).</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            double lengths = a.Length * b.Length;
            if (lengths == 0) return 0;
            return Math.Acos(Math.Max(-1, Math.Min(1, Dot(a, b) / lengths)));
        }

        /// <summary>The point moved by the vector.</summary>
        public static Point3D operator +(Vector3D v, Point3D p) => new Point3D(v.X + p.X, v.Y + p.Y, v.Z + p.Z);
    }

    public partial class Plane
    {
        /// <summary>The plane through three points: the first is the origin, the second gives the X direction, the third lies on the Y side.</summary>
        public Plane(Point3D origin, Point3D xPoint, Point3D yPoint)
            : this(origin, new Vector3D(origin, xPoint), new Vector3D(origin, yPoint))
        {
        }
    }

    public partial class Transformation
    {
        /// <summary>The transformation that maps the X, Y and Z axes onto the given ones and the origin onto the given point.</summary>
        public Transformation(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            M = new double[,]
            {
                { xAxis.X, yAxis.X, zAxis.X, origin.X },
                { xAxis.Y, yAxis.Y, zAxis.Y, origin.Y },
                { xAxis.Z, yAxis.Z, zAxis.Z, origin.Z },
                { 0, 0, 0, 1 }
            };
        }

        /// <summary>The 4x4 matrix (row, column); changing its elements changes the transformation.</summary>
        public double[,] Matrix => M;

        public double this[int row, int column]
        {
            get => M[row, column];
            set => M[row, column] = value;
        }

        public object Clone() => new Transformation(M);

        /// <summary>Makes this a translation.</summary>
        public void Translation(double dx, double dy, double dz)
        {
            M = new Translation(dx, dy, dz).M;
        }

        /// <summary>Replaces the transformation by its inverse (Gauss-Jordan elimination).</summary>
        public void Invert()
        {
            var a = (double[,])M.Clone();
            var inv = new Transformation().M;
            for (int c = 0; c < 4; c++)
            {
                int pivot = Enumerable.Range(c, 4 - c).OrderByDescending(r => Math.Abs(a[r, c])).First();
                if (Math.Abs(a[pivot, c]) < 1e-15) throw new InvalidOperationException("The transformation cannot be inverted.");
                for (int k = 0; k < 4; k++)
                {
                    (a[c, k], a[pivot, k]) = (a[pivot, k], a[c, k]);
                    (inv[c, k], inv[pivot, k]) = (inv[pivot, k], inv[c, k]);
                }
                double d = a[c, c];
                for (int k = 0; k < 4; k++)
                {
                    a[c, k] /= d;
                    inv[c, k] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    for (int k = 0; k < 4; k++)
                    {
                        a[r, k] -= f * a[c, k];
                        inv[r, k] -= f * inv[c, k];
                    }
                }
            }
            M = inv;
        }
    }

    public partial class Scaling
    {
        public Scaling(double factorX, double factorY, double factorZ)
        {
            M[0, 0] = factorX;
            M[1, 1] = factorY;
            M[2, 2] = factorZ;
        }
    }

    /// <summary>A rotation by an angle in radians about an axis through the origin.</summary>
    public class Rotation : Transformation
    {
        public Rotation(double angle, Vector3D axis)
        {
            Rotation(angle, axis);
        }
    }
}
