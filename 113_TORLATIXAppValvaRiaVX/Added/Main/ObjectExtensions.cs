namespace TORLATIX.App.ValvaRia.VX
{
    public static class ObjectExtensions
    {
        /// <summary>The object as a T, or null where it is none (the ribbon's tools by their kind).</summary>
        public static T SafeCast<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
