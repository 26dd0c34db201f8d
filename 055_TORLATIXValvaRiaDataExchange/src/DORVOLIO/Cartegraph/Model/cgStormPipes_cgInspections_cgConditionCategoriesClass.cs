/*
 * Mirrors one condition category row of a storm pipe inspection, with its parent link, category,
 * details, numeric index and measured value, and audit fields.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class cgStormPipes_cgInspections_cgConditionCategoriesClass : ICartegraphModel
    {        
        public string Oid { get; set; }
        public string IDField { get; set; }
        public string ParentOid { get; set; }
        public string ConditionCategoryField { get; set; }
        public string ConditionDetailsField { get; set; }
        public string EnteredByField { get; set; }
        public DateTime? EntryDateField { get; set; }
        public bool InactiveField { get; set; }
        /// <summary>
        /// IndexField and MeasuredValueField are non-nullable doubles, so an absent value reads as
        /// 0 and cannot be told apart from a real zero.
        /// </summary>
        public double IndexField { get; set; }
        public DateTime? cgLastModifiedField { get; set; }
        public string LastModifiedByField { get; set; }
        public double MeasuredValueField { get; set; }
        public bool NotInspectedField { get; set; }
        public string NotesField { get; set; }
    }
}
