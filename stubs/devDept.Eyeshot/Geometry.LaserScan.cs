// Stand-in for devDept Eyeshot's geometry (the 3D CAD control's library; not rebuilt) as the laser scan app
// (011 PipePointRGB) uses it: a point with a colour.
namespace devDept.Geometry
{
    public class PointRGB : Point3D
    {
        public byte R;
        public byte G;
        public byte B;

        public PointRGB(double x, double y, double z, byte r, byte g, byte b) : base(x, y, z)
        {
            R = r;
            G = g;
            B = b;
        }
    }
}
