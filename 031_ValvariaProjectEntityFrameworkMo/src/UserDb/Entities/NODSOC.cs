/*
 * Holds one NODSOC row, a child of NODE reached through SOC_Node_FKNavigation, with nullable
 * decimal measurements for diameters, lengths, surfaces and volumes plus a picture and a memo.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODSOC
    {
        public Guid SOC_PK { get; set; }
        /// <summary>
        /// Required parent key as a non-nullable Guid; it holds Guid.Empty until assigned.
        /// </summary>
        public Guid SOC_Node_FK { get; set; }
        public string SOC_Type { get; set; }
        public decimal? SOC_Position { get; set; }
        public string SOC_Material { get; set; }
        public string SOC_Shape { get; set; }
        /// <summary>
        /// SOC_PackerLength is a string while the other lengths are decimal?, so it cannot be
        /// summed or compared numerically without parsing.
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
        public byte[] SOC_Picture { get; set; }
        public string SOC_Memo { get; set; }
        public Guid? SOC_Point_REF { get; set; }
        public int? SOC_SortOrder { get; set; }
        public decimal? SOC_SysData { get; set; }
        public DateTime? SOC_Deleted { get; set; }
        public DateTime? SOC_TimeStamp { get; set; }

        /// <summary>
        /// Parent NODE matching SOC_Node_FK; null in memory unless loaded, included or lazy-loaded.
        /// </summary>
        public virtual NODE SOC_Node_FKNavigation { get; set; }
    }
}
