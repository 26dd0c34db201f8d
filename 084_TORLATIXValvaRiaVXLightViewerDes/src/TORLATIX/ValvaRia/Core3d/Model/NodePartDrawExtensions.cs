/*
 * Builds the Eyeshot mesh and the inner and outer solids for one NodePart3d, choosing a
 * NodePartMesh factory from the part's PartType code and Shape. PrepareMesh builds the mesh in
 * local coordinates, moves it by the given translation, and stores both the translation and the
 * mesh on the part. GetInnerSolid and GetOuterSolid translate their solids by that stored
 * Translation, so PrepareMesh should run on a part before them. Slab and taper parts derive an XY
 * offset from ClockPosition, at 30 degrees per clock hour, and return it to the caller through an
 * out parameter.
 */
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.ComponentModel.Design;
using System.Security.Cryptography;

namespace TORLATIX.ValvaRia.Core3d.Model
{
    public static class NodePartDrawExtensions
    {
        #region Mesh
        /// <summary>
        /// Prepare mesh.
        /// </summary>
        /// <returns>Mesh.</returns>
        public static Mesh PrepareMesh(this NodePart3d nodePart, Vector3D translation, out Vector3D partShift)
        {
            Mesh mesh = null;
            // The shift stays the zero vector unless the TAP, RES or LAN branch overwrites it.
            partShift = new Vector3D();

            // Only the codes listed below assign a mesh.
            switch (nodePart.PartType)
            {
                case ("BEN"):
                    // Only Ellipse selects the elliptical bench; every other shape, Circle
                    // included, gets the rectangular bench.
                    if (nodePart.Shape == ShapeType.Ellipse)
                    {
                        mesh = NodePartMesh.CreateElipseBenchPartMesh(nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Height);
                    }
                    else
                    {
                        mesh = NodePartMesh.CreateRectangleBenchPartMesh(nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Height);
                    }
                    break;
                case ("CHA"):
                case ("SHA"):
                case ("TOP"):
                        // CHA, SHA and TOP share the same factories, and only CHA passes true for
                        // the chamber flag.
                        bool isChamber = nodePart.PartType == "CHA";
                        if (nodePart.Shape == ShapeType.Ellipse)
                        {
                            mesh = NodePartMesh.CreateEllipsePartMesh(nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Height, isChamber);
                        }
                        else
                        {
                            mesh = NodePartMesh.CreateRectanglePartMesh(nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Height, isChamber);
                        }
                    break;
                case ("TAP"):
                    // For a taper, partShift is the offset of the top opening that CreateTaperPart
                    // computes.
                    mesh = CreateTaperPart(nodePart, out partShift);
                    break;
                case ("COV"):
                case ("CHN"):
                case ("_BOT"):
                    mesh = CreatePlatePart(nodePart.Height, nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Shape);
                    break;
                case ("RES"):
                case ("LAN"):
                    // partShift stays zero for landing slabs, because CreateHoleInSlabPart only
                    // copies the hole shift out for reducing slabs.
                    mesh = CreateSlabPart(nodePart, out partShift);
                    break;
            }

            // Factories build around the local origin, so the translation is applied afterwards.
            // Storing it on the part lets GetInnerSolid and GetOuterSolid place their solids at
            // the same spot.
            mesh.Translate(translation);
            nodePart.Translation = translation;
            nodePart.Mesh = mesh;

            return mesh;
        }
        #endregion

        /// <summary>
        /// Get inner solid.
        /// </summary>
        /// <returns>Solid.</returns>
        public static Solid GetInnerSolid(this NodePart3d nodePart)
        {
            Solid solid = null;

            // Only CHA, SHA, TOP and TAP build an inner solid. Every other code falls through to
            // the empty Solid below.
            switch (nodePart.PartType)
            {
                case ("CHA"):
                case ("SHA"):
                case ("TOP"):

                    if (nodePart.Shape == ShapeType.Ellipse)
                    {
                        solid = NodePartMesh.CreateEllipseInnerPartSolid(
                            nodePart.SizeWidth,
                            nodePart.SizeDepth,
                            nodePart.Height,
                            false);
                        // This break skips the rectangular call that follows, so an ellipse part
                        // keeps its elliptical solid.
                        break;
                    }
                    solid = NodePartMesh.CreateRectangleInnerPartSolid(
                        nodePart.SizeWidth,
                        nodePart.SizeDepth,
                        nodePart.Height,
                        false);

                    break;
                case ("TAP"):
                    solid = CreateTaperInnerSolid(nodePart);
                    break;

            }
            // The empty Solid is returned without any translation.
            if (solid is null)
            {
                return new Solid();
            }

            solid.Translate(nodePart.Translation);
            return solid;
        }

        /// <summary>
        /// Get outer solid.
        /// </summary>
        /// <returns>Solid.</returns>
        public static Solid GetOuterSolid(this NodePart3d nodePart)
        {
            Solid solid = null;

            // Only CHA, SHA and TOP have an outer solid here. TAP and every other code get an
            // empty Solid.
            switch (nodePart.PartType)
            {
                case ("CHA"):
                case ("SHA"):
                case ("TOP"):
                        if (nodePart.Shape == ShapeType.Ellipse)
                        {
                            solid = NodePartMesh.CreateEllipseOuterPartSolid(
                                nodePart.SizeWidth,
                                nodePart.SizeDepth,
                                nodePart.Height,
                                false);
                        }
                        else
                        {
                            solid = NodePartMesh.CreateRectangleOuterPartSolid(
                                nodePart.SizeWidth,
                                nodePart.SizeDepth,
                                nodePart.Height,
                                false);
                        }
                    break;
            }
            if (solid is null)
            {
                return new Solid();
            }
            solid.Translate(nodePart.Translation);
            return solid;
        }

        # region Calculate Mesh Params

        private static Mesh CreateSlabPart(NodePart3d nodePart, out Vector3D holeShift)
        {
            // Create plate part.
            var slabMesh = CreatePlatePart(nodePart.Height, nodePart.SizeWidth, nodePart.SizeDepth, nodePart.Shape);

            // Create hole.
            slabMesh = CreateHoleInSlabPart(nodePart, slabMesh, out holeShift);

            return slabMesh;
        }

        /// <summary>
        /// The hole offset is computed only for ClockPosition 1 to 12. A landing slab moves its
        /// hole but reports no part shift and gets a rotation a. A reducing slab reports the hole
        /// offset as partShift and keeps a at 0. Example for a landing slab: ClockPosition 3 gives
        /// a = 90 - 90 = 0, and ClockPosition 12 gives a = 90 - 360 = -270.
        /// </summary>
        private static Mesh CreateHoleInSlabPart(NodePart3d nodePart, Mesh slabMesh, out Vector3D partShift)
        {
            partShift = new Vector3D();
            Vector3D holeShift = new();
            double a = 0;

            // Calculate Holeshift if clockwise valid.
            if (IsValidClockPosition(nodePart))
            {
                holeShift = GetHoleShift(nodePart);

                var isSlabL = nodePart.IsLandingSlab;

                if (isSlabL)
                {
                    a = 90 - nodePart.ClockPosition * 30;
                }
                else
                {
                    partShift = holeShift;
                }
            }

            // Circle, Ellipse and the enum's default value all give a round hole. Any other shape
            // gives a square hole.
            if (nodePart.HoleShape == ShapeType.Circle ||
                nodePart.HoleShape == ShapeType.Ellipse ||
                nodePart.HoleShape == default)
            {
                slabMesh = NodePartMesh.PunchHoleRound(slabMesh,
                nodePart.HoleSizeWidth,
                nodePart.HoleSizeDepth,
                nodePart.Height,
                holeShift);
            }
            else
            {
                // Only the square punch receives the rotation a.
                slabMesh = NodePartMesh.PunchHoleSquare(slabMesh,
                    nodePart.HoleSizeWidth,
                    nodePart.HoleSizeDepth,
                    nodePart.Height,
                    holeShift,
                    a);
            }

            return slabMesh;
        }

        /// <summary>
        /// Moves the opening from the slab centre toward the rim at angle phi = ClockPosition * 30,
        /// measured from +Y toward +X. The offset is at most half the size difference on each axis.
        /// Example: SizeWidth 2, HoleSizeWidth 1 and ClockPosition 3 give phi 90 and X = sin(90) *
        /// 0.5 = 0.5 with Y about 0. ClockPosition 6 with depths 2 and 1 gives Y = cos(180) * 0.5 =
        /// -0.5.
        /// </summary>
        private static Vector3D GetHoleShift(NodePart3d slabNodePart)
        {
            var holeShift = new Vector3D();

            var shiftY = (slabNodePart.SizeDepth - slabNodePart.HoleSizeDepth) * 0.5;
            var shiftX = (slabNodePart.SizeWidth - slabNodePart.HoleSizeWidth) * 0.5;
            var phi = slabNodePart.ClockPosition * 30.0;

            holeShift.X = (Math.Sin(Utility.DegToRad(phi)) * shiftX);
            holeShift.Y = (Math.Cos(Utility.DegToRad(phi)) * shiftY);

            return holeShift;
        }

        /// <summary>
        /// Clock hours 1 to 12 are valid. A value of 0 or below, or above 12, means no clock-based
        /// shift.
        /// </summary>
        private static bool IsValidClockPosition(NodePart3d nodePart) => nodePart.ClockPosition > 0 && nodePart.ClockPosition <= 12;

        private static Mesh CreatePlatePart(double height, double width, double depth, ShapeType shape)
        {
            Mesh mesh;
            // Circle and Ellipse get an elliptical plate. Square, Rectangle and every other shape
            // get a rectangular plate.
            if (shape == ShapeType.Ellipse || shape == ShapeType.Circle)
            {
                mesh = NodePartMesh.CreateEllipsePlatePartMesh(width, depth, height);
            }
            else
            {
                mesh = NodePartMesh.CreateRectanglePlatePartMesh(width, depth, height);
            }

            return mesh;
        }

        private static Mesh CreateTaperPart(NodePart3d nodePart, out Vector3D topShift)
        {
            topShift = new Vector3D();
            // The shift is computed when the clock position is valid or the top is not on centre.
            // Example: ClockPosition 0 with IsTopOnCenter false gives phi 0, so X = 0 and Y is the
            // full half depth difference, toward the 12 o'clock side. GetHoleShift reads the
            // HoleSize values, not TopSizeWidth or TopSizeDepth.
            if (IsValidClockPosition(nodePart) || !nodePart.IsTopOnCenter)
            {
                topShift = GetHoleShift(nodePart);
            }

            if (nodePart.Shape == ShapeType.Ellipse)
            {
                return NodePartMesh.CreateConeElipsePartMesh(
                    nodePart.SizeWidth,
                    nodePart.SizeDepth,
                    nodePart.TopSizeWidth,
                    nodePart.TopSizeDepth,
                    nodePart.Height,
                    topShift,
                    false);
            }

            return NodePartMesh.CreateConeRectanglePartMesh(
                nodePart.SizeWidth,
                nodePart.SizeDepth,
                nodePart.TopSizeWidth,
                nodePart.TopSizeDepth,
                nodePart.Height,
                topShift,
                false);
        }

        public static Solid CreateTaperInnerSolid(NodePart3d nodePart)
        {
            var topShift = new Vector3D();
            // The same condition as in CreateTaperPart keeps the inner solid's top offset equal to
            // the taper mesh's.
            if (IsValidClockPosition(nodePart) || !nodePart.IsTopOnCenter)
            {
                topShift = GetHoleShift(nodePart);
            }

            if (nodePart.Shape == ShapeType.Ellipse)
            {
                return NodePartMesh.CreateConeElipseInnerPartSolid(nodePart.SizeWidth,
                    nodePart.SizeDepth,
                    nodePart.TopSizeWidth,
                    nodePart.TopSizeDepth,
                    nodePart.Height,
                    topShift);
            }
            return NodePartMesh.CreateConeRectangleInnerPartSolid(
                nodePart.SizeWidth,
                nodePart.SizeDepth,
                nodePart.TopSizeWidth,
                nodePart.TopSizeDepth,
                nodePart.Height,
                topShift);
        }
        #endregion
    }
}
