/*
 * Constants for TV 3.1 files: the '#' header tokens that open each section, the column separator,
 * and format strings for dates, times and decimal numbers.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31
{
    internal class TV31Consts
    {
        public const string TVADM = "#TVADM";
        public const string TVDAT = "#TVDAT";
        public const string SLUT = "#SLUT";
        public const string BRADM = "#BRADM";
        public const string BRDAT = "#BRDAT";
        public const string PROFILADM = "#PROFILADM";
        public const string PROFILDAT = "#PROFILDAT";
        /// <summary>
        /// The import parser splits on its first character only.
        /// </summary>
        public static string COLUMN_SEPARATOR = ";";
        public static string DATE_FORMAT = "yyyy-MM-dd";
        public static string TIME_FORMAT = "HH:mm";
        public static string DECIMAL_FORMAT_GENERAL = "G";
        public static string DECIMAL_FORMAT_FIXED_POINT = "F2";
    }
}
