/*
 * Bit flags describing a catalog's style, held as a long. Each value is a distinct single bit, so
 * one mask can combine standard types such as EN13508Type with properties such as IsImperial or
 * HasRatings. Undefined (0) means no bit is set, and the mask is tested with bitwise AND.
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum CatalogStyleFlag : long
    {
        Undefined = 0x00000000,

        WellFormatted = 0x00000001,

        GermanType = 0x00000002,

        EnglishType = 0x00000004,

        DanishType = 0x00000008,

        CustomType = 0x00000010,

        JapanType = 0x00000020,

        MedellinType = 0x00000040,

        AustraliaType = 0x00000080,

        EN13508Type = 0x00000100,

        Isybau96_01Type = 0x00000200,

        ATV143Type = 0x00000400,

        DigikanType = 0x00000800,

        IsybauXMLType = 0x00001000,

        DanDasType = 0x00002000,

        PACPType = 0x00004000,

        DWA_M149Type = 0x00008000,

        ManholeType = 0x00010000,

        LateralType = 0x00020000,

        IsImperial = 0x00040000,

        UpDownConcept = 0x00080000,

        HasExceptions = 0x00100000,

        QuickView = 0x00200000,

        HasRatings = 0x00400000,

        HasExchange = 0x00800000,

        RAPPORT145Type = 0x01000000,

        NewZealand = 0x02000000,

        NRWDefectClass = 0x04000000,

        WRCDomesticDrain = 0x08000000,

        DDMS_CD535Type = 0x10000000,

        NetherlandENType = 0x20000000,

        RAPPORT234Type = 0x40000000,

        /// <summary>
        /// Compatible3D is 2^31, which is past the positive range of a 32-bit int, and Protected is
        /// 2^32. These values are why the enum is backed by long.
        /// </summary>
        Compatible3D =  0x80000000,

        Protected = 0x100000000
    }
}
