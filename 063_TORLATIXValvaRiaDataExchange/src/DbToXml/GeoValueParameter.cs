/*
 * One mapping entry pairing a name with a geodatabase field.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public class GeoValueParameter
    {
        public string Name { get; set; }
        public string GeoFieldName { get; set; }
    }
}
