// Stand-in for the older Eyeshot's entities (devDept.Eyeshot.Entities in devDept.EyeshotProfessional;
// the CAD kernel is not rebuilt), as the classic AlnoLor (002) calls them: each entity keeps its points,
// colours and settings, moves and turns them for real and reports their box; a mesh's cylinder or
// sphere is kept as the points of its outline, and nothing is tessellated or drawn. Only the members
// 002 calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType { byLayer, byEntity, byParent }
    public enum meshNatureType { NotSmooth, Smooth, ColorSmooth, MulticolorSmooth }
    public enum meshEdgeStyleType { NoEdges, Smooth, Sharp }
    public enum meshNormalAveragingType { None, Averaged }
    public enum textAlignment { TopLeft, TopRight, BottomLeft, BottomRight }
    public enum textureMinifyingFunctionType { Nearest, Linear, LinearMipmaplinear }

    public abstract class Entity
    {
        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; }
        public float LineWeight { get; set; } = 1;
        public colorMethodType LineWeightMethod { get; set; }
        public bool Selectable { get; set; } = true;
        public devDept.Graphics.Material Material { get; set; }

        /// <summary>The points the entity is placed by; moving the entity moves them.</summary>
        protected internal Point3D[] Points = new Point3D[0];

        public Point3D BoxMin => Bound(Math.Min);
        public Point3D BoxMax => Bound(Math.Max);

        private Point3D Bound(Func<double, double, double> pick) => Points.Length == 0 ? Point3D.Origin :
            new Point3D(Points.Select(p => p.X).Aggregate(pick), Points.Select(p => p.Y).Aggregate(pick), Points.Select(p => p.Z).Aggregate(pick));

        public virtual void TransformBy(Transformation t) => Points = Points.Select(p => t * p).ToArray();

        public void Translate(double dx, double dy, double dz) => TransformBy(new Translation(dx, dy, dz));

        public void Translate(Vector3D v) => Translate(v.X, v.Y, v.Z);

        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));

        public void Rotate(double angle, Vector3D axis, Point3D center) =>
            TransformBy(new Translation(center.X, center.Y, center.Z) * new Rotation(angle, axis) * new Translation(-center.X, -center.Y, -center.Z));

        /// <summary>Rebuilds what the entity is drawn from; nothing is drawn here.</summary>
        public virtual void Regen(double chordalError) { }
    }

    public class Mesh : Entity
    {
        public Mesh(meshNatureType nature) { }

        public meshEdgeStyleType EdgeStyle { get; set; }
        public meshNormalAveragingType NormalAveragingMode { get; set; }
        public SmoothTriangle[] Triangles { get; set; } = new SmoothTriangle[0];

        public Point3D[] Vertices
        {
            get => Points;
            set => Points = value;
        }

        /// <summary>A cylinder along Z from the origin, kept as its two end circles.</summary>
        public void MakeCylinder(double radius, double height, int slices) =>
            Vertices = Ring(radius, 0, slices).Concat(Ring(radius, height, slices)).ToArray();

        /// <summary>A cone (or frustum) along Z from the origin, kept as its base and top circles.</summary>
        public void MakeCone(double baseRadius, double topRadius, double height, int slices) =>
            Vertices = Ring(baseRadius, 0, slices).Concat(Ring(topRadius, height, slices)).ToArray();

        /// <summary>A sphere about the origin, kept as its equator and poles.</summary>
        public void MakeSphere(double radius, int slices, int stacks) =>
            Vertices = Ring(radius, 0, slices).Concat(new[] { new Point3D(0, 0, -radius), new Point3D(0, 0, radius) }).ToArray();

        private static IEnumerable<Point3D> Ring(double radius, double z, int slices) =>
            Enumerable.Range(0, slices).Select(i => new Point3D(radius * Math.Cos(2 * Math.PI * i / slices), radius * Math.Sin(2 * Math.PI * i / slices), z));
    }

    public class Line : Entity
    {
        public Line(Point3D start, Point3D end)
        {
            Points = new[] { start, end };
        }

        public Line(double x1, double y1, double z1, double x2, double y2, double z2) : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2)) { }

        public Point3D[] Vertices => Points;
        public Point3D StartPoint => Points[0];
        public Point3D EndPoint => Points[Points.Length - 1];

        public double Length() => StartPoint.DistanceTo(EndPoint);
    }

    /// <summary>A polyline through its vertices.</summary>
    public class LinearPath : Entity
    {
        /// <summary>The rectangle with its lower left corner at (x, y), closed.</summary>
        public LinearPath(double x, double y, double width, double height)
        {
            Points = new[] { new Point3D(x, y), new Point3D(x + width, y), new Point3D(x + width, y + height), new Point3D(x, y + height), new Point3D(x, y) };
        }
    }

    /// <summary>An arc about a center, kept as its center and the two angles (radians).</summary>
    public class Arc : Entity
    {
        public Arc(Point3D center, double radius, double startAngle, double endAngle)
        {
            Points = new[] { center, center + new Vector3D(radius * Math.Cos(startAngle), radius * Math.Sin(startAngle), 0), center + new Vector3D(radius * Math.Cos(endAngle), radius * Math.Sin(endAngle), 0) };
        }
    }

    /// <summary>A circle in a plane parallel to XY, kept as its center and radius.</summary>
    public class Circle : Entity
    {
        public Circle(Point3D center, double radius)
        {
            Points = new[] { center, center + new Vector3D(radius, 0, 0) };
        }

        public Circle(double x, double y, double z, double radius) : this(new Point3D(x, y, z), radius) { }
    }

    /// <summary>A text at an insertion point.</summary>
    public class Text : Entity
    {
        public Text(Point3D insertionPoint, string textString, double height)
        {
            Points = new[] { insertionPoint };
            TextString = textString;
            Height = height;
        }

        public string TextString { get; set; }
        public double Height { get; set; }
        public textAlignment Alignment { get; set; }
    }

    /// <summary>A picture on a plane, from a corner with its width and height.</summary>
    public class Picture : Entity
    {
        public Picture(Plane plane, Point3D corner, double width, double height, Bitmap image)
        {
            Points = new[] { corner, corner + new Vector3D(width, height, 0) };
            Image = image;
        }

        public Bitmap Image { get; set; }
        public bool DrawEdge { get; set; } = true;
        public textureMinifyingFunctionType MinifyingFunction { get; set; }
    }

    /// <summary>A placement of the block of the given name; its transformation holds every move.</summary>
    public class BlockReference : Entity
    {
        public BlockReference(Transformation transformation, string blockName)
        {
            Transformation = transformation;
            BlockName = blockName;
            Points = new[] { Point3D.Origin };
        }

        public Transformation Transformation { get; set; }
        public string BlockName { get; set; }

        public override void TransformBy(Transformation t)
        {
            base.TransformBy(t);
            Transformation = t * Transformation;
        }

        public void Scale(double sx, double sy, double sz) => Scale(Point3D.Origin, sx, sy, sz);

        public void Scale(Point3D fixedPoint, double sx, double sy, double sz)
        {
            var t = new Transformation();
            t.Scale(fixedPoint, sx, sy, sz);
            TransformBy(t);
        }
    }
}
