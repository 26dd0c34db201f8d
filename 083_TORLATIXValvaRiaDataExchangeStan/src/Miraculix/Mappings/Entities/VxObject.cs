/*
 * Pairs an object's display name with its Guid key.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class VxObject
    {
        public string Name { get; set; }
        public Guid Pk { get; set; }
    }
}
