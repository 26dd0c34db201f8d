/*
 * Runs an action on each item of any sequence, in enumeration order.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Extensions;

public static class EnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
    {
        foreach (T item in enumeration)
        {
            action(item);
        }
    }
}
