// Stand-in for the older Eyeshot names the classic AlnoLor (002) uses (the renderer is not
// rebuilt): the viewport controls ViewportStandard and ViewportProfessional are the viewport
// stand-in, a linear path keeps its corner points (a rectangle from a corner, width and height),
// and an image label keeps its picture and offset.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public class ViewportStandard : Model
    {
    }

    public class ViewportProfessional : ViewportStandard
    {
    }
}

namespace devDept.Eyeshot.Entities
{
    /// <summary>A polyline through its vertices.</summary>
    public class LinearPath : CurveEntity
    {
        /// <summary>The rectangle with its lower left corner at (x, y), closed.</summary>
        public LinearPath(double x, double y, double width, double height)
        {
            Vertices = new[] { new Point3D(x, y), new Point3D(x + width, y), new Point3D(x + width, y + height), new Point3D(x, y + height), new Point3D(x, y) };
        }

        public Point3D[] Vertices { get; set; }

        public override Point3D StartPoint => Vertices[0];
        public override Point3D EndPoint => Vertices[Vertices.Length - 1];

        protected internal override IList<Point3D> Polyline => Vertices;

        public override void TransformBy(Transformation transformation) => Vertices = Vertices.Select(transformation.Apply).ToArray();
    }
}

namespace devDept.Eyeshot.Labels
{
    /// <summary>A picture at an anchor point, moved by an offset in pixels.</summary>
    public class ImageOnly : Label
    {
        public ImageOnly(Point3D anchorPoint, Bitmap image, float offsetX, float offsetY)
        {
            AnchorPoint = anchorPoint;
            Image = image;
            Offset = new Vector2D(offsetX, offsetY);
        }

        public Bitmap Image { get; set; }
        public Vector2D Offset { get; set; }
    }
}
