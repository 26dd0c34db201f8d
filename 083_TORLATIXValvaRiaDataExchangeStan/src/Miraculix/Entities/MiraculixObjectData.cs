/*
 * Holds one node of a parsed record tree: a name, a set of named values and a list of child nodes,
 * so a section record can carry its inspection records as children.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities
{
    public class MiraculixObjectData
    {
        public string Name { get; set; }
        public Dictionary<string, MiraculixObjectValue> Values { get; set; }
        public List<MiraculixObjectData> Children { get; set; }

        public MiraculixObjectData()
        {
            // Value names are looked up ignoring case, so "PIDClient" and "pidclient" reach the
            // same entry.
            Values = new Dictionary<string, MiraculixObjectValue>(System.StringComparer.OrdinalIgnoreCase);
            Children = new List<MiraculixObjectData>();
        }

        public MiraculixObjectData(string name)
            : this()
        {
            this.Name = name;
        }
    }
}
