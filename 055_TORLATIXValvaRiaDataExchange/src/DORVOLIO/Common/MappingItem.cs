/*
 * Holds two column names: a VxColumn and the MappedColumn paired with it.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    public class MappingItem
    {
        public string VxColumn { get; set; }
        public string MappedColumn { get; set; }
    }
}
