namespace DataValidator
{
    /// <summary>
    /// Constants of the data validator (VX's rating dialog picks the catalog of each object type by them).
    /// </summary>
    public static class Constants
    {
        /// <summary>The object types a catalog describes.</summary>
        public enum CatalogObjectType
        {
            Section,
            Node,
            Lateral
        }
    }
}
