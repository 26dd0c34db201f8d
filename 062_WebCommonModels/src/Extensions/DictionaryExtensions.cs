/*
 * Dictionary helpers that read a value without throwing on a missing key and fill in a value only
 * when the key is absent or counts as empty.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Extensions
{
    public static class DictionaryExtensions
    {
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue result;
            // A missing key yields default(TValue): null for reference types and 0 for numbers.
            return dictionary.TryGetValue(key, out result) ? result : default(TValue);
        }

        public static void SetKeyIfEmpty<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // The empty-string test runs only when the key itself is a string. For a value-type
            // TValue, the null comparison is always false.
            if (!dictionary.ContainsKey(key) || dictionary[key] == null ||
                (key is string && Convert.ToString(dictionary[key]) == ""))
            {
                dictionary[key] = value;
            }
        }
    }
}
