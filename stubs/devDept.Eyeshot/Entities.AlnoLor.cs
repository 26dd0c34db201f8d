// Stand-in for more of Eyeshot's entities (devDept.Eyeshot.Entities; the renderer is not rebuilt),
// as the AlnoLor programs call them: a point entity, line weights and layer names, curves measured
// and sampled along their length (points, tangents, nearest point), texts on a plane, spheres,
// tori and cones between two points built for real, block references placed by a transformation,
// and the hit triangles of a face.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Entity
    {
        public string LayerName { get; set; }
        public regenType RegenMode { get; set; }
        public float LineWeight { get; set; } = 1;

        /// <summary>Turns the entity about the axis through two points.</summary>
        public void Rotate(double angleInRadians, Point3D axisStart, Point3D axisEnd) => Rotate(angleInRadians, new Vector3D(axisStart, axisEnd), axisStart);
    }

    /// <summary>A picture on a rectangle of a plane, its lower left corner at the plane's origin.</summary>
    public class Picture : Entity
    {
        public Picture(Plane plane, double width, double height, Bitmap image, bool lighted)
        {
            Corners = new[] { plane.PointAt(0, 0), plane.PointAt(width, 0), plane.PointAt(width, height), plane.PointAt(0, height) };
            Image = image;
            Lighted = lighted;
        }

        public Point3D[] Corners { get; private set; }
        public Bitmap Image { get; set; }
        public bool Lighted { get; set; }
        public bool DrawEdge { get; set; } = true;

        protected override IEnumerable<Point3D> Points => Corners;

        public override void TransformBy(Transformation transformation) => Corners = Corners.Select(transformation.Apply).ToArray();
    }

    /// <summary>A point drawn with a size in pixels.</summary>
    public class Point : Entity
    {
        public Point(Point3D position) : this(position, 1) { }

        public Point(Point3D position, float size)
        {
            Position = position;
            Size = size;
        }

        public Point3D Position { get; set; }
        public float Size { get; set; }

        protected override IEnumerable<Point3D> Points => new[] { Position };

        public override void TransformBy(Transformation transformation) => Position = transformation.Apply(Position);

        /// <summary>Draws the point; nothing is drawn here.</summary>
        protected virtual void Draw(DrawParams data) { }
    }

    /// <summary>An entity made of faces (triangles) that can be hit.</summary>
    public interface IFace
    {
    }

    /// <summary>A triangle a segment crosses and the crossing point.</summary>
    public class HitTriangle
    {
        public Point3D IntersectionPoint { get; }
        public IndexTriangle Triangle { get; }

        public HitTriangle(Point3D intersectionPoint, IndexTriangle triangle)
        {
            IntersectionPoint = intersectionPoint;
            Triangle = triangle;
        }
    }

    public partial interface ICurve
    {
        Vector3D StartTangent { get; }
        Vector3D EndTangent { get; }
        double Length();
        Point3D PointAt(double t);
        bool ClosestPointTo(Point3D point, out double t);
    }

    /// <summary>Curves as polylines: the parameter t runs along the length, from 0 at the start.</summary>
    public abstract partial class CurveEntity
    {
        /// <summary>The points the curve runs through, in order.</summary>
        protected internal virtual IList<Point3D> Polyline => new[] { StartPoint, EndPoint };

        public Vector3D StartTangent => TangentAt(0);

        public Vector3D EndTangent => TangentAt(Length());

        public double Length()
        {
            var p = Polyline;
            double length = 0;
            for (int i = 1; i < p.Count; i++) length += p[i - 1].DistanceTo(p[i]);
            return length;
        }

        public Point3D PointAt(double t)
        {
            var p = Polyline;
            for (int i = 1; i < p.Count; i++)
            {
                double segment = p[i - 1].DistanceTo(p[i]);
                if (t <= segment || i == p.Count - 1)
                {
                    double f = segment == 0 ? 0 : Math.Max(0, Math.Min(1, t / segment));
                    return p[i - 1] + new Vector3D(p[i - 1], p[i]) * f;
                }
                t -= segment;
            }
            return p[0];
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            var p = Polyline;
            double best = double.MaxValue, along = 0;
            t = 0;
            for (int i = 1; i < p.Count; i++)
            {
                var d = new Vector3D(p[i - 1], p[i]);
                double length = d.Length;
                double f = length == 0 ? 0 : Math.Max(0, Math.Min(length, Vector3D.Dot(new Vector3D(p[i - 1], point), d) / length));
                var q = length == 0 ? p[i - 1] : p[i - 1] + d * (f / length);
                double distance = q.DistanceTo(point);
                if (distance < best)
                {
                    best = distance;
                    t = along + f;
                }
                along += length;
            }
            return p.Count > 1;
        }
    }

    public partial class Ellipse
    {
        protected internal override IList<Point3D> Polyline =>
            Enumerable.Range(0, 37).Select(i => Center + Plane.AxisX * (RadiusX * Math.Cos(i * Math.PI / 18)) + Plane.AxisY * (RadiusY * Math.Sin(i * Math.PI / 18))).ToList();
    }

    public partial class Circle
    {
        public Circle(Point3D center, double radius) : this(center.X, center.Y, center.Z, radius) { }
    }

    public partial class CompositeCurve
    {
        public CompositeCurve(params ICurve[] curves) : this((IEnumerable<ICurve>)curves) { }

        protected internal override IList<Point3D> Polyline
        {
            get
            {
                var points = new List<Point3D>();
                foreach (var curve in CurveList)
                {
                    var part = curve is CurveEntity entity ? entity.Polyline : new[] { curve.StartPoint, curve.EndPoint };
                    points.AddRange(points.Count > 0 && points[points.Count - 1] == part[0] ? part.Skip(1) : part);
                }
                return points;
            }
        }

        public override void TransformBy(Transformation transformation)
        {
            foreach (var curve in CurveList.OfType<Entity>()) curve.TransformBy(transformation);
        }
    }

    public partial class Text
    {
        /// <summary>A text on a plane at a position in the plane's coordinates.</summary>
        public Text(Plane plane, Point2D position, string text, double height, alignmentType alignment)
            : this(plane.PointAt(position.X, position.Y).X, plane.PointAt(position.X, position.Y).Y, plane.PointAt(position.X, position.Y).Z, text, height, alignment)
        {
        }

        public Text(Point3D insertionPoint, string text, double height)
            : this(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, text, height, alignmentType.BottomLeft)
        {
        }

        public bool Simplify { get; set; } = true;
        public string StyleName { get; set; }
    }

    public partial class Region
    {
        public Mesh SweepAsMesh(ICurve path, double tolerance, sweepMethodType method) => SweepAsMesh(path, tolerance, method, Mesh.natureType.Plain);
    }

    public partial class Mesh
    {
        /// <summary>A sphere around the origin, of slices around and stacks from pole to pole.</summary>
        public static Mesh CreateSphere(double radius, int slices, int stacks)
        {
            var vertices = new List<Point3D>();
            for (int j = 0; j <= stacks; j++)
            {
                double phi = Math.PI * j / stacks;
                for (int i = 0; i < slices; i++)
                {
                    double theta = 2 * Math.PI * i / slices;
                    vertices.Add(new Point3D(radius * Math.Sin(phi) * Math.Cos(theta), radius * Math.Sin(phi) * Math.Sin(theta), radius * Math.Cos(phi)));
                }
            }
            return new Mesh { Vertices = vertices.ToArray(), Triangles = Grid(slices, stacks) };
        }

        /// <summary>A torus around the Z axis: the tube of minorRadius runs on a circle of majorRadius.</summary>
        public static Mesh CreateTorus(double majorRadius, double minorRadius, int slices, int tubeSlices)
        {
            var vertices = new List<Point3D>();
            for (int j = 0; j <= tubeSlices; j++)
            {
                double phi = 2 * Math.PI * j / tubeSlices;
                for (int i = 0; i < slices; i++)
                {
                    double theta = 2 * Math.PI * i / slices;
                    double r = majorRadius + minorRadius * Math.Cos(phi);
                    vertices.Add(new Point3D(r * Math.Cos(theta), r * Math.Sin(theta), minorRadius * Math.Sin(phi)));
                }
            }
            return new Mesh { Vertices = vertices.ToArray(), Triangles = Grid(slices, tubeSlices) };
        }

        /// <summary>A cone (or frustum) from a base circle around one point to a top circle around another.</summary>
        public static Mesh CreateCone(double baseRadius, double topRadius, Point3D baseCenter, Point3D topCenter, int slices)
        {
            var plane = new Plane(baseCenter, new Vector3D(baseCenter, topCenter));
            var axis = new Vector3D(baseCenter, topCenter);
            var vertices = new List<Point3D>();
            for (int ring = 0; ring < 2; ring++)
            {
                double radius = ring == 0 ? baseRadius : topRadius;
                for (int i = 0; i < slices; i++)
                {
                    double a = 2 * Math.PI * i / slices;
                    vertices.Add(plane.PointAt(radius * Math.Cos(a), radius * Math.Sin(a)) + axis * ring);
                }
            }
            return new Mesh { Vertices = vertices.ToArray(), Triangles = Grid(slices, 1) };
        }

        /// <summary>The triangles of rings of slices points each, ring j joined to ring j + 1, closed around.</summary>
        private static IndexTriangle[] Grid(int slices, int rings)
        {
            var triangles = new List<IndexTriangle>();
            for (int j = 0; j < rings; j++)
                for (int i = 0; i < slices; i++)
                {
                    int a = j * slices + i, b = j * slices + (i + 1) % slices;
                    triangles.Add(new IndexTriangle(a, b, a + slices));
                    triangles.Add(new IndexTriangle(b, b + slices, a + slices));
                }
            return triangles.ToArray();
        }
    }

    public partial class Solid
    {
        public static Solid CreateSphere(double radius, int slices, int stacks) => Mesh.CreateSphere(radius, slices, stacks).ConvertToSolid();
    }

    public partial class BlockReference
    {
        /// <summary>A placement of a block by a transformation.</summary>
        public BlockReference(Transformation transformation, string blockName)
            : this(transformation.Apply(Point3D.Origin).X, transformation.Apply(Point3D.Origin).Y, transformation.Apply(Point3D.Origin).Z, blockName)
        {
            Transformation = transformation;
        }

        public Transformation Transformation { get; set; } = new Identity();
    }
}

namespace devDept.Eyeshot.Labels
{
    public partial class Label
    {
        public bool Selected { get; set; }
    }
}

namespace devDept.Graphics
{
    public partial class Material
    {
        /// <summary>A material that shows a picture.</summary>
        public Material(string name, Bitmap textureImage) : this(name, Color.White)
        {
            TextureImage = textureImage;
        }

        public Bitmap TextureImage { get; set; }
    }

    public partial class BackgroundSettings
    {
        public BackgroundSettings(backgroundStyleType styleMode, Color topColor, Color intermediateColor, Color bottomColor, double intermediateColorPosition)
            : this(styleMode, topColor, intermediateColor, bottomColor, intermediateColorPosition, null, colorThemeType.Auto, 0)
        {
        }
    }
}
