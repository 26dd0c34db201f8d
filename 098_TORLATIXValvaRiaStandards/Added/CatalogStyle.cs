namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// The catalog style bits (CAT_Style) under the names the rating evaluator and the catalog's
    /// exception notification read them by; each stands for its CatalogStyleFlag bit.
    /// </summary>
    public enum CatalogStyle : long
    {
        StandardValvaRia = CatalogStyleFlag.WellFormatted,
        Din31051Type = CatalogStyleFlag.GermanType,
        ATV143Type = CatalogStyleFlag.ATV143Type,
        EN13508Type = CatalogStyleFlag.EN13508Type,
        XML2006Type = CatalogStyleFlag.IsybauXMLType,
        DWA149Type = CatalogStyleFlag.DWA_M149Type,
        EnglishType = CatalogStyleFlag.EnglishType,
        PACPType = CatalogStyleFlag.PACPType,
        AssetMgmtType = CatalogStyleFlag.DanishType,
        JapanType = CatalogStyleFlag.JapanType,
        ManHoleStandard = CatalogStyleFlag.ManholeType,
        eyeExceptions = CatalogStyleFlag.HasExceptions
    }
}
