/*
 * Treats two dictionaries as equal when they have the same key count and an equal value under each
 * key of the first. The hash combines all values using seed 17 and multiplier 23.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    class JobPosValuesEqualityComparer : IEqualityComparer<Dictionary<string, object>>
    {
        public bool Equals(Dictionary<string, object> x, Dictionary<string, object> y)
        {
            if (x.Keys.Count != y.Keys.Count)
                return false;

            foreach (string key in x.Keys)
            {
                if (!x[key].Equals(y[key]))
                    return false;
            }
            return true;
        }

        public int GetHashCode(Dictionary<string, object> obj)
        {
            // Unchecked lets the multiply-add wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 17;
                foreach (object x in obj.Values)
                {
                    hash = hash * 23 + x.GetHashCode();
                }
                return hash;
            }
        }
    }
}
