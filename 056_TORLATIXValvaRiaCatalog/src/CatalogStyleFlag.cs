/*
 * Style bits for a catalog, backed by long. Each value other than Undefined is a distinct single
 * bit, so several can be OR-combined into one value and tested with a mask.
 */
namespace TORLATIX.ValvaRia.Catalog;

public enum CatalogStyleFlag : long
{
    Undefined = 0,
    WellFormatted = 0x1,
    GermanType = 0x2,
    EnglishType = 0x4,
    DanishType = 0x8,
    CustomType = 0x10,
    JapanType = 0x20,
    MedellinType = 0x40,
    AustraliaType = 0x80,
    EN13508Type = 0x100,
    Isybau96_01Type = 0x200,
    ATV143Type = 0x400,
    DigikanType = 0x800,
    IsybauXMLType = 0x1000,
    DanDasType = 0x2000,
    PACPType = 0x4000,
    DWA_M149Type = 0x8000,
    ManholeType = 0x10000,
    LateralType = 0x20000,
    IsImperial = 0x40000,
    UpDownConcept = 0x80000,
    HasExceptions = 0x100000,
    QuickView = 0x200000,
    HasRatings = 0x400000,
    HasExchange = 0x800000,
    RAPPORT145Type = 0x1000000,
    NewZealand = 0x2000000,
    NRWDefectClass = 0x4000000,
    WRCDomesticDrain = 0x8000000,
    DDMS_CD535Type = 0x10000000,
    NetherlandENType = 0x20000000,
    /// <summary>
    /// This is bit 30, so the long backing leaves higher bits free.
    /// </summary>
    RAPPORT234Type = 0x40000000
}
