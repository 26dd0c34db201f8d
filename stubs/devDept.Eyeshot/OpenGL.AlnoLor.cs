// Stand-in for the OpenGL calls that overlays of Eyeshot's viewport make (the renderer is not
// rebuilt): they are accepted and draw nothing.
namespace OpenGL
{
    public static class gl
    {
        public static void LineWidth(float width) { }
        public static void PointSize(float size) { }
        public static void Enable(All.All capability) { }
        public static void Disable(All.All capability) { }
        public static void LogicOp(All.All operation) { }
        public static void Begin(All.All mode) { }
        public static void End() { }
        public static void Color3ub(byte red, byte green, byte blue) { }
        public static void Color3f(float red, float green, float blue) { }
        public static void Vertex2i(int x, int y) { }
        public static void Vertex3d(double x, double y, double z) { }
    }
}

namespace OpenGL.All
{
    public enum All { ColorLogicOp, Xor, DepthTest, LineStrip, Lines, Points }
}

namespace devDept.Geometry
{
    public static class DrawGLExtensions
    {
        /// <summary>Sends the point to OpenGL as a vertex; nothing is drawn here.</summary>
        public static void DrawGL(this Point3D point) => OpenGL.gl.Vertex3d(point.X, point.Y, point.Z);
    }
}
