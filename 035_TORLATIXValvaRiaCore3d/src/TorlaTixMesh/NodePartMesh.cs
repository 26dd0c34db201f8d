using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using IndexTriangle = devDept.Geometry.IndexTriangle;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{

    public class NodePartMesh
    {
        /// <summary>
        /// The metric values are 0.1 and 0.2. The other values are the same lengths expressed in
        /// feet.
        /// </summary>
        public static double bottomThickness = RenderingConfig.IsMetric ? 0.1 : 0.32808;
        public static double wallSize = RenderingConfig.IsMetric ? 0.1 : 0.32808;
        public static double minWidth = RenderingConfig.IsMetric ? 0.2 : 0.6562;

        #region Create part mesh

        //Ellipse

        /// <summary>
        /// Create mesh for ellipse part.
        /// This part have 0.1m of thickness.
        /// </summary>
        /// <param name="width">Part width from center to wall</param>
        /// <param name="depth">Part depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <param name="hasBottom">True if part has bottom part</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateEllipsePartMesh(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);

            var mainSolid = CreateEllipseOuterPartSolid(width, depth, height, hasBottom);
            var cutSolid = CreateEllipseInnerPartSolid(width, depth, height, hasBottom);

            // With a bottom, the outer solid is lowered by the floor thickness so that the floor
            // lies below z = 0. Without one, the cut starts 0.001 below the outer solid and ends
            // 0.001 above it. The cut then passes fully through both faces, so no zero-thickness
            // skin is left at the ends.
            if (hasBottom)
            {
                mainSolid.Translate(0, 0, -bottomThickness);
            }
            else
            {
                cutSolid.Translate(0, 0, -0.001);
            }
            return NodePartMesh.CutAway(mainSolid, cutSolid).ConvertToMesh(true);
        }

        internal static Solid CreateEllipseInnerPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);
            // Width and depth are full sizes and are halved into radii here. With a bottom, the
            // cut starts at z = 0 and rises 0.001 above the rim.
            return CreateEllipseCylinder(width / 2, depth / 2, hasBottom ? height + 0.001 : height + 0.002);
        }

        internal static Solid CreateEllipseOuterPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);
            // The outer wall adds wallSize to each radius, so the wall thickness is wallSize.
            // Example, metric: a width of 1 gives radii 0.5 and 0.6.
            return CreateEllipseCylinder(width / 2 + wallSize, depth / 2 + wallSize, hasBottom ? height + wallSize : height);
        }

        /// <summary>
        /// Create mesh for ellipse plate part.
        /// This part hasnt wall or bottom.
        /// </summary>
        /// <param name="width">Part width from center to wall</param>
        /// <param name="depth">Part depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateEllipsePlatePartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);

            return CreateEllipsePlatePart(width / 2 + wallSize, depth / 2 + wallSize, height).ConvertToMesh(true);
        }

        /// <summary>
        /// Create mesh for rectangle part.
        /// This part have 0.1m of thickness.
        /// </summary>
        /// <param name="width">Part width</param>
        /// <param name="depth">Part depth</param>
        /// <param name="height">Part height</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateRectanglePlatePartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);
            // For rectangles, wallSize is added to the full width, so each side wall is only
            // wallSize / 2 thick. Ellipses instead add it to the radius.
            return CreateRectanglePlatePart(width + wallSize, depth + wallSize, height).ConvertToMesh(true);
        }

        /// <summary>
        /// Create mesh for rectangle part.
        /// This part have 0.1m of thickness.
        /// </summary>
        /// <param name="width">Part width</param>
        /// <param name="depth">Part depth</param>
        /// <param name="height">Part height</param>
        /// <param name="hasBottom">True if part has bottom part</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateRectanglePartMesh(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);

            var main = CreateRectangleOuterPartSolid(width, depth, height, hasBottom);

            var cut = CreateRectangleInnerPartSolid(width, depth, height, hasBottom);

            // Unlike CutAway, this throws if the difference returns no pieces.
            var res = Solid.Difference(main, cut, 0);
            return res[0].ConvertToMesh(true);
        }

        internal static Solid CreateRectangleInnerPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);

            var cut = Solid.CreateBox(width, depth, hasBottom ? height + 0.001 : height + 0.002);
            cut.Translate(-width / 2, -depth / 2, hasBottom ? 0 : -0.001);
            return cut;
        }

        internal static Solid CreateRectangleOuterPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);

            // The box is raised by wallSize and lowered by bottomThickness. The top stays at
            // height only while those two values are equal, which they are as defined.
            var main = Solid.CreateBox(width + wallSize, depth + wallSize, hasBottom ? height + wallSize : height);
            main.Translate(-(width + wallSize) / 2, -(depth + wallSize) / 2, hasBottom ? -bottomThickness : 0);
            return main;
        }

        //Cone

        /// <summary>
        /// Create mesh for cone ellipse part.
        /// This part have 0.1m of thickness.
        /// </summary>
        /// <param name="bottomWidth">Part bottom width from center to wall</param>
        /// <param name="bottomDepth">Part bottom depth from center to wall</param>
        /// <param name="topWidth">Part top width from center to wall</param>
        /// <param name="topDepth">Part top depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <param name="topShift">Move top point of cone</param>
        /// <param name="hasBottom">True if part has bottom part</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateConeElipsePartMesh(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift, bool hasBottom)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);

            // With a bottom, both cones use the same extended height, so the shifted top ellipses
            // stay aligned. Without one, the inner cone is 0.002 taller and lowered by 0.001, so it
            // passes through both faces. With a bottom, the inner cone also reaches below the rim.
            // The outer cone is lowered, so the floor is bottomThickness thick.
            var mainSolid = CreateEllipseCone(bottomWidth / 2 + wallSize, bottomDepth / 2 + wallSize, topWidth / 2 + wallSize, topDepth / 2 + wallSize, hasBottom ? height + bottomThickness : height, topShift);
            var cutSolid = CreateConeElipseInnerPartSolid(bottomWidth, bottomDepth, topWidth, topDepth, hasBottom ? height + bottomThickness : height + 0.002, topShift);
            if (hasBottom)
            {
                mainSolid.Translate(0, 0, -bottomThickness);
            }
            else
            {
                cutSolid.Translate(0, 0, -0.001);
            }
            return NodePartMesh.CutAway(mainSolid, cutSolid).ConvertToMesh(true);
        }

        /// <summary>
        /// Create solid for ellipse cone inner part.
        /// </summary>
        /// <param name="bottomWidth">Part bottom width from center to wall</param>
        /// <param name="bottomDepth">Part bottom depth from center to wall</param>
        /// <param name="topWidth">Part top width from center to wall</param>
        /// <param name="topDepth">Part top depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <param name="topShift">Move top point of cone</param>
        /// <returns>Solid</returns>
        public static Solid CreateConeElipseInnerPartSolid(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);
            return CreateEllipseCone(bottomWidth / 2, bottomDepth / 2, topWidth / 2, topDepth / 2, height, topShift);
        }

        /// <summary>
        /// Create mesh for cone rectangle part.
        /// This part have 0.1m of thickness.
        /// </summary>
        /// <param name="bottomWidth">Part bottom width from center to wall</param>
        /// <param name="bottomDepth">Part bottom depth from center to wall</param>
        /// <param name="topWidth">Part top width from center to wall</param>
        /// <param name="topDepth">Part top depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <param name="topShift">Move top point of cone</param>
        /// <param name="hasBottom">True if part has bottom part</param>
        /// <returns>Mesh</returns>
        public static Mesh CreateConeRectanglePartMesh(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift, bool hasBottom)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);

            // The box is built first and its upper vertices are then pulled in to the top outline,
            // giving a frustum.
            var mainSolid = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, height);
            mainSolid.Translate(-(bottomWidth + wallSize) / 2, -(bottomDepth + wallSize) / 2, 0);
            // Half sizes are passed because Box2RectangleCone places vertices at plus or minus the
            // given value.
            var cutSolid1 = Box2RectangleCone(mainSolid, (topWidth + wallSize) / 2, (topDepth + wallSize) / 2, topShift);

            var cutSolid2 = CreateConeRectangleInnerPartSolid(bottomWidth, bottomDepth, topWidth, topDepth, height, topShift);
            var res = CutAway(cutSolid1, cutSolid2);

            if (hasBottom)
            {
                var bottomSolid = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, bottomThickness);
                bottomSolid.Translate(-(bottomWidth + wallSize) / 2, -(bottomDepth + wallSize) / 2, -bottomThickness);
                res = Combine(res, bottomSolid);
            }
            return res.ConvertToMesh(true);
        }

        /// <summary>
        /// Create solid for cone rectangle inner part.
        /// </summary>
        /// <param name="bottomWidth">Part bottom width from center to wall</param>
        /// <param name="bottomDepth">Part bottom depth from center to wall</param>
        /// <param name="topWidth">Part top width from center to wall</param>
        /// <param name="topDepth">Part top depth from center to wall</param>
        /// <param name="height">Part height</param>
        /// <param name="topShift">Move top point of cone</param>
        /// <returns>Solid</returns>
        public static Solid CreateConeRectangleInnerPartSolid(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);
            // The 0.001 margins make the cut pass through both the top and bottom faces.
            var cutSolid2 = Solid.CreateBox(bottomWidth, bottomDepth, height + 0.002);
            cutSolid2.Translate(-bottomWidth / 2, -bottomDepth / 2, -0.001);
            return Box2RectangleCone(cutSolid2, topWidth / 2, topDepth / 2, topShift);
        }

        #endregion

        #region Punch hole

        /// <summary>
        /// Create new mesh with cut hole.
        /// </summary>
        /// <param name="part">Source mesh from which to cut the hole</param>
        /// <param name="width">Hole width from center to wall</param>
        /// <param name="depth">Hole depth from center to wall</param>
        /// <param name="height">Hole height</param>
        /// <param name="holeShift">Shift hole from part center</param>
        /// <param name="rotateDegrees">Rotate hole from part center</param>
        /// <returns>Mesh</returns>
        public static Mesh PunchHoleSquare(Mesh part, double width, double depth, double height, Vector3D holeShift, double rotateDegrees)
        {
            FixMinSize(ref width, ref depth);

            var mainSolid = part.ConvertToSolid();

            // The cut starts at z = 0 and rises 0.002 above height. It therefore needs the part's
            // base at z = 0 or above to clear the bottom face.
            var cutSolid = Solid.CreateBox(width, depth, height + 0.002);

            cutSolid.Translate(width / 2 * -1, depth / 2 * -1, 0);
            cutSolid.Translate(holeShift.X, holeShift.Y, 0);

            // Rotates about the hole's own centre, so the shift is kept and only the orientation
            // changes.
            cutSolid.Rotate(devDept.Geometry.Utility.DegToRad(rotateDegrees), Vector3D.AxisZ, new Point3D((cutSolid.BoxMax.X + cutSolid.BoxMin.X) / 2, (cutSolid.BoxMax.Y + cutSolid.BoxMin.Y) / 2, 0));

            return NodePartMesh.CutAway(mainSolid, cutSolid).ConvertToMesh(true);
        }

        /// <summary>
        /// Create new mesh with cut hole.
        /// </summary>
        /// <param name="part">Source mesh from which to cut the hole</param>
        /// <param name="width">Hole width from center to wall</param>
        /// <param name="depth">Hole depth from center to wall</param>
        /// <param name="height">Hole Height</param>
        /// <param name="holeShift">Move hole from part center</param>
        /// <returns>Mesh</returns>
        public static Mesh PunchHoleRound(Mesh part, double width, double depth, double height, Vector3D holeShift)
        {
            FixMinSize(ref width, ref depth);

            var mainSolid = part.ConvertToSolid();

            // Round holes take full sizes, halved here into radii.
            var cutSolid = CreateEllipseCylinder(width / 2, depth / 2, height + 0.002);
            cutSolid.Translate(holeShift.X, holeShift.Y, 0);
            return CutAway(mainSolid, cutSolid).ConvertToMesh(true);
        }

        #endregion

        #region Privates

        private static Solid CreateEllipsePlatePart(double widthRadius, double depthRadius, double height)
        {
            return CreateEllipseCylinder(widthRadius, depthRadius, height);
        }

        private static Solid CreateRectanglePlatePart(double width, double depth, double height)
        {
            var main = Solid.CreateBox(width, depth, height);
            main.Translate(-width / 2, -depth / 2, 0);
            return main;
        }
        private static Solid CreateConeEllipsePart(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, bool hasBottom = false)
        {
            var mainSolid = CreateEllipseCone(bottomWidth / 2 + wallSize, bottomDepth / 2 + wallSize, topWidth / 2 + wallSize, topDepth / 2 + wallSize, hasBottom ? height + bottomThickness : height, new Vector3D());
            var cutSolid = CreateEllipseCone(bottomWidth / 2, bottomDepth / 2, topWidth / 2, topDepth / 2, hasBottom ? height + 0.001 : height + 0.002, new Vector3D());
            if (hasBottom)
            {
                mainSolid.Translate(0, 0, -bottomThickness);
            }
            else
            {
                cutSolid.Translate(0, 0, -0.001);
            }
            return NodePartMesh.CutAway(mainSolid, cutSolid);
        }

        private static Solid CreateConeRectanglePart(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, bool hasBottom = false)
        {
            var mainSolid = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, height);
            var cutSolid = Solid.CreateBox(bottomWidth, bottomDepth, height + 0.002);

            mainSolid.Translate(-(bottomWidth + wallSize) / 2, -(bottomDepth + wallSize) / 2, 0);
            cutSolid.Translate(-bottomWidth / 2, -bottomDepth / 2, -0.001);

            var cutSolid1 = Box2RectangleCone(mainSolid, topWidth + wallSize, topDepth + wallSize, new Vector3D());

            cutSolid = Box2RectangleCone(cutSolid, topWidth, topDepth, new Vector3D());
            var res = CutAway(cutSolid1, cutSolid);

            if (hasBottom)
            {
                var bottomSolid = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, bottomThickness);
                bottomSolid.Translate(-(bottomWidth + wallSize) / 2, -(bottomDepth + wallSize) / 2, -bottomThickness);
                res = Combine(res, bottomSolid);
            }
            return res;
        }

        private static Solid CreateEllipseCylinder(double widthRadius, double depthRadius, double height)
        {
            var startPlane = new devDept.Geometry.Plane();
            var center = new Point3D(0, 0, 0);
            var circle = new Ellipse(startPlane, center, widthRadius, depthRadius);

            Region region = new Region(circle);

            var pathStart = new Point3D(0, 0, 0);
            var pathEnd = new Point3D(0, 0, height);
            Line path = new Line(pathStart, pathEnd);
            // 0.0005 is the sweep tolerance passed to the library.
            return region.SweepAsSolid(path, 0.0005, sweepMethodType.RotationMinimizingFrame);
        }

        /// <summary>
        /// Faceted frustum with n = 32 sides. Point 0 is the bottom centre, points 1 to n are the
        /// bottom ring, n + 1 to 2n are the top ring, and the last point is the top centre. The top
        /// ring alone is offset by topShift, so the cone leans.
        /// </summary>
        private static Solid CreateEllipseCone(double bottomWidthRadius, double bottomDepthRadius, double topWidthRadius, double topDepthRadius, double height, Vector3D topShift)
        {
            var n = 32;
            var startPlane = new devDept.Geometry.Plane();
            var center = new Point3D(0, 0, 0);
            var centerTop = new Point3D(0, 0, height);

            var points = new Point3D[(n + 1) + (n + 1)];
            points[0] = center;

            var step = 2.0 * Math.PI / (double)(n);
            var tri = new List<IndexTriangle>();
            for (var i = 0; i < (n); i++)
            {
                var angle = step * i;
                // Sin is applied to X and Cos to Y, so the ring starts on the +Y axis.
                var x1 = topWidthRadius * Math.Sin(angle) + topShift.X;
                var y1 = topDepthRadius * Math.Cos(angle) + topShift.Y;
                var x2 = bottomWidthRadius * Math.Sin(angle);
                var y2 = bottomDepthRadius * Math.Cos(angle);
                points[i + 1] = new Point3D(x2, y2, 0.0);
                points[n + (i + 1)] = new Point3D(x1, y1, height);
            }
            points[points.Length - 1] = centerTop;

            for (var i = 1; i < n; i++)
            {
                tri.Add(new IndexTriangle(0, i, i + 1));
            }
            tri.Add(new IndexTriangle(0, n, 1));
            var remap = 0;
            for (var i = 1; i < n; i++)
            {
                remap = n + i;
                tri.Add(new IndexTriangle(i, i + 1, remap));
                tri.Add(new IndexTriangle(remap, remap + 1, i + 1));
            }
            remap = 2 * n;
            // These two triangles close the side wall between the last ring point and the first
            // one.
            tri.Add(new IndexTriangle(n, 1, remap));
            tri.Add(new IndexTriangle(remap, n + 1, 1));
            var remap1 = points.Length - 1;
            for (var i = n + 1; i < 2 * n; i++)
            {
                tri.Add(new IndexTriangle(remap1, i, i + 1));
            }
            tri.Add(new IndexTriangle(remap1, 2 * n, n + 1));

            return Solid.FromTriangles(points, tri);
        }

        /// <summary>
        /// Substraction of 2 solid
        /// </summary>
        /// <param name="source">Target solid</param>
        /// <param name="cut">Cut solid</param>
        /// <returns>Solid</returns>
        public static Solid CutAway(Solid source, Solid cut)
        {
            // Difference may split the result. Only the first piece is kept, and if there are no
            // pieces the source is returned uncut.
            Solid[] pieces = Solid.Difference(source, cut, 0);
            if (pieces != null && pieces.Length > 0)
            {
                return pieces[0];
            }
            else
            {
                return source;
            }
        }

        public static Solid Combine(Solid source, Solid combine)
        {
            Solid[] pieces = Solid.Union(source, combine, 0);
            if (pieces != null && pieces.Length > 0)
            {
                return pieces[0];
            }
            else
            {
                return source;
            }
        }

        /// <summary>
        /// Returns null when the solids do not overlap, unlike Combine and CutAway, which fall back
        /// to the source.
        /// </summary>
        public static Solid Intersect(Solid first, Solid second)
        {
            Solid[] pieces = Solid.Intersection(first, second, 0);
            if (pieces != null && pieces.Length > 0)
            {
                return pieces[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every vertex above z = 0 is moved to plus or minus the given half size around topShift.
        /// Its sign is taken from its current position. This assumes the box is centred on the
        /// origin and that its bottom lies at or below z = 0. A vertex with X or Y exactly 0 would
        /// collapse onto the axis.
        /// </summary>
        private static Solid Box2RectangleCone(Solid solid, double topWidthRadius, double topDepthRadius, Vector3D topShift)
        {
            var mesh = solid.ConvertToMesh(true);

            var vertices = mesh.Vertices;
            for (var i = 0; i < vertices.Length; i++)
            {
                if (vertices[i].Z > 0)
                {
                    vertices[i].X = Math.Sign(vertices[i].X) * (topWidthRadius) + topShift.X;
                    vertices[i].Y = Math.Sign(vertices[i].Y) * (topDepthRadius) + topShift.Y;
                }
            }
            mesh.Vertices = vertices;
            return mesh.ConvertToSolid();
        }

        /// <summary>
        /// Both sizes are raised to at least minWidth. A depth of exactly zero first copies the
        /// width. Example, metric: width 0.1 and depth 0 become 0.2 and 0.2.
        /// </summary>
        private static void FixMinSize(ref double width, ref double depth)
        {
            if (width < minWidth) width = minWidth;
            if (depth == 0) depth = width;
            if (depth < minWidth) depth = minWidth;
        }

        #endregion
    }
}
