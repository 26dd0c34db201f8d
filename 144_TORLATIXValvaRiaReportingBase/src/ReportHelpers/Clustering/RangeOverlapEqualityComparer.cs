/*
 * Counts two ranges as equal when their closed intervals overlap or touch, so 1 to 3 equals 3 to
 * 5; the constant hash leaves hashed lookups to Equals.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Clustering
{
    class RangeOverlapEqualityComparer : EqualityComparer<IRange>
    {
        public override bool Equals(IRange x, IRange y)
        {
            return x.Start <= y.End && y.Start <= x.End;
        }

        public override int GetHashCode(IRange obj)
        {
            return 0; //https://docs.microsoft.com/en-us/dotnet/api/system.collections.generic.equalitycomparer-1.gethashcode?view=netframework-4.8#System_Collections_Generic_EqualityComparer_1_GetHashCode__0_
        }
    }
}
