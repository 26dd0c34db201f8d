/*
 * A category custom field tied to an inspection by id and table name; Parent is left untyped.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class InspCustField : CategoryCustField
    {
        public string InspId { get; set; }
        public CityworksEnums.StandardInspTableName InspType { get; set; }

        public object Parent { get; set; }
    }
}
