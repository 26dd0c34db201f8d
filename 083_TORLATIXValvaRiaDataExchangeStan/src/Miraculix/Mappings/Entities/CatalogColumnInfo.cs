/*
 * Plain data holder pairing column and export identifiers with a GUID key and a caption.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class CatalogColumnInfo
    {
        public string Column_ID { get; set; }
        public string Export_ID { get; set; }
        public Guid Key { get; set; }
        public string Caption { get; set; }
    }
}
