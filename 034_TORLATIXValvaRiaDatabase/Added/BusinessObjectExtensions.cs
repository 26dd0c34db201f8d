namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// The business objects' checks and copies in the form the database code calls them
    /// (obj.IsNew(), a clone of the object's own type, UpdateFrom&lt;T&gt;).
    /// </summary>
    public static class BusinessObjectExtensions
    {
        public static bool IsNew(this BaseObjects obj) { return BaseObjects.IsNew(obj); }

        public static T Clone<T>(this T source, string prefix) where T : BaseObjects { return (T)BsinessExtensions.Clone(source, prefix); }

        public static void UpdateFrom<T>(this T destination, T source, string prefix) where T : BaseObjects { BsinessExtensions.UpdateFrom(destination, source, prefix); }
    }
}
