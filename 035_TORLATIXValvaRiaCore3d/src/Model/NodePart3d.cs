/*
 * Describes one stacked part of a node: its outer, top and hole sizes and shapes, its clock
 * position, and a type code that drives the Is flags. It also holds the placement Translation and
 * Mesh that PrepareMesh assigns. Depth readings come from Translation.Z, so the part must be
 * placed before they are used.
 */
using System;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using devDept.Eyeshot.Entities;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Solid = devDept.Eyeshot.Entities.Solid;
using devDept.Geometry;

namespace TORLATIX.ValvaRia.Core3d.Model
{
    public class NodePart3d
    {
        public Guid Id { get; set; }
        public double Height { get; set; }
        public double SizeDepth { get; set; }
        public double SizeWidth { get; set; }
        public double TopSizeDepth { get; set; }
        public double TopSizeWidth { get; set; }
        public ShapeType Shape { get; set; }
        public double HoleSizeWidth { get; set; }
        public double HoleSizeDepth { get; set; }
        public ShapeType HoleShape { get; set; }
        public int ClockPosition { get; set; }
        /// <summary>
        /// Each flag is an exact, case-sensitive match of PartType against a three-letter code, so
        /// a null PartType makes all of them false.
        /// </summary>
        public bool IsChamber => PartType == "CHA";
        public bool IsBench => PartType == "BEN";
        public bool IsChannel => PartType == "CHN";
        public bool IsLandingSlab => PartType == "LAN";
        public bool IsReducingSlab => PartType == "RES";
        public bool IsTaper => PartType == "TAP";
        public bool IsTopOnCenter { get; set; }
        public double SortOrder { get; set; }
        public string PartType { get; set; }
        public Mesh Mesh { get; set; }
        /// <summary>
        /// Each read builds a fresh Solid from Mesh, and setting keeps only the converted mesh, so
        /// changes made to a returned solid are not stored back.
        /// </summary>
        public Solid Solid
        {
            get => Mesh.ConvertToSolid();
            set => Mesh = value.ConvertToMesh(true);
        }

        public ShapeType TopShape { get; set; }

        public Vector3D Translation { get; set; }

        /// <summary>
        /// Drops Z from Translation, and an unset Translation reads as the origin.
        /// </summary>
        public Vector3D TranslationXY
        {
            get
            {
                if (Translation == null)
                    return new Vector3D(0, 0);
                return new Vector3D(Translation.X, Translation.Y);
            }
        }

        /// <summary>
        /// Inclusive range from Translation.Z to Translation.Z + Height. For example, Z 2 and
        /// Height 1.5 accept 2 through 3.5. An unplaced part never fits.
        /// </summary>
        public bool HeightFits(double height)
        {
            if (Translation == null)
                return false;
            return height >= Translation.Z && height <= Translation.Z + Height;
        }

        /// <summary>
        /// Unlike HeightFits, this needs Translation to be set. The top is the smaller Z, and the
        /// bottom adds Height to it.
        /// </summary>
        public double DepthTop => Translation.Z;

        public double DepthBottom => Translation.Z + Height;
        public override string ToString() => $"{PartType} H{Height} {Shape} W{SizeWidth} D{SizeDepth}";
    }
}
