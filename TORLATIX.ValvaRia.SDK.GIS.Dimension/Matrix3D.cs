using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A 4x4 transformation of points and vectors written as rows: a point (x, y, z, 1) is
    /// multiplied from the left, so the offsets stand in the fourth row. A new matrix is the
    /// identity; Rotate, Scale and Translate append their step after the steps already held.
    /// </summary>
    public struct Matrix3D
    {
        // The diagonal is kept less one, so that the zeroed default of the struct is the identity.
        private double _d11, _m12, _m13, _m14;
        private double _m21, _d22, _m23, _m24;
        private double _m31, _m32, _d33, _m34;
        private double _m41, _m42, _m43, _d44;

        public Matrix3D(double m11, double m12, double m13, double m14,
                        double m21, double m22, double m23, double m24,
                        double m31, double m32, double m33, double m34,
                        double offsetX, double offsetY, double offsetZ, double m44)
        {
            _d11 = m11 - 1; _m12 = m12; _m13 = m13; _m14 = m14;
            _m21 = m21; _d22 = m22 - 1; _m23 = m23; _m24 = m24;
            _m31 = m31; _m32 = m32; _d33 = m33 - 1; _m34 = m34;
            _m41 = offsetX; _m42 = offsetY; _m43 = offsetZ; _d44 = m44 - 1;
        }

        public static Matrix3D Identity => new Matrix3D();

        public double M11 { get => _d11 + 1; set => _d11 = value - 1; }
        public double M12 { get => _m12; set => _m12 = value; }
        public double M13 { get => _m13; set => _m13 = value; }
        public double M14 { get => _m14; set => _m14 = value; }
        public double M21 { get => _m21; set => _m21 = value; }
        public double M22 { get => _d22 + 1; set => _d22 = value - 1; }
        public double M23 { get => _m23; set => _m23 = value; }
        public double M24 { get => _m24; set => _m24 = value; }
        public double M31 { get => _m31; set => _m31 = value; }
        public double M32 { get => _m32; set => _m32 = value; }
        public double M33 { get => _d33 + 1; set => _d33 = value - 1; }
        public double M34 { get => _m34; set => _m34 = value; }
        public double OffsetX { get => _m41; set => _m41 = value; }
        public double OffsetY { get => _m42; set => _m42 = value; }
        public double OffsetZ { get => _m43; set => _m43 = value; }
        public double M44 { get => _d44 + 1; set => _d44 = value - 1; }

        public bool IsIdentity => this == Identity;

        public bool IsAffine => _m14 == 0 && _m24 == 0 && _m34 == 0 && _d44 == 0;

        public double Determinant
        {
            get
            {
                double[] m = ToArray();
                double det = 0;
                for (int column = 0; column < 4; column++)
                    det += (column % 2 == 0 ? 1 : -1) * m[column] * Minor(m, 0, column);
                return det;
            }
        }

        public bool HasInverse => Determinant != 0;

        public void Append(Matrix3D matrix) => this = this * matrix;

        public void Prepend(Matrix3D matrix) => this = matrix * this;

        public void Translate(Vector3D offset)
        {
            var step = new Matrix3D { OffsetX = offset.X, OffsetY = offset.Y, OffsetZ = offset.Z };
            Append(step);
        }

        public void Scale(Vector3D scale) => Append(ScaleMatrix(scale));

        public void ScaleAt(Vector3D scale, Point3D center) => Append(About(ScaleMatrix(scale), center));

        public void Rotate(Quaternion quaternion) => Append(RotationMatrix(quaternion));

        public void RotateAt(Quaternion quaternion, Point3D center) => Append(About(RotationMatrix(quaternion), center));

        /// <summary>Replaces the matrix by its inverse; throws when it has none.</summary>
        public void Invert()
        {
            double[] m = ToArray();
            double det = Determinant;
            if (det == 0 || double.IsNaN(det))
                throw new InvalidOperationException("The matrix has no inverse.");

            var inverse = new double[16];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    inverse[column * 4 + row] = ((row + column) % 2 == 0 ? 1 : -1) * Minor(m, row, column) / det;
            this = FromArray(inverse);
        }

        public Point3D Transform(Point3D point)
        {
            double x = point.X * M11 + point.Y * M21 + point.Z * M31 + OffsetX;
            double y = point.X * M12 + point.Y * M22 + point.Z * M32 + OffsetY;
            double z = point.X * M13 + point.Y * M23 + point.Z * M33 + OffsetZ;
            if (!IsAffine)
            {
                double w = point.X * M14 + point.Y * M24 + point.Z * M34 + M44;
                x /= w;
                y /= w;
                z /= w;
            }
            return new Point3D(x, y, z);
        }

        /// <summary>A vector is turned and scaled, not moved: the offsets do not apply.</summary>
        public Vector3D Transform(Vector3D vector) => new Vector3D(
            vector.X * M11 + vector.Y * M21 + vector.Z * M31,
            vector.X * M12 + vector.Y * M22 + vector.Z * M32,
            vector.X * M13 + vector.Y * M23 + vector.Z * M33);

        public void Transform(Point3D[] points)
        {
            if (points == null)
                return;
            for (int i = 0; i < points.Length; i++)
                points[i] = Transform(points[i]);
        }

        public void Transform(Vector3D[] vectors)
        {
            if (vectors == null)
                return;
            for (int i = 0; i < vectors.Length; i++)
                vectors[i] = Transform(vectors[i]);
        }

        public static Matrix3D Multiply(Matrix3D matrix1, Matrix3D matrix2) => matrix1 * matrix2;

        public static Matrix3D operator *(Matrix3D matrix1, Matrix3D matrix2)
        {
            double[] a = matrix1.ToArray(), b = matrix2.ToArray(), product = new double[16];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += a[row * 4 + k] * b[k * 4 + column];
                    product[row * 4 + column] = sum;
                }
            return FromArray(product);
        }

        public static bool operator ==(Matrix3D matrix1, Matrix3D matrix2)
        {
            double[] a = matrix1.ToArray(), b = matrix2.ToArray();
            for (int i = 0; i < 16; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        public static bool operator !=(Matrix3D matrix1, Matrix3D matrix2) => !(matrix1 == matrix2);

        public override bool Equals(object obj) => obj is Matrix3D other && this == other;

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (double value in ToArray())
                hash = hash * 31 + value.GetHashCode();
            return hash;
        }

        private static Matrix3D ScaleMatrix(Vector3D scale) => new Matrix3D { M11 = scale.X, M22 = scale.Y, M33 = scale.Z };

        private static Matrix3D RotationMatrix(Quaternion q)
        {
            double xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            double xy = q.X * q.Y, xz = q.X * q.Z, yz = q.Y * q.Z;
            double wx = q.W * q.X, wy = q.W * q.Y, wz = q.W * q.Z;
            return new Matrix3D(
                1 - 2 * (yy + zz), 2 * (xy + wz), 2 * (xz - wy), 0,
                2 * (xy - wz), 1 - 2 * (xx + zz), 2 * (yz + wx), 0,
                2 * (xz + wy), 2 * (yz - wx), 1 - 2 * (xx + yy), 0,
                0, 0, 0, 1);
        }

        /// <summary>The step done about a center: move the center to the origin, step, move back.</summary>
        private static Matrix3D About(Matrix3D step, Point3D center)
        {
            var toOrigin = new Matrix3D { OffsetX = -center.X, OffsetY = -center.Y, OffsetZ = -center.Z };
            var back = new Matrix3D { OffsetX = center.X, OffsetY = center.Y, OffsetZ = center.Z };
            return toOrigin * step * back;
        }

        private double[] ToArray() => new[]
        {
            M11, M12, M13, M14,
            M21, M22, M23, M24,
            M31, M32, M33, M34,
            OffsetX, OffsetY, OffsetZ, M44,
        };

        private static Matrix3D FromArray(double[] m) => new Matrix3D(
            m[0], m[1], m[2], m[3],
            m[4], m[5], m[6], m[7],
            m[8], m[9], m[10], m[11],
            m[12], m[13], m[14], m[15]);

        /// <summary>The determinant of the 3x3 matrix left when one row and one column are struck out.</summary>
        private static double Minor(double[] m, int skipRow, int skipColumn)
        {
            var r = new double[9];
            int n = 0;
            for (int row = 0; row < 4; row++)
            {
                if (row == skipRow)
                    continue;
                for (int column = 0; column < 4; column++)
                    if (column != skipColumn)
                        r[n++] = m[row * 4 + column];
            }
            return r[0] * (r[4] * r[8] - r[5] * r[7]) - r[1] * (r[3] * r[8] - r[5] * r[6]) + r[2] * (r[3] * r[7] - r[4] * r[6]);
        }
    }
}
