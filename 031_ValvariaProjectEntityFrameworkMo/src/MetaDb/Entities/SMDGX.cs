/*
 * Holds one row that combines defect fields (mask, code, observation, material, shape, two sizes)
 * with optional rehab, method-group and single-method keys, catalog-related references, a
 * priority, three action texts and grouping strings. The class declares no navigation properties,
 * so all of its Guid keys are bare values that nothing here resolves or checks.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class SMDGX
    {
        public Guid SDX_PK { get; set; }
        public Guid? SDX_Rehab_FK { get; set; }
        public string SDX_Key { get; set; }
        public string SDX_Type { get; set; }
        public Guid? SDX_MethodGroup_FK { get; set; }
        public Guid? SDX_SingleMethod_FK { get; set; }
        /// <summary>
        /// Unlike the other references, this Guid is not nullable, so every row carries some
        /// catalog value.
        /// </summary>
        public Guid SDX_Catalog_REF { get; set; }
        public Guid? SDX_BaseCode_REF { get; set; }
        public Guid? SDX_CharExt_REF { get; set; }
        public string SDX_DefectMask { get; set; }
        public string SDX_DefectCode { get; set; }
        public string SDX_Observation { get; set; }
        public string SDX_Material { get; set; }
        public string SDX_Shape { get; set; }
        public decimal? SDX_Size1 { get; set; }
        public decimal? SDX_Size2 { get; set; }
        public int? SDX_Construction { get; set; }
        public long? SDX_ObjectType { get; set; }
        public bool? SDX_WholeLength { get; set; }
        public decimal? SDX_DefaultLength { get; set; }
        public decimal? SDX_AttributeLimit { get; set; }
        public string SDX_Accessible { get; set; }
        public string SDX_Standard { get; set; }
        public string SDX_Memo { get; set; }
        /// <summary>
        /// Control and ObjectType are long? values, and this class defines no meaning for their
        /// bits.
        /// </summary>
        public long? SDX_Control { get; set; }
        public string SDX_EvalGroup { get; set; }
        public string SDX_DefectGroup { get; set; }
        public string SDX_TiffanyGroup { get; set; }
        public int? SDX_Priority { get; set; }
        public string SDX_Action1 { get; set; }
        public string SDX_Action2 { get; set; }
        public string SDX_Action3 { get; set; }
        public int? SDX_SortOrder { get; set; }
        public decimal? SDX_SysData { get; set; }
        public DateTime? SDX_Deleted { get; set; }
        public DateTime? SDX_TimeStamp { get; set; }
    }
}
