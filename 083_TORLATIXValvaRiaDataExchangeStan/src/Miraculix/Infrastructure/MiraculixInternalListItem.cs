/*
 * A string-to-string dictionary copied from the given one and tagged with the list name that the
 * collection searches by.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixInternalListItem : Dictionary<string, string>
    {
        public MiraculixInternalListItem(Dictionary<string, string> initializeDictionary) : base(initializeDictionary)
        {
        }

        public string InternalListName { get; set; } 
    }
}
