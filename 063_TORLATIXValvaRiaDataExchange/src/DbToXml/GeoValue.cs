/*
 * One field read: mapping name, geodatabase field, the FieldType that chose the getter, and the
 * value, which is null after a read error.
 */
using Esri.FileGDB;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public class GeoValue
    {
        public string Name { get; set; }
        public string GeoFieldName { get; set; }
        public object GeoFieldValue { get; set; }
        public FieldType GeoValueType { get; set; }
    }
}
