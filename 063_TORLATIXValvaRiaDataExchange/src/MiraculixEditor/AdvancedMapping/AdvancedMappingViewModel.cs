/*
 * Holds the field built on save; it is null before that or after an empty save.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMapping
{
    public class AdvancedMappingViewModel
    {
        public MiraculixField MiraculixField { get; set; }
    }
}
