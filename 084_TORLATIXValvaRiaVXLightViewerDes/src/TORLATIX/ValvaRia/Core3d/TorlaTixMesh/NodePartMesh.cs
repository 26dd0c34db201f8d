/*
 * Builds Eyeshot solids and meshes for node parts: hollow elliptic and rectangular shells, plates,
 * benches, tapered cones with an optional floor, and holes punched into existing meshes. Each
 * public builder clamps sizes with FixMinSize, makes an outer solid that is wider by wallSize,
 * makes a cutter for the hollow, and subtracts the cutter through CutAway before converting to a
 * mesh. Elliptic tapers come from a hand-built triangle solid in CreateEllipseCone, and
 * rectangular tapers from a box whose upper vertices Box2RectangleCone moves inward. Cutters are
 * made 0.002 taller and lowered by 0.001 so they pass fully through open ends; the hasBottom
 * variants instead keep a 0.1-thick floor below Z 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Vector3D = devDept.Geometry.Vector3D;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
    public class NodePartMesh
    {


        #region Components

        /// <summary>
        /// Public and mutable; every builder reads the current value when called. Elliptic shells
        /// add it to each radius, so the wall is wallSize thick, while rectangular shells add it to
        /// the full width, leaving wallSize/2 per side: width 2 gives an outer box 2.1 wide around
        /// a 2-wide cutter.
        /// </summary>
        public static double wallSize = 0.1;
        /// <summary>
        /// Lower clamp for width and depth applied by FixMinSize.
        /// </summary>
        public static double minWidth = 0.2;


        #endregion


        #region Base Parts

        #region Bench Parts


        /// <summary>
        /// Subtracts a hollow conical shell from a solid elliptic plate. The shell's bottom
        /// diameter is wallSize and its top diameter is the full width, so what is removed is a
        /// sloping 0.1-thick band running from near the axis at the bottom out toward the plate
        /// edge at the top.
        /// </summary>
        public static Mesh CreateElipseBenchPartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);

            var solidCylinder = CreateEllipsePlatePart(width / 2d + wallSize, depth / 2d + wallSize, height);
            var solidCylinderCutter = CreateConeEllipsePart(wallSize, wallSize, width, depth, height + 0.002);
            solidCylinderCutter.Translate(0, 0, -0.001);

            return CutAway(solidCylinder, solidCylinderCutter).ConvertToMesh(true);
        }

        public static Mesh CreateRectangleBenchPartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);
            var solidCylinder = CreateRectanglePlatePart(width + wallSize, depth + wallSize, height);
            var solidCylinderCutter = CreateConeRectanglePart(wallSize, wallSize, width, depth, height + 0.002);
            solidCylinderCutter.Translate(0, 0, -0.001);

            return CutAway(solidCylinder, solidCylinderCutter).ConvertToMesh(true);
        }

        #endregion

        #region Round Parts

        public static Mesh CreateEllipsePartMesh(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);

            var solidCylinder = CreateEllipseOuterPartSolid(width, depth, height, hasBottom);
            var solidCylinderCutter = CreateEllipseInnerPartSolid(width, depth, height, hasBottom);

            // With a floor, the outer solid is taller by wallSize and lowered by 0.1, so it spans
            // from -0.1 to height while the cutter starts at 0. Without a floor, the cutter is
            // lowered so that it cuts through both ends.
            if (hasBottom)
            {
                solidCylinder.Translate(0, 0, -0.1);
            }
            else
            {
                solidCylinderCutter.Translate(0, 0, -0.001);
            }

            return CutAway(solidCylinder, solidCylinderCutter).ConvertToMesh(true);
        }

        internal static Solid CreateEllipseInnerPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            // The extra 0.001 or 0.002 makes the cutter extend past the outer solid, so the
            // boolean never works on coplanar faces.
            return CreateEllipseCylinder(width / 2d, depth / 2d, hasBottom ? height + 0.001 : height + 0.002);
        }

        internal static Solid CreateEllipseOuterPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            return CreateEllipseCylinder(width / 2d + wallSize, depth / 2d + wallSize, hasBottom ? height + wallSize : height);
        }

        public static Mesh CreateEllipsePlatePartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);
            var cylinder = CreateEllipsePlatePart(width / 2d + wallSize, depth / 2d + wallSize, height);
            return cylinder.ConvertToMesh(true);
        }

        public static Mesh CreateRectanglePlatePartMesh(double width, double depth, double height)
        {
            FixMinSize(ref width, ref depth);
            var solidCylinder = CreateRectanglePlatePart(width + wallSize, depth + wallSize, height);

            return solidCylinder.ConvertToMesh(true);
        }
        #endregion

        #region Square Parts

        public static Mesh CreateRectanglePartMesh(double width, double depth, double height, bool hasBottom = false)
        {
            FixMinSize(ref width, ref depth);
            var solidBox = CreateRectangleOuterPartSolid(width, depth, height, hasBottom);
            var solidBoxCutter = CreateRectangleInnerPartSolid(width, depth, height, hasBottom);
            // Uses Solid.Difference directly and takes the first result, without the fallback that
            // CutAway has.
            var meshSquare = Solid.Difference(solidBox, solidBoxCutter, 0d)[0].ConvertToMesh(true);
            
            return meshSquare;
        }

        internal static Solid CreateRectangleInnerPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            var solidBoxCutter = Solid.CreateBox(width, depth, hasBottom ? height + 0.001 : height + 0.002);
            solidBoxCutter.Translate(-width / 2d, -depth / 2d, hasBottom ? 0 : -0.001);
            return solidBoxCutter;
        }

        internal static Solid CreateRectangleOuterPartSolid(double width, double depth, double height, bool hasBottom = false)
        {
            var solidBox = Solid.CreateBox(width + wallSize, depth + wallSize, hasBottom ? height + wallSize : height);
            // With a floor, the box is lowered by 0.1, so its height + wallSize span ends at
            // height while the cutter starts at 0.
            solidBox.Translate(-(width + wallSize) / 2d, -(depth + wallSize) / 2d, hasBottom ? -0.1 : 0);
            return solidBox;
        }
        #endregion

        #region Cone Parts

        public static Mesh CreateConeElipsePartMesh(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift, bool hasBottom)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);
            
            // Heights grow by 0.1 when there is a floor; only the outer cone is then lowered,
            // giving a floor from -0.1 to 0 and a cutter that opens through the top.
            var solidCylinder = CreateEllipseCone(bottomWidth / 2d + wallSize, bottomDepth / 2d + wallSize, topWidth / 2d + wallSize, topDepth / 2d + wallSize, hasBottom ? height + 0.1 : height, topShift);
            var solidCylinderCutter = CreateConeElipseInnerPartSolid(bottomWidth, bottomDepth, topWidth, topDepth, hasBottom ? height + 0.1 : height + 0.002, topShift);
            
            if (hasBottom)
            {
                solidCylinder.Translate(0, 0, -0.1);
            }
            else
            {
                solidCylinderCutter.Translate(0, 0, -0.001);
            }

            return CutAway(solidCylinder, solidCylinderCutter).ConvertToMesh(true);
        }

        public static Solid CreateConeElipseInnerPartSolid(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);
            var solidCylinderCutter = CreateEllipseCone(bottomWidth / 2d, bottomDepth / 2d, topWidth / 2d, topDepth / 2d, height, topShift);
            return solidCylinderCutter;
        }

        public static Mesh CreateConeRectanglePartMesh(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift, bool hasBottom)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);

            var solidBox = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, height);
            solidBox.Translate(-(bottomWidth + wallSize) / 2d, -(bottomDepth + wallSize) / 2d, 0);

            // Halves the top size because Box2RectangleCone takes half-extents; the outer cone's
            // top is (topWidth + wallSize) wide.
            var solidBoxTop = Box2RectangleCone(solidBox, (topWidth + wallSize) / 2d, (topDepth + wallSize) / 2d,
                topShift);

            var solidBoxCutter = CreateConeRectangleInnerPartSolid(bottomWidth, bottomDepth, topWidth, topDepth, height, topShift);

            var solidBoxCut = CutAway(solidBoxTop, solidBoxCutter);

            if (hasBottom)
            {
                // The floor is a separate 0.1-thick slab under Z 0, unioned after the hollow has
                // been cut.
                var solidBoxBottom = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, 0.1);
                solidBoxBottom.Translate(-(bottomWidth + wallSize) / 2d, -(bottomDepth + wallSize) / 2d, -0.1);

                solidBoxCut = Combine(solidBoxCut, solidBoxBottom);
            }

            return solidBoxCut.ConvertToMesh(true);
        }

        public static Solid CreateConeRectangleInnerPartSolid(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, Vector3D topShift)
        {
            FixMinSize(ref bottomWidth, ref bottomDepth);
            FixMinSize(ref topWidth, ref topDepth);

            // Built from Z -0.001 to height + 0.001, so only the top vertices are above 0 and get
            // moved by Box2RectangleCone.
            var solidBoxCutter = Solid.CreateBox(bottomWidth, bottomDepth, height + 0.002);
            solidBoxCutter.Translate(-bottomWidth / 2d, -bottomDepth / 2d, -0.001);

            var solidTop = Box2RectangleCone(solidBoxCutter, topWidth / 2d, topDepth / 2d, topShift);
            return solidTop;
        }
        #endregion

        #region Hole

        public static Mesh PunchHoleSquare(Mesh part, double width, double depth, double height, Vector3D holeShift, double rotateDegrees)
        {
            FixMinSize(ref width, ref depth);
            
            var partSolid = part.ConvertToSolid();
            // The hole box starts at Z 0 and rises to height + 0.002, centred on the origin plus
            // holeShift.
            var cylinder = Solid.CreateBox(width, depth, height + 0.002);
            cylinder.Translate(width / 2d * -1, depth / 2d * -1, 0);
            cylinder.Translate(holeShift.X, holeShift.Y, 0);

            // Rotates about the hole box's own centre in XY, converting degrees to radians, so the
            // shift is kept.
            cylinder.Rotate(Utility.DegToRad(rotateDegrees), Vector3D.AxisZ,
                new Point3D((cylinder.BoxMax.X + cylinder.BoxMin.X) / 2d,
                    (cylinder.BoxMax.Y + cylinder.BoxMin.Y) / 2d, 0));

            var holed = CutAway(partSolid, cylinder);
            return holed.ConvertToMesh(true);
        }

        public static Mesh PunchHoleRound(Mesh part, double width, double depth, double height, Vector3D holeShift)
        {
            FixMinSize(ref width, ref depth);

            var partSolid = part.ConvertToSolid();
            // Elliptic hole with half-width and half-depth radii, moved only in XY by holeShift.
            var cylinder = CreateEllipseCylinder(width / 2d, depth / 2d, height + 0.002);
            cylinder.Translate(holeShift.X, holeShift.Y, 0);

            var holed = CutAway(partSolid, cylinder);
            return holed.ConvertToMesh(true);
        }

        #endregion

        #endregion

        #region Primitives

        #region Cylinder Primitives

        private static Solid CreateEllipsePlatePart(double widthRadius, double depthRadius, double height)
        {
            return CreateEllipseCylinder(widthRadius, depthRadius, height);
        }
        private static Solid CreateRectanglePlatePart(double width, double depth, double height)
        {
            var solidBox = Solid.CreateBox(width, depth, height);
            solidBox.Translate(-width / 2d, -depth / 2d, 0);

            return solidBox;
        }

        private static Solid CreateConeEllipsePart(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, bool hasBottom = false)
        {
            var solidCylinder = CreateEllipseCone(bottomWidth / 2d + wallSize, bottomDepth / 2d + wallSize, topWidth / 2d + wallSize, topDepth / 2d + wallSize, hasBottom ? height + 0.1 : height, new Vector3D());
            var solidCylinderCutter = CreateEllipseCone(bottomWidth / 2d, bottomDepth / 2d, topWidth / 2d, topDepth / 2d, hasBottom ? height + 0.001 : height + 0.002, new Vector3D());

            if (hasBottom)
            {
                solidCylinder.Translate(0, 0, -0.1);
            }
            else
            {
                solidCylinderCutter.Translate(0, 0, -0.001);
            }
            return CutAway(solidCylinder, solidCylinderCutter);
        }



        private static Solid CreateConeRectanglePart(double bottomWidth, double bottomDepth, double topWidth, double topDepth, double height, bool hasBottom = false)
        {
            var solidBox = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, height);
            var solidBoxCutter = Solid.CreateBox(bottomWidth, bottomDepth, height + 0.002);

            solidBox.Translate(-(bottomWidth + wallSize) / 2d, -(bottomDepth + wallSize) / 2d, 0);
            solidBoxCutter.Translate(-bottomWidth / 2d, -bottomDepth / 2d, -0.001);

            // Passes the top sizes unhalved as half-extents, so here the top face is twice
            // topWidth + wallSize wide.
            var solidBoxTop = Box2RectangleCone(solidBox, topWidth + wallSize, topDepth + wallSize,
                new Vector3D());

            solidBoxCutter = Box2RectangleCone(solidBoxCutter, topWidth, topDepth,
                new Vector3D());


            var solidBoxCut = CutAway(solidBoxTop, solidBoxCutter);

            if (hasBottom)
            {
                var solidBoxBottom = Solid.CreateBox(bottomWidth + wallSize, bottomDepth + wallSize, 0.1);
                solidBoxBottom.Translate(-(bottomWidth + wallSize) / 2d, -(bottomDepth + wallSize) / 2d, -0.1);

                solidBoxCut = Combine(solidBoxCut, solidBoxBottom);
            }

            return solidBoxCut;
        }

        /// <summary>
        /// Sweeps an ellipse region in a default Plane straight up along Z for height, with sweep
        /// tolerance 0.0005.
        /// </summary>
        private static Solid CreateEllipseCylinder(double widthRadius, double depthRadius, double height)
        {
            var plane = new Plane();
            var zero = new Point3D();
            var region = new Region(new Ellipse(plane, zero, widthRadius, depthRadius));
            var line = new Line(zero, new Point3D(0, 0, height));
            return region.SweepAsSolid(line, 0.0005, sweepMethodType.RotationMinimizingFrames);
        }

        /// <summary>
        /// Builds a closed elliptic frustum from triangles. Index 0 is the bottom centre, 1..32 the
        /// bottom ring, 33..64 the top ring and 65 the top centre, giving 66 points and 128
        /// triangles. The top ring is moved by topShift, while the top centre stays at (0, 0,
        /// height).
        /// </summary>
        private static Solid CreateEllipseCone(double bottomWidthRadius, double bottomDepthRadius, double topWidthRadius, double topDepthRadius, double height, Vector3D topShift)
        {
            const int slices = 32;

            var pointOffset = (slices * 2);

            var zero = new Point3D(0, 0, 0);
            var top = new Point3D(0, 0, height);
            var points = new Point3D[pointOffset + 2];
            points[0] = zero;
            var sliceCoeff = 2.0d * Math.PI / slices;

            var triangles = new List<IndexTriangle>();

            for (var i = 0; i < slices; i++)
            {
                var phi = sliceCoeff * i;

                // X uses sin and Y uses cos, so slice 0 sits at (topShift.X, topDepthRadius +
                // topShift.Y).
                var xTop = topWidthRadius * Math.Sin(phi) + topShift.X;
                var yTop = topDepthRadius * Math.Cos(phi) + topShift.Y;

                var xBottom = bottomWidthRadius * Math.Sin(phi);
                var yBottom = bottomDepthRadius * Math.Cos(phi);

                points[i + 1] = new Point3D(xBottom, yBottom, 0);
                points[slices + i + 1] = new Point3D(xTop, yTop, height);
            }
            points[points.Length - 1] = top;

            for (var i = 1; i < slices; i++)
            {
                triangles.Add(new IndexTriangle(0, i, i + 1));
            }

            // Closes the bottom fan between the last ring point and the first.
            triangles.Add(new IndexTriangle(0, 1, slices));

            var v = 0;
            // Each side quad between bottom ring point i and top ring point slices + i is split
            // into two triangles.
            for (var i = 1; i < slices; i++)
            {
                v = slices + i;
                triangles.Add(new IndexTriangle(i, i + 1, v));
                triangles.Add(new IndexTriangle(v, v + 1, i + 1));

            }

            v = 2 * slices;
            // Closes the side seam between the last and first slice.
            triangles.Add(new IndexTriangle(slices, 1, v));
            triangles.Add(new IndexTriangle(v, slices + 1, 1));

            var surface = points.Length - 1;
            // Top fan around the top centre point, closed after the loop.
            for (var i = slices + 1; i < 2 * slices; i++)
            {
                triangles.Add(new IndexTriangle(surface, i, i + 1));

            }
            triangles.Add(new IndexTriangle(surface, slices + 1, 2 * slices));

            return Solid.FromTriangles(points, triangles);
        }
        #endregion

        #region Boolean ops

        /// <summary>
        /// Solid.Difference returns an array; only its first solid is kept. When it returns null,
        /// the source comes back unchanged, so a failed cut silently leaves the shape uncut.
        /// </summary>
        public static Solid CutAway(Solid source, Solid cut)
        {
            var holed = Solid.Difference(source, cut, 0d);
            if (holed != null)
                return holed[0];
            return source;
        }

        /// <summary>
        /// Same fallback as CutAway: when the union returns null, the source is returned without
        /// the added solid.
        /// </summary>
        public static Solid Combine(Solid source, Solid combine)
        {
            var united = Solid.Union(source, combine, 0d);
            if (united != null)
                return united[0];
            return source;
        }

        /// <summary>
        /// Unlike CutAway and Combine, returns null when the intersection yields nothing.
        /// </summary>
        public static Solid Intersect(Solid first, Solid second)
        {
            var united = Solid.Intersection(first, second, 0d);
            if (united != null)
                return united[0];
            return null;
        }
        #endregion

        #region Box2Taper
        /// <summary>
        /// Turns a box centred on the origin into a frustum. Every mesh vertex above Z 0 is snapped
        /// to ±topWidthRadius and ±topDepthRadius by the sign of its coordinates, then moved by
        /// topShift. Example: top vertices of a 2.1-wide box at x = ±1.05, with radius 0.8 and
        /// shift X 0.3, move to 1.1 and -0.5. Bottom vertices at Z 0 or below keep their positions.
        /// </summary>
        private static Solid Box2RectangleCone(Solid solid, double topWidthRadius, double topDepthRadius, Vector3D topShift)
        {
            var mesh = solid.ConvertToMesh(true);
            var nodes = mesh.Vertices;
            for (var i = 0; i < nodes.Length; i++)
            {
                if (nodes[i].Z > 0)
                {
                    nodes[i].X = (Math.Sign(nodes[i].X) * topWidthRadius) + topShift.X;
                    nodes[i].Y = (Math.Sign(nodes[i].Y) * topDepthRadius) + topShift.Y;
                }
            }
            mesh.Vertices = nodes;
            return mesh.ConvertToSolid();
        }
        #endregion

        #endregion

        /// <summary>
        /// Width below minWidth is raised to it; a depth of exactly 0 copies the clamped width, and
        /// then depth is clamped too. Examples: (0, 0) gives (0.2, 0.2), (1, 0) gives (1, 1), and
        /// (1, 0.1) gives (1, 0.2).
        /// </summary>
        private static void FixMinSize(ref double width, ref double depth)
        {
            if (width < minWidth)
                width = minWidth;

            if (depth == 0)
                depth = width;

            if (depth < minWidth)
                depth = minWidth;
        }
    }
}
