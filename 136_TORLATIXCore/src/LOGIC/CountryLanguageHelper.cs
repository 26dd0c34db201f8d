/*
 * Classifies the machine's region by comparing the two-letter ISO code of RegionInfo.CurrentRegion
 * with fixed uppercase codes, and every property calls GetCountry again rather than storing the
 * code. For example, a region of "MX" makes IsNorthAmericanCountry true and every other property
 * false.
 */
namespace TORLATIX.Core.LOGIC
{
    public static class CountryLanguageHelper
    {
        public static bool IsDenmark => GetCountry() == "DK";

        public static bool IsJapan => GetCountry() == "JP";

        public static bool IsNewZealand => GetCountry() == "NZ";

        public static bool IsNorthAmericanCountry
        {
            get
            {
                var country = GetCountry();
                return country == "US" || country == "MX" || country == "CA";
            }
        }

        public static bool IsSouthAmericanCountry
        {
            get
            {
                var country = GetCountry();
                return country == "BR" || country == "CO" || country == "AR" || country == "PE" || country == "CL" || country == "EC";
            }
        }

        private static string GetCountry()
        {
            return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
    }
}
