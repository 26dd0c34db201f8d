/*
 * Holds the Type, SUPP_REF, SUPP_SCH and ASSET_REF strings of one shape entry as settable
 * properties.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    public class DuplicatedShapeEntryModel
    {
        public string Type { get; set; }
        public string SUPP_REF { get; set; }
        public string SUPP_SCH { get; set; }
        public string ASSET_REF { get; set; }
    }
}
