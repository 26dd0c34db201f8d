/*
 * Holds the TV 4.0 section marker lines, the export folder names and the formatting strings shared
 * by the TV40 handlers.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40
{
    internal class TV40Consts
    {
        public const string TVADM = "#TVADM";
        public const string TVDAT = "#TVDAT";
        public const string SLUT = "#SLUT";
        public const string BRADM = "#BRADM";
        public const string BRDAT = "#BRDAT";
        public const string PROFILADM = "#PROFILADM";
        public const string PROFILDAT = "#PROFILDAT";
        public const string DEFADM = "#DEFADM";
        public const string DEFDAT = "#DEFDAT";

        public const string EXPORTFOLDER_VIDEOS = "Filmer";
        public const string EXPORTFOLDER_PICTURES = "Bilder";
        public const string EXPORTFOLDER_DOCUMENTS = "Dokument";

        /// <summary>
        /// TV40Extensions reads this for every value; unlike the const fields above it is a mutable
        /// static, so changing it at runtime changes all later output.
        /// </summary>
        public static string COLUMN_SEPARATOR = ";";
        public static string DATE_FORMAT = "yyyy-MM-dd";
        public static string TIME_FORMAT = "HH:mm";
        public static string DECIMAL_FORMAT_GENERAL = "G";
        public static string DECIMAL_FORMAT_FIXED_POINT = "F2";
    }
}
