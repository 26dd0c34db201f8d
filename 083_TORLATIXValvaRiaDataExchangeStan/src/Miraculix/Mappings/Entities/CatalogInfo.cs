/*
 * Plain data holder pairing a catalog name with a GUID Pk value.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class CatalogInfo
    {
        public string Name { get; set; }
        public Guid Pk { get; set; }
    }
}
