namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The positions of the rehabilitation catalog's columns in RehabEditorCopy's column list (its
    /// m_catalogCols, in that order); REHA_Name is the catalog's name, the key column V_REHA_Key.
    /// </summary>
    public enum CatalogFields
    {
        REHA_PK,
        REHA_Ordinal,
        REHA_Name,
        REHA_Country,
        REHA_Language,
        REHA_BaseType,
        REHA_CustomType,
        REHA_Version,
        REHA_Created,
        REHA_Updated,
        REHA_Description,
        REHA_Catalog_REF,
        REHA_CatPro_REF,
        REHA_Template_REF,
        REHA_Style,
        REHA_Memo,
        REHA_SortOrder,
        REHA_SysData,
        REHA_Deleted,
        REHA_TimeStamp,
        REHA_Control
    }
}
