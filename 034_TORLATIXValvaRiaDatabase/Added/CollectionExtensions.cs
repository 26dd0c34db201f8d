namespace TORLATIX.ValvaRia.Database
{
    public static class CollectionExtensions
    {
        /// <summary>A collection that holds at least one element (not null, not empty), as DatabaseValueExtensions.IsValid says of an array.</summary>
        public static bool IsValid(this System.Collections.ICollection collection) { return collection != null && collection.Count > 0; }
    }
}
