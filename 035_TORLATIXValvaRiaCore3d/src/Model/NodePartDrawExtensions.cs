/*
 * Turns a NodePart3d into Eyeshot geometry according to its PartType code. PrepareMesh builds the
 * part around the origin, rotates it about Z by the node's long-side angle, and moves it by the
 * given translation. It then stores both the translation and the mesh on the part. GetInnerSolid
 * and GetOuterSolid later rebuild solids and move them by that stored translation, so PrepareMesh
 * must run first. Slabs and tapers can carry an off-center hole or top placed by clock position,
 * which is counter-rotated so it lands at the intended direction after the part is rotated.
 */
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace TORLATIX.ValvaRia.Core3d.Model
{
    public static class NodePartDrawExtensions
    {
        public static Mesh PrepareMesh(this NodePart3d nodePart, Vector3D translation, out Vector3D partShift,
            double longSideNodeRotationDeg)
        {
            partShift = new Vector3D();
            Mesh mesh = null;

            // Unlisted codes, such as BEN and CHN, leave mesh null. The part still receives the
            // translation and a null Mesh.
            switch (nodePart.PartType)
            {
                case "CHA":
                case "SHA":
                case "TOP":
                    // Only CHA sets the chamber flag, while SHA and TOP share the same builders.
                    // Only Ellipse picks the elliptical builder; any other shape gets the
                    // rectangular one.
                    var isChamber = nodePart.PartType == "CHA";
                    if (nodePart.Shape == ShapeType.Ellipse)
                        mesh = NodePartMesh.CreateEllipsePartMesh(nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Height,
                            isChamber);
                    else
                        mesh = NodePartMesh.CreateRectanglePartMesh(nodePart.SizeWidth, nodePart.SizeDepth,
                            nodePart.Height, isChamber);
                    break;

                case "TAP":
                    mesh = CreateTaperPart(nodePart, out partShift, longSideNodeRotationDeg);
                    break;

                // Plain plates without a hole. CreatePlatePart decides between round and
                // rectangular.
                case "COV":
                case "_BOT":
                    mesh = CreatePlatePart(nodePart.Height, nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Shape);
                    break;

                case "LAN":
                case "RES":
                    mesh = CreateSlabPart(nodePart, out partShift, longSideNodeRotationDeg);
                    break;
            }

            // Rotation comes before translation so the part turns about its own vertical axis
            // through the origin, not about the world origin.
            if (mesh != null)
            {
                mesh.Rotate(Utility.DegToRad(longSideNodeRotationDeg), new Vector3D(0, 0, 1));
                mesh.Translate(translation);
            }

            // Stored even when no mesh was built, because the solid getters move their results by
            // this value.
            nodePart.Translation = translation;
            nodePart.Mesh = mesh;

            return mesh;
        }

        public static Solid GetInnerSolid(this NodePart3d nodePart)
        {
            Solid solid = null;

            switch (nodePart.PartType)
            {
                case "CHA":
                case "SHA":
                case "TOP":
                    if (nodePart.Shape == ShapeType.Ellipse)
                        solid = NodePartMesh.CreateEllipseInnerPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                            nodePart.Height, false);
                    else
                        solid = NodePartMesh.CreateRectangleInnerPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                            nodePart.Height, false);
                    break;

                case "TAP":
                    solid = CreateTaperInnerSolid(nodePart);
                    break;
            }

            // Types without an inner solid yield an empty Solid rather than null.
            if (solid == null) return new Solid();

            solid.Translate(nodePart.Translation);

            return solid;
        }

        public static Solid GetOuterSolid(this NodePart3d nodePart)
        {
            Solid solid = null;

            // Only CHA, SHA and TOP have an outer solid here; tapers and slabs get an empty Solid.
            switch (nodePart.PartType)
            {
                case "CHA":
                case "SHA":
                case "TOP":
                    if (nodePart.Shape == ShapeType.Ellipse)
                        solid = NodePartMesh.CreateEllipseOuterPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                            nodePart.Height, false);
                    else
                        solid = NodePartMesh.CreateRectangleOuterPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                            nodePart.Height, false);
                    break;
            }

            if (solid == null) return new Solid();

            solid.Translate(nodePart.Translation);

            return solid;
        }


        private static Mesh CreateSlabPart(NodePart3d nodePart, out Vector3D holeShift, double longSideRotationDegrees)
        {
            var slab = CreatePlatePart(nodePart.Height, nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Shape);

            slab = CreateHoleInSlabPart(nodePart, slab, out holeShift, longSideRotationDegrees);

            return slab;
        }

        private static Mesh CreateHoleInSlabPart(NodePart3d nodePart, Mesh slabMesh, out Vector3D partShift,
            double longSideRotationDegrees)
        {
            // partShift is returned unrotated to the caller, while holeShift is the rotated copy
            // used for punching. Both stay zero when the clock position is outside 1 to 12, which
            // centers the hole.
            partShift = new Vector3D();
            var holeShift = new Vector3D();
            double rotationShift = 0;

            //If the part is LAN or RES slab with hole in it
            if (IsValidClockPosition(nodePart))
            {
                // Example: clock 3 gives a rotationShift of 0 and clock 12 gives -270. The LAN
                // hole stays centered and only its rotation changes.
                if (nodePart.IsLandingSlab)
                {
                    // The two types of slabs RES and LAN are rotated differently
                    // so they will need to be rotated differently in order to have the holes at the proper place
                    rotationShift = 90 - nodePart.ClockPosition * 30;
                }
                else
                {
                    // For reducing slab, we want the hole straightforwardly
                    // so the rotation should be included in holeShift
                    partShift = GetHoleShift(nodePart);
                    holeShift = new Vector3D(partShift.X, partShift.Y, partShift.Z);
                    // Rotating by -360 minus the angle equals rotating by minus the long-side
                    // angle. PrepareMesh later turns the whole mesh by plus that angle, so the
                    // hole ends at the unrotated partShift offset. Both lines read only partShift,
                    // so assigning Y before X is harmless.
                    holeShift.Y = System.Math.Sin(Utility.DegToRad(-360 - longSideRotationDegrees)) * partShift.X +
                                  System.Math.Cos(Utility.DegToRad(-360 - longSideRotationDegrees)) * partShift.Y;
                    holeShift.X = System.Math.Cos(Utility.DegToRad(-360 - longSideRotationDegrees)) * partShift.X -
                                  System.Math.Sin(Utility.DegToRad(-360 - longSideRotationDegrees)) * partShift.Y;
                }
            }

            switch (nodePart.HoleShape)
            {
                case ShapeType.Circle:
                case ShapeType.Ellipse:
                // NotDefined is punched as a round hole.
                case ShapeType.NotDefined:
                    slabMesh = NodePartMesh.PunchHoleRound(slabMesh, nodePart.HoleSizeWidth, nodePart.HoleSizeDepth,
                        nodePart.Height,
                        holeShift);
                    break;

                // Every other hole shape, Square and Rectangle included, is punched square and
                // turned by rotationShift. Round holes take no rotation.
                default:
                    slabMesh = NodePartMesh.PunchHoleSquare(slabMesh, nodePart.HoleSizeWidth, nodePart.HoleSizeDepth,
                        nodePart.Height, holeShift, rotationShift);
                    break;
            }

            return slabMesh;
        }

        /// <summary>
        /// Pushes the hole toward the slab edge in the clock direction. X is half the free width
        /// times sin(clock·30°), and Y is half the free depth times cos(clock·30°). Example: width
        /// 1.2, hole width 0.6 and clock 3 give X 0.3 and Y about 0. Depth 1.0, hole depth 0.6 and
        /// clock 6 give Y -0.2. Clock 0 gives X 0 and the full depth shift on Y.
        /// </summary>
        private static Vector3D GetHoleShift(NodePart3d slabNodePart)
        {
            var holeShift = new Vector3D();

            var depthShift = (slabNodePart.SizeDepth - slabNodePart.HoleSizeDepth) / 2;
            var widthShift = (slabNodePart.SizeWidth - slabNodePart.HoleSizeWidth) / 2;
            var rotation = slabNodePart.ClockPosition * 30;

            holeShift.X = System.Math.Sin(Utility.DegToRad(rotation)) * widthShift;
            holeShift.Y = System.Math.Cos(Utility.DegToRad(rotation)) * depthShift;

            return holeShift;
        }

        /// <summary>
        /// Positions 1 to 12 inclusive count as set; 0 or negatives mean no direction.
        /// </summary>
        private static bool IsValidClockPosition(NodePart3d nodePart)
        {
            return nodePart.ClockPosition > 0 && nodePart.ClockPosition <= 12;
        }

        /// <summary>
        /// Circle and Ellipse give a round plate and any other shape a rectangular one. The
        /// parameter order here is height, width, depth, while the builders take width, depth,
        /// height.
        /// </summary>
        private static Mesh CreatePlatePart(double height, double width, double depth, ShapeType shape)
        {
            Mesh mesh;
            if (shape == ShapeType.Ellipse || shape == ShapeType.Circle)
                mesh = NodePartMesh.CreateEllipsePlatePartMesh(width, depth, height);
            else
                mesh = NodePartMesh.CreateRectanglePlatePartMesh(width, depth, height);

            return mesh;
        }

        /// <summary>
        /// The top is shifted when a clock position is set or IsTopOnCenter is false, using the
        /// HoleSize fields through GetHoleShift. With clock 0 and an off-center top, the shift runs
        /// along Y only. topShift is returned unrotated, and the mesh receives the copy
        /// counter-rotated by the long-side angle.
        /// </summary>
        private static Mesh CreateTaperPart(NodePart3d nodePart, out Vector3D topShift, double longSideRotationDegrees)
        {
            var holeShift = new Vector3D();
            topShift = new Vector3D();

            //If branch to top of taper is off center (c-size)
            if (IsValidClockPosition(nodePart) || !nodePart.IsTopOnCenter)
            {
                holeShift = GetHoleShift(nodePart);
                // After rotation around Z axis is applied            
                topShift = new Vector3D(holeShift.X, holeShift.Y, holeShift.Z);

                holeShift.X = System.Math.Cos(Utility.DegToRad(-360 - longSideRotationDegrees)) * topShift.X
                            - System.Math.Sin(Utility.DegToRad(-360 - longSideRotationDegrees)) * topShift.Y;
                holeShift.Y = System.Math.Sin(Utility.DegToRad(-360 - longSideRotationDegrees)) * topShift.X
                            + System.Math.Cos(Utility.DegToRad(-360 - longSideRotationDegrees)) * topShift.Y;
            }

            if (nodePart.Shape == ShapeType.Ellipse)
                return NodePartMesh.CreateConeElipsePartMesh(nodePart.SizeWidth, nodePart.SizeDepth,
                    nodePart.TopSizeWidth, nodePart.TopSizeDepth, nodePart.Height, holeShift, false);
            return NodePartMesh.CreateConeRectanglePartMesh(nodePart.SizeWidth, nodePart.SizeDepth,
                nodePart.TopSizeWidth, nodePart.TopSizeDepth, nodePart.Height, holeShift, false);
        }

        /// <summary>
        /// Uses the same off-center rule as CreateTaperPart, but passes the shift without
        /// counter-rotation. The solid is built around the origin, and GetInnerSolid then moves it
        /// by Translation.
        /// </summary>
        public static Solid CreateTaperInnerSolid(NodePart3d nodePart)
        {
            var holeShift = new Vector3D();
            if (IsValidClockPosition(nodePart) || !nodePart.IsTopOnCenter)
            {
                holeShift = GetHoleShift(nodePart);
            }

            if (nodePart.Shape == ShapeType.Ellipse)
                return NodePartMesh.CreateConeElipseInnerPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                    nodePart.TopSizeWidth, nodePart.TopSizeDepth, nodePart.Height, holeShift);
            return NodePartMesh.CreateConeRectangleInnerPartSolid(nodePart.SizeWidth, nodePart.SizeDepth,
                nodePart.TopSizeWidth, nodePart.TopSizeDepth, nodePart.Height, holeShift);
        }
    }
}
