namespace ValvaRia.API.Shared.Enums
{
    /// <summary>
    /// The kinds of ValvaRia data files, told apart by their XML root element.
    /// </summary>
    public enum ValvaRiaFileTypes
    {
        Unknown,
        TemplateXml,
        CatalogXml,
        SekCatalogXml,
        OSDConfigXml,
        SchemaXml
    }
}
