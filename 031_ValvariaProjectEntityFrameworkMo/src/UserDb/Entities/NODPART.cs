/*
 * Holds one NODPART row as a plain property bag: each column maps to an auto-property with no
 * logic, and NOP_Node_FKNavigation links the row to its parent NODE. Value-type columns are
 * nullable except the two Guid keys, so a missing database value shows up as null rather than as a
 * default such as 0. Identifiers ending in _REF are bare Guid? values with no navigation property
 * here, so reaching the row they point to needs its own query.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODPART
    {
        /// <summary>
        /// Non-nullable Guid key: a new instance holds Guid.Empty until assigned, so two unsaved
        /// instances left that way share the same key value.
        /// </summary>
        public Guid NOP_PK { get; set; }
        /// <summary>
        /// Parent key for NOP_Node_FKNavigation; as a non-nullable Guid it cannot express "no
        /// parent", so every NODPART carries some node value, Guid.Empty if never set.
        /// </summary>
        public Guid NOP_Node_FK { get; set; }
        public string NOP_Key { get; set; }
        public string NOP_Type { get; set; }
        public string NOP_System { get; set; }
        public string NOP_Class { get; set; }
        public string NOP_Description { get; set; }
        public string NOP_Number { get; set; }
        public decimal? NOP_DepthTo { get; set; }
        public string NOP_PartType { get; set; }
        public int? NOP_CoverType { get; set; }
        public string NOP_InsertType { get; set; }
        public string NOP_Shape { get; set; }
        public decimal? NOP_Size1 { get; set; }
        public decimal? NOP_Size2 { get; set; }
        public decimal? NOP_Height { get; set; }
        public string NOP_HoleSize { get; set; }
        public decimal? NOP_BearingDia { get; set; }
        public decimal? NOP_BearingWidth { get; set; }
        public decimal? NOP_HoleDia { get; set; }
        public int? NOP_Steps { get; set; }
        public string NOP_StepsMaterial { get; set; }
        public decimal? NOP_InvertLevel { get; set; }
        public string NOP_Material { get; set; }
        public string NOP_Material2 { get; set; }
        public string NOP_Lining { get; set; }
        public string NOP_Lining2 { get; set; }
        public string NOP_Protection { get; set; }
        public string NOP_Sealing { get; set; }
        public int? NOP_RingCount { get; set; }
        public string NOP_FrameFit { get; set; }
        public int? NOP_Gully { get; set; }
        public decimal? NOP_Entry { get; set; }
        public decimal? NOP_Exit { get; set; }
        public string NOP_ChannelInstalled { get; set; }
        public string NOP_BenchPresent { get; set; }
        public string NOP_Joint { get; set; }
        public string NOP_Profile { get; set; }
        public decimal? NOP_CenterCoverSize { get; set; }
        public decimal? NOP_HoleWidth { get; set; }
        public string NOP_SerialNo { get; set; }
        public string NOP_Certificate { get; set; }
        public Guid? NOP_Manufacturer_REF { get; set; }
        public string NOP_Brand { get; set; }
        public string NOP_Mounting { get; set; }
        public string NOP_Document { get; set; }
        /// <summary>
        /// Raw image bytes travel with the entity, so a query that loads whole NODPART rows also
        /// loads every picture unless it projects this column away.
        /// </summary>
        public byte[] NOP_PictureImage { get; set; }
        public decimal? NOP_Load { get; set; }
        public string NOP_Wall { get; set; }
        public string NOP_Fender { get; set; }
        public string NOP_Ventilation { get; set; }
        public int? NOP_Measuring { get; set; }
        public Guid? NOP_Point_REF { get; set; }
        public string NOP_Shape_WKT { get; set; }
        public string NOP_Geo_ProcessDescription { get; set; }
        public string NOP_Geo_ObjectType { get; set; }
        public string NOP_Geo_PositionAccuracy { get; set; }
        public string NOP_Geo_HeightAccuracy { get; set; }
        /// <summary>
        /// NOP_ConstructionDate and NOP_ConstructionDateText are separate columns; a row may hold
        /// text with a null date or the reverse, so neither can be assumed to mirror the other.
        /// </summary>
        public DateTime? NOP_ConstructionDate { get; set; }
        public string NOP_ConstructionDateText { get; set; }
        public DateTime? NOP_RenewDate { get; set; }
        public DateTime? NOP_StartupDate { get; set; }
        public string NOP_DataState { get; set; }
        public string NOP_Exposures { get; set; }
        public long? NOP_Condition { get; set; }
        public string NOP_Memo { get; set; }
        public int? NOP_ClockPosition { get; set; }
        public string NOP_RequiresAttention { get; set; }
        public decimal? NOP_SegmentHeight { get; set; }
        public string NOP_Concentricity { get; set; }
        public string NOP_HoleShape { get; set; }
        public string NOP_BenchType { get; set; }
        public string NOP_CoverHinge { get; set; }
        public string NOP_CoverLock { get; set; }
        public string NOP_CoverGrating { get; set; }
        public string NOP_CoverBars { get; set; }
        public string NOP_Model { get; set; }
        public string NOP_ConstructionStyle { get; set; }
        public string NOP_StepsExist { get; set; }
        public string NOP_LaddersExist { get; set; }
        public int? NOP_Ladders { get; set; }
        public string NOP_Foreign_REF { get; set; }
        public int? NOP_SortOrder { get; set; }
        public decimal? NOP_SysData { get; set; }
        /// <summary>
        /// Nullable: null is the only unset state, distinct from every DateTime value including
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? NOP_Deleted { get; set; }
        public DateTime? NOP_TimeStamp { get; set; }

        /// <summary>
        /// Virtual so EF lazy-loading proxies, when enabled, can override it; otherwise it stays
        /// null until the NODE is included in the query or tracked in the same context.
        /// </summary>
        public virtual NODE NOP_Node_FKNavigation { get; set; }
    }
}
