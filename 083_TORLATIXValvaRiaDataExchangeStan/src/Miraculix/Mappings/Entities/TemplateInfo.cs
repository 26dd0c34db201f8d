/*
 * Pairs a template display name with its Guid key.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class TemplateInfo
    {
        public string Name { get; set; }
        public Guid Pk { get; set; }
    }
}
