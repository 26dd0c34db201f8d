namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Kind of the element dragged onto a catalog field element of the advanced mapping: nothing yet,
    /// a catalog field, a typed string, a custom field of the catalog, or a field of an internal list.
    /// </summary>
    public enum CatalogFieldElementType
    {
        Empty,
        CatalogField,
        String,
        CatalogCustomField,
        InternalListField
    }
}
