// Stand-in for the math types of Managed DirectX 9 (Microsoft.DirectX.dll) as the scan explorer's 3D cameras use them:
// a vector and a 4x4 matrix in Direct3D's row-vector, left-handed convention. The work is handed on to System.Numerics
// (same row-vector convention); only the left-handed projection is written out.
using N = System.Numerics;

namespace Microsoft.DirectX
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        private N.Vector3 V => new N.Vector3(X, Y, Z);
        private static Vector3 Of(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public float Length() => V.Length();
        public static Vector3 Cross(Vector3 a, Vector3 b) => Of(N.Vector3.Cross(a.V, b.V));
        public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a.V, b.V);
        public static Vector3 Normalize(Vector3 v) => Of(N.Vector3.Normalize(v.V));
        /// <summary>The point transformed by the matrix, divided by the resulting w.</summary>
        public static Vector3 TransformCoordinate(Vector3 v, Matrix m)
        {
            N.Vector4 r = N.Vector4.Transform(new N.Vector4(v.V, 1f), m.M);
            return new Vector3(r.X / r.W, r.Y / r.W, r.Z / r.W);
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => Of(a.V + b.V);
        public static Vector3 operator -(Vector3 a, Vector3 b) => Of(a.V - b.V);
        public static Vector3 operator -(Vector3 a) => Of(-a.V);
        public static Vector3 operator *(Vector3 a, float f) => Of(a.V * f);
        public static Vector3 operator *(float f, Vector3 a) => Of(a.V * f);
        public override string ToString() => V.ToString();
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        internal N.Matrix4x4 M => new N.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
        private static Matrix Of(N.Matrix4x4 m) => new Matrix
        {
            M11 = m.M11, M12 = m.M12, M13 = m.M13, M14 = m.M14, M21 = m.M21, M22 = m.M22, M23 = m.M23, M24 = m.M24,
            M31 = m.M31, M32 = m.M32, M33 = m.M33, M34 = m.M34, M41 = m.M41, M42 = m.M42, M43 = m.M43, M44 = m.M44
        };

        public static Matrix Identity => Of(N.Matrix4x4.Identity);
        public static Matrix RotationY(float angle) => Of(N.Matrix4x4.CreateRotationY(angle));
        public static Matrix RotationAxis(Vector3 axis, float angle) => Of(N.Matrix4x4.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.X, axis.Y, axis.Z)), angle));
        /// <summary>Left-handed perspective projection (depth 0..1 from near to far).</summary>
        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znear, float zfar)
        {
            float yScale = 1f / (float)System.Math.Tan(fieldOfViewY / 2), xScale = yScale / aspectRatio;
            return new Matrix { M11 = xScale, M22 = yScale, M33 = zfar / (zfar - znear), M34 = 1f, M43 = -znear * zfar / (zfar - znear) };
        }
        public static Matrix operator *(Matrix a, Matrix b) => Of(a.M * b.M);
    }
}

namespace Microsoft.DirectX
{
    /// <summary>A locked block of graphics memory: its start address.</summary>
    public class GraphicsStream
    {
        public GraphicsStream(System.IntPtr data) { InternalDataPointer = data; }
        public System.IntPtr InternalDataPointer { get; }
    }
}
