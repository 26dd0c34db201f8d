using System.Linq;

namespace TORLATIX.ValvaRia
{
    /// <summary>Array helpers the catalog dialogs call (declared nowhere else).</summary>
    public static class ArrayExtensions
    {
        /// <summary>Appends <paramref name="items"/> to <paramref name="array"/>; with <paramref name="distinct"/> an item already in the array is not added again.</summary>
        public static void Add<T>(ref T[] array, T[] items, bool distinct)
        {
            if (items == null || items.Length == 0) return;
            var source = array ?? new T[0];
            array = source.Concat(distinct ? items.Where(i => !source.Contains(i)) : items).ToArray();
        }
    }
}
