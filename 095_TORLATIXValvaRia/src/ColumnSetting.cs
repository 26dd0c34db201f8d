/*
 * Describes a column by key and width, and orders columns by SortKey, then StableNr.
 */
using System;

namespace TORLATIX.ValvaRia
{
    public class ColumnSetting : IComparable<ColumnSetting>
    {

        public int SortKey { get; set; }
        public String Key { get; set; }

        public int StableNr { get; set; }

        public int Width { get; set; }


        public int CompareTo(ColumnSetting other)
        {
            int c = SortKey.CompareTo(other.SortKey);
            if (c == 0)
            {
                // On equal SortKeys, StableNr decides: StableNr 2 sorts before StableNr 5.
                return StableNr.CompareTo(other.StableNr);
            }
            return c;
        }
    }
}
