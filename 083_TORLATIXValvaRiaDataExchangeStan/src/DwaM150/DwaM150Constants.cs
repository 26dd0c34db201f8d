/*
 * Holds string codes and format patterns for the DwaM150 standard. The nested classes carry short
 * codes for geometric shape kinds, object types and circle point kinds. The outer class adds date,
 * time and number format strings, a location type code, and a mapping from an inspection standard
 * name to a job-standard code.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    internal static class DwaM150Constants
    {
        #region Table level shape types
        internal static class GoGeometricalShapes
        {
            public const string AREA = "Fl";
            public const string CIRCLE = "Kr";
            public const string LINE = "L";
            public const string SINGLEPOINT = "Pkt";
            public const string POLYGON = "Poly";
        }

        internal static class GoTypes
        {
            public const string BUILDING = "B";
            public const string COVER = "D";
            public const string CHANNEL = "G";
            public const string SECTION = "H";
        }

        internal static class GpCirclePointTypes
        {
            public const string ARC = "B";
            public const string MIDDLE = "M";
        }
        #endregion

        #region Export specific DateTime formatings
        public const string EXPORTED_DATE_FORMAT = "yyyy-MM-dd";
        public const string EXPORTED_TIME = "HH:mm:ss";
        #endregion

        #region Export specific DBNr location
        internal const string LOCATION_TYPE = "ADR";
        #endregion

        #region Export specific number formatings
        /// <summary>
        /// The leading # placeholders add no padding. For example, 5 formats as "5.0" under
        /// NUMBER_FORMAT_F6_1 and 123.456 as "123.5".
        /// </summary>
        public const string NUMBER_FORMAT_F6_1 = "#####0.0";
        public const string NUMBER_FORMAT_F7_1 = "######0.0";
        public const string NUMBER_FORMAT_F7_2 = "######0.00";
        public const string NUMBER_FORMAT_F7_3 = "######0.000";
        /// <summary>
        /// This pattern is identical to NUMBER_FORMAT_F7_3, so both give the same text for any
        /// value.
        /// </summary>
        public const string NUMBER_FORMAT_F8_3 = "######0.000";

        /// <summary>
        /// These patterns use only # placeholders, so in .NET custom formatting a zero value comes
        /// out as an empty string and not "0".
        /// </summary>
        public const string NUMBER_FORMAT_INT4 = "####";
        public const string NUMBER_FORMAT_INT3 = "###";
        public const string NUMBER_FORMAT_INT5 = "#####";
        public const string NUMBER_FORMAT_INT2 = "##";

        #endregion

        #region Export specific methods
        /// <summary>
        /// Matches the name exactly and case-sensitively. Any other value, including null or "DWA M
        /// 149-2:2006" written differently, falls to the default "2", which is the same code the
        /// 149-2 name gets.
        /// </summary>
        internal static string GetJobStandard(string standard)
        {
            switch (standard)
            {
                case "ATVM143": return "1";
                case "DWA M 149-2:2006": return "2";
                case "EN13508": return "3";
                case "ISYBAU96": return "4";
                case "ISYBAU01": return "5";
                default: return "2";
            }
        }
        #endregion
    }
}
