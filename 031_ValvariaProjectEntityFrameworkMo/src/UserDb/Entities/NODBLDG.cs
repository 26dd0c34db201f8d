/*
 * Holds building details for one NODE through the required NOB_Node_FK and owns a collection of
 * NODMES rows. All dimensions, surfaces and volumes are independent nullable decimals; the class
 * computes none of them from the others, so changing a size does not update a surface or volume.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class NODBLDG
    {
        /// <summary>
        /// Starts NODMES as an empty HashSet so a new record can take children without a null
        /// check.
        /// </summary>
        public NODBLDG()
        {
            NODMES = new HashSet<NODMES>();
        }

        public Guid NOB_PK { get; set; }
        public Guid NOB_Node_FK { get; set; }
        public Guid? NOB_Building_REF { get; set; }
        public string NOB_Key { get; set; }
        public string NOB_Type { get; set; }
        public string NOB_Number { get; set; }
        public Guid? NOB_Manufacturer_REF { get; set; }
        public string NOB_BuildingType { get; set; }
        public string NOB_BuildingClass { get; set; }
        public string NOB_InventoryNumber { get; set; }
        public string NOB_Function { get; set; }
        public string NOB_Object { get; set; }
        public string NOB_ObjectType { get; set; }
        /// <summary>
        /// Cover, top and bottom each take a Size1, Size2 and Height triple; the class attaches no
        /// unit and checks no relation between the values.
        /// </summary>
        public decimal? NOB_TopCoverSize1 { get; set; }
        public decimal? NOB_TopCoverSize2 { get; set; }
        public decimal? NOB_TopCoverHeight { get; set; }
        public decimal? NOB_BottomCoverSize1 { get; set; }
        public decimal? NOB_BottomCoverSize2 { get; set; }
        public decimal? NOB_BottomCoverHeight { get; set; }
        public decimal? NOB_TopSize1 { get; set; }
        public decimal? NOB_TopSize2 { get; set; }
        public decimal? NOB_TopHeight { get; set; }
        public decimal? NOB_BottomSize1 { get; set; }
        public decimal? NOB_BottomSize2 { get; set; }
        public decimal? NOB_BottomHeight { get; set; }
        public decimal? NOB_SensorPosition { get; set; }
        public string NOB_Material { get; set; }
        public string NOB_Protection { get; set; }
        public string NOB_Sealing { get; set; }
        public string NOB_Bypass { get; set; }
        public string NOB_Certifiacte { get; set; }
        public int? NOB_NumberOfCones { get; set; }
        public Guid? NOB_Cover_REF { get; set; }
        public Guid? NOB_Entry_REF { get; set; }
        public Guid? NOB_Point_REF { get; set; }
        public decimal? NOB_InflowHeight { get; set; }
        public decimal? NOB_OutflowHeight { get; set; }
        /// <summary>
        /// The construction date is kept both as a nullable DateTime and as free text; the two are
        /// independent, so one can be filled while the other is null or disagrees.
        /// </summary>
        public DateTime? NOB_ConstructionDate { get; set; }
        public string NOB_ConstructionDateText { get; set; }
        public DateTime? NOB_RenewDate { get; set; }
        public DateTime? NOB_StartupDate { get; set; }
        public string NOB_DataState { get; set; }
        public string NOB_Memo { get; set; }
        public decimal? NOB_Surface { get; set; }
        public decimal? NOB_SurfaceTank { get; set; }
        public decimal? NOB_SurfaceExtra { get; set; }
        public decimal? NOB_SurfaceOther { get; set; }
        public decimal? NOB_SurfaceSensor { get; set; }
        public decimal? NOB_Volume { get; set; }
        public decimal? NOB_VolumeExtra { get; set; }
        public decimal? NOB_VolumnOther { get; set; }
        /// <summary>
        /// Branch count and branch list are separate fields, so the count is not derived from the
        /// list and can drift from it.
        /// </summary>
        public int? NOB_InletBranches { get; set; }
        public string NOB_InletLists { get; set; }
        /// <summary>
        /// Unlike the Guid references, this reference is a string, so it carries no navigation and
        /// compares as text.
        /// </summary>
        public string NOB_Foreign_REF { get; set; }
        public int? NOB_SortOrder { get; set; }
        public decimal? NOB_SysData { get; set; }
        public DateTime? NOB_Deleted { get; set; }
        public DateTime? NOB_TimeStamp { get; set; }

        public virtual NODE NOB_Node_FKNavigation { get; set; }
        public virtual ICollection<NODMES> NODMES { get; set; }
    }
}
