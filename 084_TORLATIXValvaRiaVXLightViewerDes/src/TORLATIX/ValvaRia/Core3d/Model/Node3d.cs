using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Core3d.Model
{
    using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
    using TORLATIX.ValvaRia.Core3d.Infrastructure;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;

    /// <summary>
    /// Overall node size and position; the part list holds the stacked pieces that are drawn one by
    /// one.
    /// </summary>
    public class Node3d
    {
        # region Data

        public double Height { get; set; }

        public double SizeWidth { get; set; }

        public double SizeDepth { get; set; }

        public double PositionX { get; set; }

        public double PositionY { get; set; }

        public double PositionZ { get; set; }

        /// <summary>
        /// Only settable inside this assembly.
        /// </summary>
        public double DrawHeight { get; internal set; }

        /// <summary>
        /// Gets or sets the parts.
        /// </summary>
        public List<NodePart3d> Parts { get; set; } = new();
        #endregion

    }

    public class NodePart3d
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }


        /// <summary>
        /// Gets or sets the y size.
        /// </summary>
        public double SizeDepth { get; set; }

        /// <summary>
        /// Gets or sets the x size.
        /// </summary>
        public double SizeWidth { get; set; }

        /// <summary>
        /// Gets or sets the top size depth.(used for taper part)
        /// </summary>
        public double TopSizeDepth { get; set; }

        /// <summary>
        /// Gets or sets the top size width.(used for taper part)
        /// </summary>
        public double TopSizeWidth { get; set; }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        public ShapeType Shape { get; set; }

        /// <summary>
        /// Gets or sets the hole width / x size if the part is a slab.
        /// </summary>
        public double HoleSizeWidth { get; set; }

        /// <summary>
        /// Gets or sets depth / y size if the part is a slab.
        /// </summary>
        public double HoleSizeDepth { get; set; }

        /// <summary>
        /// Gets or sets hole shape if the part is a slab.
        /// </summary>
        public ShapeType HoleShape { get; set; }

        /// <summary>
        /// Gets or sets position for hole centering in slab.
        /// 1-12 
        /// </summary>
        public int ClockPosition { get; set; }

        /// <summary>
        /// Gets a value indicating whether the part is a chamber.
        /// </summary>
        public bool IsChamber => this.PartType == "CHA";

        /// <summary>
        /// Gets a value indicating whether the part is a bench.
        /// </summary>
        public bool IsBench => this.PartType == "BEN";

        /// <summary>
        /// Gets a value indicating whether the part is a channel.
        /// </summary>
        public bool IsChannel => this.PartType == "CHN";

        /// <summary>
        /// Gets a value indicating whether the part is a landing slab.
        /// </summary>
        public bool IsLandingSlab => this.PartType == "LAN";

        /// <summary>
        /// Gets a value indicating whether the part is a reducing slab.
        /// </summary>
        public bool IsReducingSlab => this.PartType == "RES";

        /// <summary>
        /// Gets a value indicating whether the part is a taper.
        /// </summary>
        public bool IsTaper => this.PartType == "TAP";

        /// <summary>
        /// Gets or sets a value indicating whether the taper part is on center
        /// </summary>
        public bool IsTopOnCenter { get; set; }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        public double SortOrder { get; set; }

        /// <summary>
        /// Gets or sets the part type.
        /// COV, CHA, TOP, RES, BEN, SHA, TAP, LAN, CHN
        /// </summary>
        public string PartType { get; set; }


        /// <summary>
        /// Gets or sets the mesh.
        /// </summary>
        public devDept.Eyeshot.Entities.Mesh Mesh { get; set; }

        /// <summary>
        /// Gets or sets the solid.
        /// </summary>
        public devDept.Eyeshot.Entities.Solid Solid
        {
            // Each read converts the mesh again and gives a new solid, and it throws if Mesh is
            // still null.
            get => this.Mesh.ConvertToSolid();
            // Setting a solid replaces the mesh with a converted copy; the solid itself is not
            // kept.
            set => this.Mesh = value.ConvertToMesh(buildNormals: true);
        }

        public TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType TopShape { get; set; }

        /// <summary>
        /// Gets or sets the translation.
        /// </summary>
        public Vector3D Translation { get; set; }

        /// <summary>
        /// Gets an X,Y vector of the translation of the mesh.
        /// </summary>
        public Vector3D TranslationXY
        {
            // A part with no translation yet reads as sitting at the XY origin instead of
            // throwing.
            get => this.Translation != null
                ? new Vector3D(this.Translation.X, this.Translation.Y)
                : new Vector3D(0, 0);
        }

        /// <summary>
        /// A part spans from height-low to height-top.
        /// Check if a height fits in this part.
        /// </summary>
        public bool HeightFits(double height) =>
            this.Translation != null && height >= this.Translation.Z &&
            height <= this.Translation.Z + this.Height;

        /// <summary>
        /// Gets the upper limit of the part.
        /// </summary>
        public double DepthTop => this.Translation.Z;

        /// <summary>
        /// Depth grows with Z here, so the bottom is the start Z plus the part height; DepthTop and
        /// DepthBottom both throw while Translation is null.
        /// </summary>
        public double DepthBottom => this.Translation.Z + this.Height;

        public override string ToString() =>
            $"{PartType} H{Height} {Shape} W{SizeWidth} D{SizeDepth}";

    }
}
