/*
 * Defines the sort choices and the short code strings shared by the catalog row classes. Each row
 * class in this document maps a CatalogSortOrder to one of its own column names and returns an
 * empty string for any choice it does not handle. The nested code classes hold plain strings for
 * countries, languages and data types.
 */
namespace TORLATIX.ValvaRia.Standards {
    public enum CatalogSortOrder {
        Undefined = 0,
        Default = 1,
        /// <summary>
        /// BySortOrder shares the value 1 with Default, so the two are the same value. A switch
        /// case on Default also catches BySortOrder, and ToString of the value 1 may show either
        /// name.
        /// </summary>
        BySortOrder = 1,  // The real order in the DB.
        ByItem = 2,
        ByCode = 3,
        Special = 4,
        ByCustomText = 5,
    }

    /// <summary>
    /// The nested classes hold public static string fields, not const. They can be reassigned at
    /// run time and cannot serve as case labels in a switch.
    /// </summary>
    public static class CatalogTypes { // e.g. for marking fields with different handling
        public static class CountryCodes {
            public static string AUSTRIA     = "A";
            public static string GERMANY     = "D";
            public static string SWITZERLAND = "CH";
            public static string ITALY       = "I";
            public static string DENMARK     = "DK";
            public static string ENGLAND     = "UK";
            public static string USA         = "USA";
            public static string AUSTRALIA   = "AUS";
        }

        public static class LanguageCodes {
            public static string GERMAN  = "GER";
            public static string ENGLISH = "ENG";
            public static string ITALIEN = "ITA";
            public static string DANISH  = "DAN";
            public static string FRENCH  = "FRE";
        }

        public static class DataTypes {
            public static string SYSTEM  =  "SYS";
            public static string TEXT    =  "TXT";
            public static string _DECIMAL = "DEC";
            public static string INTEGER =  "INT";
            public static string _BOOL   =  "BOL";
            public static string DATE    =  "DAT";
        }
    }
}
