// Stand-in for devDept Eyeshot's entities (devDept.Eyeshot.Entities; the CAD kernel is not
// rebuilt): meshes and solids keep the vertices and triangles they are given or built from (boxes
// and cylinders are built for real), move and turn them for real and report their bounding box;
// boolean operations and sweeps do no CAD work: a difference or intersection returns the first
// solid, a union the vertices of both, a sweep the ends of its path. Curves, texts and block
// references keep their data. Only the members the project's code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Meshes and solids hold vertex and triangle arrays. Boxes, cylinders and cones are built as
    /// triangle lists, and every move or turn becomes a Transformation applied to each point. The
    /// bounding box is taken over each entity's points. The Boolean and sweep calls in this stub do
    /// no geometric work, and curves keep only their end points and data, so the results can be
    /// stored and moved but do not have real shapes.
    /// </summary>
    public enum colorMethodType { byLayer, byEntity, byParent }

    public enum sweepMethodType { Frenet, RotationMinimizingFrame, RotationMinimizingFrames = RotationMinimizingFrame, RotationMinimizing = RotationMinimizingFrame, Parallel, candleStick }

    public enum normalAveragingType { None, Averaged }

    public abstract partial class Entity : IDisposable
    {
        /// <summary>Frees what the entity holds for drawing; the stand-in holds nothing.</summary>
        public virtual void Dispose()
        {
        }

        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; }
        public colorMethodType LineWeightMethod { get; set; }
        public bool Selected { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object EntityData { get; set; }

        public Point3D BoxMin => Bound(Math.Min);
        public Point3D BoxMax => Bound(Math.Max);

        /// <summary>The points the entity's extent is measured on.</summary>
        protected virtual IEnumerable<Point3D> Points => Enumerable.Empty<Point3D>();

        private Point3D Bound(Func<double, double, double> pick)
        {
            Point3D result = null;
            foreach (var p in Points)
            {
                result = result == null ? new Point3D(p.X, p.Y, p.Z) : new Point3D(pick(result.X, p.X), pick(result.Y, p.Y), pick(result.Z, p.Z));
            }
            return result ?? new Point3D();
        }

        /// <summary>Applies a transformation to the entity's points.</summary>
        public virtual void TransformBy(Transformation transformation) { }

        public void Translate(double dx, double dy, double dz = 0) => TransformBy(new Translation(dx, dy, dz));

        public void Translate(Vector3D delta) => Translate(delta.X, delta.Y, delta.Z);

        public void Rotate(double angleInRadians, Vector3D axis) => Rotate(angleInRadians, axis, new Point3D(0, 0, 0));

        public void Rotate(double angleInRadians, Vector3D axis, Point3D center)
        {
            var t = new Transformation();
            t.Rotation(angleInRadians, axis, center);
            TransformBy(t);
        }

        /// <summary>Rebuilds the entity's display data; nothing is displayed here.</summary>
        public virtual void Regen(double chordalError) { }
    }

    /// <summary>Common part of meshes and solids: vertices and the triangles over them.</summary>
    public abstract partial class TriangulatedEntity : Entity
    {
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];
        public double SmoothingAngle { get; set; }

        protected override IEnumerable<Point3D> Points => Vertices;

        public override void TransformBy(Transformation transformation)
        {
            Vertices = Vertices.Select(transformation.Apply).ToArray();
        }

        protected T CopyTo<T>(T target) where T : TriangulatedEntity
        {
            target.Vertices = Vertices.Select(p => new Point3D(p.X, p.Y, p.Z)).ToArray();
            target.Triangles = Triangles.Select(t => new IndexTriangle(t.V1, t.V2, t.V3)).ToArray();
            target.Color = Color;
            target.ColorMethod = ColorMethod;
            return target;
        }
    }

    public partial class Mesh : TriangulatedEntity
    {
        public enum natureType { Plain, Smooth, RichPlain, RichSmooth, ColorPlain, ColorSmooth }

        public normalAveragingType NormalAveragingMode { get; set; }

        public Solid ConvertToSolid() => CopyTo(new Solid());

        /// <summary>
        /// A cone (or frustum) along Z from the origin: the base circle of baseRadius at z = 0, the
        /// top circle of topRadius at z = height, each circle of slices points, caps closed.
        /// </summary>
        public static Mesh CreateCone(double baseRadius, double topRadius, double height, int slices)
        {
            var vertices = new List<Point3D>();
            for (int ring = 0; ring < 2; ring++)
            {
                double radius = ring == 0 ? baseRadius : topRadius;
                for (int i = 0; i < slices; i++)
                {
                    double angle = 2 * Math.PI * i / slices;
                    vertices.Add(new Point3D(radius * Math.Cos(angle), radius * Math.Sin(angle), ring * height));
                }
            }
            int bottomCenter = vertices.Count;
            vertices.Add(new Point3D(0, 0, 0));
            int topCenter = vertices.Count;
            vertices.Add(new Point3D(0, 0, height));

            var triangles = new List<IndexTriangle>();
            for (int i = 0; i < slices; i++)
            {
                int next = (i + 1) % slices;
                triangles.Add(new IndexTriangle(i, next, slices + next));
                triangles.Add(new IndexTriangle(i, slices + next, slices + i));
                triangles.Add(new IndexTriangle(bottomCenter, next, i));
                triangles.Add(new IndexTriangle(topCenter, slices + i, slices + next));
            }
            return new Mesh { Vertices = vertices.ToArray(), Triangles = triangles.ToArray() };
        }

        /// <summary>
        /// The triangles the segment crosses, with the crossing points (the segment is taken in
        /// the mesh's own coordinates after the given transformation).
        /// </summary>
        public IList<HitTriangle> FindClosestTriangle(Transformation transformation, Segment3D segment)
        {
            var hits = new List<HitTriangle>();
            var vertices = Vertices.Select(transformation.Apply).ToArray();
            var p0 = segment.P0;
            var dir = new Vector3D(segment.P0, segment.P1);
            foreach (var t in Triangles)
            {
                var a = vertices[t.V1];
                var e1 = new Vector3D(a, vertices[t.V2]);
                var e2 = new Vector3D(a, vertices[t.V3]);
                var h = Vector3D.Cross(dir, e2);
                double det = Vector3D.Dot(e1, h);
                if (Math.Abs(det) < 1e-12) continue;
                var s = new Vector3D(a, p0);
                double u = Vector3D.Dot(s, h) / det;
                if (u < 0 || u > 1) continue;
                var q = Vector3D.Cross(s, e1);
                double v = Vector3D.Dot(dir, q) / det;
                if (v < 0 || u + v > 1) continue;
                double k = Vector3D.Dot(e2, q) / det;
                if (k < 0 || k > 1) continue;
                hits.Add(new HitTriangle(p0 + dir * k, t));
            }
            return hits;
        }
    }

    public partial class Solid : TriangulatedEntity
    {
        public Mesh ConvertToMesh(bool weldVertices) => CopyTo(new Mesh());

        public static Solid FromTriangles(IList<Point3D> vertices, IList<IndexTriangle> triangles) =>
            new Solid { Vertices = vertices.ToArray(), Triangles = triangles.ToArray() };

        /// <summary>An axis-aligned box with its corner at the origin.</summary>
        public static Solid CreateBox(double width, double depth, double height)
        {
            var v = new[]
            {
                new Point3D(0, 0, 0), new Point3D(width, 0, 0), new Point3D(width, depth, 0), new Point3D(0, depth, 0),
                new Point3D(0, 0, height), new Point3D(width, 0, height), new Point3D(width, depth, height), new Point3D(0, depth, height),
            };
            int[][] faces = { new[] { 0, 2, 1 }, new[] { 0, 3, 2 }, new[] { 4, 5, 6 }, new[] { 4, 6, 7 }, new[] { 0, 1, 5 }, new[] { 0, 5, 4 },
                              new[] { 1, 2, 6 }, new[] { 1, 6, 5 }, new[] { 2, 3, 7 }, new[] { 2, 7, 6 }, new[] { 3, 0, 4 }, new[] { 3, 4, 7 } };
            return new Solid { Vertices = v, Triangles = faces.Select(f => new IndexTriangle(f[0], f[1], f[2])).ToArray() };
        }

        /// <summary>A cylinder of the given radius between two points, with that many sides.</summary>
        public static Solid CreateCylinder(double radius, Point3D start, Point3D end, int slices)
        {
            var axis = new Vector3D(start, end);
            var plane = new Plane(start, axis);
            var vertices = new List<Point3D>();
            for (int i = 0; i < slices; i++)
            {
                double a = 2 * Math.PI * i / slices;
                var p = plane.PointAt(radius * Math.Cos(a), radius * Math.Sin(a));
                vertices.Add(p);
                vertices.Add(p + axis);
            }
            var triangles = new List<IndexTriangle>();
            for (int i = 0; i < slices; i++)
            {
                int a = 2 * i, b = 2 * ((i + 1) % slices);
                triangles.Add(new IndexTriangle(a, b, a + 1));
                triangles.Add(new IndexTriangle(b, b + 1, a + 1));
            }
            return new Solid { Vertices = vertices.ToArray(), Triangles = triangles.ToArray() };
        }

        /// <summary>
        /// Eyeshot subtracts b from a and returns the resulting solids; this stub ignores b and the
        /// tolerance and returns one copy of a.
        /// </summary>
        public static Solid[] Difference(Solid a, Solid b, double tolerance) => new[] { a.CopyTo(new Solid()) };

        /// <summary>
        /// Eyeshot returns the volume shared by both solids; this stub ignores b and returns one
        /// copy of a.
        /// </summary>
        public static Solid[] Intersection(Solid a, Solid b, double tolerance) => new[] { a.CopyTo(new Solid()) };

        /// <summary>
        /// Eyeshot merges the two volumes; this stub only appends b's vertices to a copy of a and
        /// shifts b's triangle indices by a's vertex count (for example by 8 after a box), so the
        /// two shapes stay overlapping and unmerged.
        /// </summary>
        public static Solid[] Union(Solid a, Solid b, double tolerance)
        {
            var result = a.CopyTo(new Solid());
            int offset = result.Vertices.Length;
            result.Vertices = result.Vertices.Concat(b.Vertices).ToArray();
            result.Triangles = result.Triangles.Concat(b.Triangles.Select(t => new IndexTriangle(t.V1 + offset, t.V2 + offset, t.V3 + offset))).ToArray();
            return new[] { result };
        }
    }

    public partial interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        Vector3D TangentAt(double t);
    }

    public abstract partial class CurveEntity : Entity, ICurve
    {
        public abstract Point3D StartPoint { get; }
        public abstract Point3D EndPoint { get; }

        public virtual Vector3D TangentAt(double t)
        {
            var v = new Vector3D(StartPoint, EndPoint);
            v.Normalize();
            return v;
        }

        protected override IEnumerable<Point3D> Points => new[] { StartPoint, EndPoint };
    }

    public partial class Line : CurveEntity
    {
        private Point3D start, end;

        public Line(Point3D start, Point3D end)
        {
            this.start = start;
            this.end = end;
        }

        public Line(double x1, double y1, double z1, double x2, double y2, double z2)
            : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2))
        {
        }

        public override Point3D StartPoint => start;
        public override Point3D EndPoint => end;

        public override void TransformBy(Transformation transformation)
        {
            start = transformation.Apply(start);
            end = transformation.Apply(end);
        }
    }

    /// <summary>An arc around a center from a start to an end point.</summary>
    public class Arc : Line
    {
        public Point3D Center { get; }

        public Arc(Point3D center, Point3D start, Point3D end) : base(start, end)
        {
            Center = center;
        }

        public override Vector3D TangentAt(double t)
        {
            var radial = new Vector3D(Center, t <= 0 ? StartPoint : EndPoint);
            var normal = Vector3D.Cross(new Vector3D(Center, StartPoint), new Vector3D(Center, EndPoint));
            var tangent = Vector3D.Cross(normal, radial);
            tangent.Normalize();
            return tangent;
        }
    }

    public partial class Ellipse : CurveEntity
    {
        public Plane Plane { get; }
        public Point3D Center { get; }
        public double RadiusX { get; }
        public double RadiusY { get; }

        public Ellipse(Plane plane, Point3D center, double radiusX, double radiusY)
        {
            Plane = plane;
            Center = center;
            RadiusX = radiusX;
            RadiusY = radiusY;
        }

        public override Point3D StartPoint => Center + Plane.AxisX * RadiusX;
        public override Point3D EndPoint => StartPoint;
        /// <summary>
        /// Eyeshot gives the tangent at the parameter t; this stub returns the plane's Y axis for
        /// every t, which is the true tangent only at the start point.
        /// </summary>
        public override Vector3D TangentAt(double t) => Plane.AxisY;
    }

    public partial class Circle : Ellipse
    {
        public Circle(double x, double y, double z, double radius) : base(Plane.XY, new Point3D(x, y, z), radius, radius) { }
    }

    public partial class CompositeCurve : CurveEntity
    {
        public List<ICurve> CurveList { get; }

        public CompositeCurve(IEnumerable<ICurve> curves)
        {
            CurveList = curves.ToList();
        }

        public override Point3D StartPoint => CurveList[0].StartPoint;
        public override Point3D EndPoint => CurveList[CurveList.Count - 1].EndPoint;
        public override Vector3D TangentAt(double t) => CurveList[0].TangentAt(t);
    }

    /// <summary>A planar region bounded by a curve.</summary>
    public partial class Region : Entity
    {
        public ICurve Contour { get; }

        public Region(ICurve contour)
        {
            Contour = contour;
        }

        protected override IEnumerable<Point3D> Points => new[] { Contour.StartPoint, Contour.EndPoint };

        /// <summary>
        /// Eyeshot builds a solid by sweeping the region's contour along the path; this stub
        /// returns a solid with no triangles whose only vertices are the path's two end points, and
        /// it ignores the contour, tolerance and method.
        /// </summary>
        public Solid SweepAsSolid(ICurve path, double tolerance, sweepMethodType method) =>
            new Solid { Vertices = new[] { path.StartPoint, path.EndPoint } };

        /// <summary>
        /// Like SweepAsSolid, this stub returns only the path's two end points and ignores the
        /// nature, unlike Eyeshot, which builds the swept mesh.
        /// </summary>
        public Mesh SweepAsMesh(ICurve path, double tolerance, sweepMethodType method, Mesh.natureType nature) =>
            new Mesh { Vertices = new[] { path.StartPoint, path.EndPoint } };
    }

    public partial class Text : Entity
    {
        public enum alignmentType { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

        public Point3D InsertionPoint { get; private set; }
        public string TextString { get; set; }
        public double Height { get; set; }
        public alignmentType Alignment { get; set; }

        public Text(double x, double y, double z, string text, double height, alignmentType alignment)
        {
            InsertionPoint = new Point3D(x, y, z);
            TextString = text;
            Height = height;
            Alignment = alignment;
        }

        protected override IEnumerable<Point3D> Points => new[] { InsertionPoint };

        public override void TransformBy(Transformation transformation) => InsertionPoint = transformation.Apply(InsertionPoint);
    }

    /// <summary>A placement of a named block.</summary>
    public partial class BlockReference : Entity
    {
        public Point3D InsertionPoint { get; private set; }
        public string BlockName { get; }

        public BlockReference(double x, double y, double z, string blockName)
        {
            InsertionPoint = new Point3D(x, y, z);
            BlockName = blockName;
        }

        /// <summary>An insertion of a block at a point, scaled along X, Y and Z and turned about Z (radians).</summary>
        public BlockReference(Point3D insertionPoint, string blockName, double scaleX, double scaleY, double scaleZ, double rotation)
            : this(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, blockName)
        {
            ScaleX = scaleX;
            ScaleY = scaleY;
            ScaleZ = scaleZ;
            Rotation = rotation;
        }

        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double ScaleZ { get; set; } = 1;
        public double Rotation { get; set; }

        protected override IEnumerable<Point3D> Points => new[] { InsertionPoint };

        public override void TransformBy(Transformation transformation) => InsertionPoint = transformation.Apply(InsertionPoint);
    }
}
