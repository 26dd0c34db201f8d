/*
 * Maps table names to lists of CodeLookup rows. GetList upper-cases the name before looking it up,
 * but HasList does not, so the key must be passed as stored.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal class CodeLookupCollection : Dictionary<string, List<CodeLookup>>
    {
        public List<CodeLookup> GetList(string name)
        {
            if (name != null && this.HasList(name.ToUpper()))
            {
                return this[name.ToUpper()];
            }

            // A null or unknown name gets a new empty list that is not stored, so items added to
            // it never reach the collection.
            return new List<CodeLookup>();
        }

        public bool HasList(string name)
        {
            return this.ContainsKey(name);
        }
    }
}
