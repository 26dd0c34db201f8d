/*
 * Describes an entity type by table name, display name and layer id.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksEntityType
    {
        public string TableName { get; set; }
        public string DisplayName { get; set; }
        public string LayerId { get; set; }
    }
}
