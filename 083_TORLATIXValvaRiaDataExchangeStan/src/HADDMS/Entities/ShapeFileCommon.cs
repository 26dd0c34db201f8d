/*
 * Holds field-name strings for shape-file data; they are public static fields, not constants, so
 * any code can reassign them.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    public static class ShapeFileCommon
    {
        public static string SUPP_REF = "SUPP_REF";
        public static string SUPP_SCH = "SUPP_SCH";
        public static string SUPP_REFDN = "SUPP_REFDN";
        public static string SUPP_CONN = "SUPP_CONN";
        public static string SUPP_REFUP = "SUPP_REFUP";
        public static string ASSET_TYPE = "ASSET_TYPE";
    }
}
