/*
 * Returns the stored value for a key, or the given fallback (default if omitted) when the key is
 * absent.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Extensions
{
    public static class DictionaryExtensions
    {
        public static TValue? GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue? defaultValue = default) =>
            dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }
}
