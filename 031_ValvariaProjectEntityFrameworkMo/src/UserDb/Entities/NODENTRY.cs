/*
 * Defines NODENTRY, a plain data class for one child record of a NODE, linked through NOE_Node_FK
 * and NOE_Node_FKNavigation, with nullable descriptive values and no logic.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class NODENTRY
    {
        public Guid NOE_PK { get; set; }
        /// <summary>
        /// Non-nullable, so every NODENTRY belongs to one node; the Guid and NOE_Node_FKNavigation
        /// describe the same node only when this equals the navigation's OBJ_PK.
        /// </summary>
        public Guid NOE_Node_FK { get; set; }
        public string NOE_Key { get; set; }
        public string NOE_Type { get; set; }
        public string NOE_Tee { get; set; }
        public string NOE_State { get; set; }
        /// <summary>
        /// NOE_ClockPosition is an int? with no range check here, so any int or null is accepted.
        /// </summary>
        public int? NOE_ClockPosition { get; set; }
        public string NOE_Observation { get; set; }
        public string NOE_Shape { get; set; }
        public decimal? NOE_Size1 { get; set; }
        public decimal? NOE_Size2 { get; set; }
        public decimal? NOE_Height { get; set; }
        public string NOE_Material { get; set; }
        public decimal? NOE_Drop { get; set; }
        public decimal? NOE_BackDrop { get; set; }
        public decimal? NOE_BendClkH { get; set; }
        public decimal? NOE_JointAngle { get; set; }
        public decimal? NOE_TangentAngle { get; set; }
        /// <summary>
        /// NOE_ConnectionVector_WKT and NOE_Shape_WKT are plain strings that nothing here parses.
        /// </summary>
        public string NOE_ConnectionVector_WKT { get; set; }
        public string NOE_Fixing { get; set; }
        /// <summary>
        /// NOE_Section_REF has no navigation property, so resolving it is left to calling code.
        /// </summary>
        public Guid? NOE_Section_REF { get; set; }
        public string NOE_SectionType { get; set; }
        public string NOE_FlowFrom { get; set; }
        public string NOE_FlowTo { get; set; }
        public string NOE_PipeCondition { get; set; }
        public string NOE_SealCondition { get; set; }
        public string NOE_SpecialCondition { get; set; }
        public string NOE_StructureID { get; set; }
        public string NOE_Shape_WKT { get; set; }
        public string NOE_Memo { get; set; }
        public decimal? NOE_DepthToInvert { get; set; }
        public decimal? NOE_InvertLevel { get; set; }
        public string NOE_Lining { get; set; }
        public string NOE_LiningMaterial { get; set; }
        public string NOE_LiningType { get; set; }
        public decimal? NOE_BackdropDia { get; set; }
        public string NOE_Importance { get; set; }
        public int? NOE_Grade { get; set; }
        public string NOE_GradeType { get; set; }
        public decimal? NOE_DepthFlow { get; set; }
        public string NOE_RequiresAttention { get; set; }
        public string NOE_Foreign_REF { get; set; }
        public int? NOE_SortOrder { get; set; }
        public decimal? NOE_SysData { get; set; }
        /// <summary>
        /// Nullable DateTime that this class never acts on; readers must test it themselves.
        /// </summary>
        public DateTime? NOE_Deleted { get; set; }
        public DateTime? NOE_TimeStamp { get; set; }

        public virtual NODE NOE_Node_FKNavigation { get; set; }
    }
}
