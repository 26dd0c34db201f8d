using System.Drawing;
using System.Runtime.InteropServices;
using OpenTK;

namespace TORLATIX
{
    /// <summary>
    /// One vertex of the scan cylinder as the vertex buffer holds it: texture coordinate, normal and position,
    /// 8 floats in the interleaved order T2fN3fV3f that cls3DGL draws the buffer with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct VertexPNT
    {
        public Vector2 Tc;
        public Vector3 N;
        public Vector3 P;
    }

    /// <summary>Supplies the bitmap (unfolded image) of the given section for the 3D view's texture.</summary>
    public delegate Bitmap GetBitmap3DGL(int SSIndex);
}
