/*
 * Turns a billing period given in months into a translated "per ..." phrase, and supplies the "+
 * VAT" suffix. FromMonthsPerTime picks one of four private text properties and fills their {0}
 * placeholder with a count where the phrase needs one. Those four properties use fixed strings as
 * keys rather than their property names.
 */
namespace Web.Translations
{
    using Web.Translations.Helpers;

    public class LicenseModelTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseModelTranslations";

        public static string PlusVAT
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(PlusVAT), "+ VAT", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The key is "Month", not nameof(PerMonth), so renaming these private properties leaves
        /// their keys unchanged.
        /// </summary>
        private static string PerMonth
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Month", "per month", LanguageHelper.CurrentLangId); }
        }

        private static string PerMonths
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Months", "per {0} months", LanguageHelper.CurrentLangId); }
        }

        private static string PerYear
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Year", "per year", LanguageHelper.CurrentLangId); }
        }

        private static string PerYears
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Years", "per {0} years", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Checks run in order: null or 0 gives an empty string, 1 gives "per month" and 12 gives
        /// "per year". Other multiples of 12 give years, e.g. 24 becomes "per 2 years". Everything
        /// else gives months, e.g. 18 becomes "per 18 months".
        /// </summary>
        public static string FromMonthsPerTime(int? periodInMonths)
        {
            if (periodInMonths == null || periodInMonths == 0)
            {
                return string.Empty;
            }

            if (periodInMonths == 1)
            {
                return PerMonth;
            }

            // This test must come before the modulo test; otherwise 12 would be formatted as "per
            // 1 years".
            if (periodInMonths == 12)
            {
                return PerYear;
            }

            if (periodInMonths % 12 == 0)
            {
                return string.Format(PerYears, periodInMonths / 12);
            }

            return periodInMonths % 12 != 0 ? string.Format(PerMonths, periodInMonths) : string.Empty; ;
        }
    }
}
