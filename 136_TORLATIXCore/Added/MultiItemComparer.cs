using System;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>
    /// Orders list and combo entries (AdvancedItem) by their texts, column by column, ignoring case;
    /// an entry whose texts run out first comes first.
    /// </summary>
    public class MultiItemComparer : IComparer<AdvancedItem>
    {
        public int Compare(AdvancedItem x, AdvancedItem y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            for (int i = 0; i < Math.Min(x.Texts.Length, y.Texts.Length); i++)
            {
                int c = string.Compare(x.Texts[i], y.Texts[i], StringComparison.CurrentCultureIgnoreCase);
                if (c != 0) return c;
            }
            return x.Texts.Length.CompareTo(y.Texts.Length);
        }
    }
}
