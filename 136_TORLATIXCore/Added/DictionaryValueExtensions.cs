using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>A dictionary's value by key in the form VX's counters read it.</summary>
    public static class DictionaryValueExtensions
    {
        /// <summary>The value of <paramref name="key"/>, default(TValue) when the key is missing.</summary>
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
