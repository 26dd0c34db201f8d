/*
 * Maps one row of dimensions, surfaces, volumes and inlet data that belongs to exactly one SECTION
 * through the required SOC_Section_FK Guid and its navigation property. The measurements are
 * nullable decimals, so a missing value is null rather than zero.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECSOC
    {
        public Guid SOC_PK { get; set; }
        public Guid SOC_Section_FK { get; set; }
        public string SOC_Type { get; set; }
        public decimal? SOC_Position { get; set; }
        public string SOC_Material { get; set; }
        public string SOC_Shape { get; set; }
        /// <summary>
        /// SOC_PackerLength is text, unlike the decimal lengths and diameters around it, so it
        /// cannot be summed or compared as a number without parsing.
        /// </summary>
        public string SOC_PackerLength { get; set; }
        public decimal? SOC_InnerDiameter { get; set; }
        public decimal? SOC_OuterDiameter { get; set; }
        public decimal? SOC_TubeLength { get; set; }
        public decimal? SOC_TubeInnerDiameter { get; set; }
        public decimal? SOC_Surface { get; set; }
        public decimal? SOC_SurfaceTank { get; set; }
        public decimal? SOC_SurfaceExtra { get; set; }
        public decimal? SOC_SurfaceOther { get; set; }
        public decimal? SOC_SurfaceSensor { get; set; }
        public decimal? SOC_Volume { get; set; }
        public decimal? SOC_VolumeExtra { get; set; }
        public decimal? SOC_VolumnOther { get; set; }
        public int? SOC_InletBranches { get; set; }
        public string SOC_InletLists { get; set; }
        /// <summary>
        /// The picture is a raw byte array; null means no picture is stored.
        /// </summary>
        public byte[] SOC_Picture { get; set; }
        public string SOC_Memo { get; set; }
        public Guid? SOC_Point_REF { get; set; }
        public int? SOC_SortOrder { get; set; }
        public decimal? SOC_SysData { get; set; }
        public DateTime? SOC_Deleted { get; set; }
        public DateTime? SOC_TimeStamp { get; set; }

        /// <summary>
        /// Virtual navigation to the owning SECTION, paired by name with SOC_Section_FK; it stays
        /// null on a new instance until it is assigned.
        /// </summary>
        public virtual SECTION SOC_Section_FKNavigation { get; set; }
    }
}
