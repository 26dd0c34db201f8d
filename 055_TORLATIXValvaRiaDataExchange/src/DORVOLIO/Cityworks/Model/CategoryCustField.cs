/*
 * Describes one custom field of a category. It covers the field's id, name and data type, its
 * current and default values, a numeric minimum and maximum, and flags for required, visible and
 * display sorting. Code-based fields also carry their allowed CodeDesc entries. InspCustField
 * extends this type for inspections.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CategoryCustField
    {
        public int CategoryId { get; set; }
        public List<CodeDesc> CodeDescList { get; set; }
        public string CodeType { get; set; }
        public int CustFieldId { get; set; }
        public string CustFieldName { get; set; }
        /// <summary>
        /// Reads as VARCHAR when never set, since that is the first FieldDataType member.
        /// </summary>
        public CityworksEnums.FieldDataType CustFieldType { get; set; }
        public string CustFieldValue { get; set; }
        public string DefaultValue { get; set; }
        public bool ForceSortByCode { get; set; }
        public bool IsRequired { get; set; }
        public bool IsVisible { get; set; }
        public string LinkFieldName { get; set; }
        public double MaxValue { get; set; }
        public double MinValue { get; set; }
        public int SequenceId { get; set; }
        public string UseCodeDesc { get; set; }
        public bool UseCodeForDisplay { get; set; }
    }
}
