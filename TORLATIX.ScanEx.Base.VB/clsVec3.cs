/*
 * Float vector arithmetic; the static helpers build new vectors and leave their operands
 * unchanged.
 */
namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>A 3D vector (mm) with the arithmetic the graphics use on wall positions.</summary>
    public class clsVec3
    {
        public float x;
        public float y;
        public float z;

        public clsVec3() { }

        public clsVec3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Euclidean length, e.g. (3, 4, 0) gives 5.
        /// </summary>
        public float Length() => (float)System.Math.Sqrt(x * x + y * y + z * z);

        public static clsVec3 Add(clsVec3 a, clsVec3 b) => new clsVec3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static clsVec3 Subtract(clsVec3 a, clsVec3 b) => new clsVec3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static clsVec3 Multiply(clsVec3 a, float f) => new clsVec3(a.x * f, a.y * f, a.z * f);
        /// <summary>
        /// Dividing by 0 gives infinity or NaN components and no exception.
        /// </summary>
        public static clsVec3 Divide(clsVec3 a, float f) => new clsVec3(a.x / f, a.y / f, a.z / f);
    }
}
