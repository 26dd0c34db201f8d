/*
 * Provides the texts of an inclination view: chart axis and series labels, display toggles, tab
 * titles, table column headings, fitting and fixed-scale options, and titles for classes A to C
 * with matching "out" titles. Each expression-bodied property calls Txt on every read. Each call
 * passes the shared scope string, nameof of the property as key, an English default and
 * LanguageHelper.CurrentLangId, so the returned text follows the language current at that read.
 * The properties are independent; none reads another.
 */
using Web.Translations.Helpers;
using static TORLATIX.Core.Translation;

namespace Web.Translations
{
    /// <summary>
    /// A static class, so it holds no instances and all access goes through the type name.
    /// </summary>
    public static class InclinationTranslations
    {
        /// <summary>
        /// As in the guided tour class, the scope string names a namespace other than the one this
        /// type is declared in, so the class can be moved without changing the scope its entries
        /// use.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.InclinationTranslations";

        /// <summary>
        /// Title, Inclination and ChartInclinationYAxisTitle share the default "Inclination" but
        /// are three keys, so each can be translated on its own. Altitude and
        /// ChartAltitudeYAxisTitle pair up the same way.
        /// </summary>
        public static string Title => Txt(CLASS_NAME, nameof(Title), "Inclination", LanguageHelper.CurrentLangId);
        public static string InclinationLoadFailed => Txt(CLASS_NAME, nameof(InclinationLoadFailed), "Failed to load inclination data", LanguageHelper.CurrentLangId);

        public static string Inclination => Txt(CLASS_NAME, nameof(Inclination), "Inclination", LanguageHelper.CurrentLangId);
        public static string Altitude => Txt(CLASS_NAME, nameof(Altitude), "Altitude", LanguageHelper.CurrentLangId);
        public static string DeltaAltitude => Txt(CLASS_NAME, nameof(DeltaAltitude), "Delta Altitude", LanguageHelper.CurrentLangId);

        public static string ChartXAxisTitle => Txt(CLASS_NAME, nameof(ChartXAxisTitle), "Asset length", LanguageHelper.CurrentLangId);
        public static string ChartAltitudeYAxisTitle => Txt(CLASS_NAME, nameof(ChartAltitudeYAxisTitle), "Altitude", LanguageHelper.CurrentLangId);
        public static string ChartInclinationYAxisTitle => Txt(CLASS_NAME, nameof(ChartInclinationYAxisTitle), "Inclination", LanguageHelper.CurrentLangId);

        public static string PipeLineLabel => Txt(CLASS_NAME, nameof(PipeLineLabel), "Pipe", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three toggle labels are texts only; this class holds no on or off state for them.
        /// </summary>
        public static string DisplayInclinationLabel => Txt(CLASS_NAME, nameof(DisplayInclinationLabel), "Display inclination curve", LanguageHelper.CurrentLangId);
        public static string SmoothInclinationLabel => Txt(CLASS_NAME, nameof(SmoothInclinationLabel), "Smooth inclination", LanguageHelper.CurrentLangId);
        public static string DisplayGridLabel => Txt(CLASS_NAME, nameof(DisplayGridLabel), "Show gridlines", LanguageHelper.CurrentLangId);

        public static string SettingsTab => Txt(CLASS_NAME, nameof(SettingsTab), "Settings", LanguageHelper.CurrentLangId);
        public static string CalculationMethodTab => Txt(CLASS_NAME, nameof(CalculationMethodTab), "Calculation method", LanguageHelper.CurrentLangId); 
        public static string InclinationGraphTab => Txt(CLASS_NAME, nameof(InclinationGraphTab), "Inclination graph", LanguageHelper.CurrentLangId);
        public static string InclinationDataLabel => Txt(CLASS_NAME, nameof(InclinationDataLabel), "Inclination data", LanguageHelper.CurrentLangId);

         /// <summary>
         /// Distance also appears in InspectionComparisonTranslations with the same key and
         /// default. The differing scope string keeps the two apart as distinct entries.
         /// </summary>
         public static string Start => Txt(CLASS_NAME, nameof(Start), "Start", LanguageHelper.CurrentLangId);
        public static string End => Txt(CLASS_NAME, nameof(End), "End", LanguageHelper.CurrentLangId);
        public static string Distance => Txt(CLASS_NAME, nameof(Distance), "Distance", LanguageHelper.CurrentLangId);
        public static string FromNode => Txt(CLASS_NAME, nameof(FromNode), "From Node", LanguageHelper.CurrentLangId);
        public static string ToNode => Txt(CLASS_NAME, nameof(ToNode), "To Node", LanguageHelper.CurrentLangId);
        public static string Depth => Txt(CLASS_NAME, nameof(Depth), "Depth", LanguageHelper.CurrentLangId);
        public static string CoverLevel => Txt(CLASS_NAME, nameof(CoverLevel), "Cover Level", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The fitting and fixed-scale entries are option labels only. Minimum and Maximum are
        /// plain words here, not values.
        /// </summary>
        public static string FitToTestLength => Txt(CLASS_NAME, nameof(FitToTestLength), "Fit to test length", LanguageHelper.CurrentLangId);
        public static string FitToAltitudes => Txt(CLASS_NAME, nameof(FitToAltitudes), "Fit to altitudes", LanguageHelper.CurrentLangId);
        public static string DrawPositionAtFixedScale => Txt(CLASS_NAME, nameof(DrawPositionAtFixedScale), "Draw position at a fixed scale", LanguageHelper.CurrentLangId);
        public static string DrawAltitudeAtFixedScale => Txt(CLASS_NAME, nameof(DrawAltitudeAtFixedScale), "Draw altitude at a fixed scale", LanguageHelper.CurrentLangId);
        public static string DrawInclinationAtFixedScale => Txt(CLASS_NAME, nameof(DrawInclinationAtFixedScale), "Draw inclination at a fixed scale", LanguageHelper.CurrentLangId);
        public static string Minimum => Txt(CLASS_NAME, nameof(Minimum), "Minimum", LanguageHelper.CurrentLangId);
        public static string Maximum => Txt(CLASS_NAME, nameof(Maximum), "Maximum", LanguageHelper.CurrentLangId);
        public static string PipeAltitude => Txt(CLASS_NAME, nameof(PipeAltitude), "Pipe Altitude", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Each class letter has both a Class title and an Out title under separate nameof keys.
        /// ResetClass is its own entry as well.
        /// </summary>
        public static string ResetClass => Txt(CLASS_NAME, nameof(ResetClass), "Reset class", LanguageHelper.CurrentLangId);
        public static string TitleClassA => Txt(CLASS_NAME, nameof(TitleClassA), "Class A", LanguageHelper.CurrentLangId);
        public static string TitleClassB => Txt(CLASS_NAME, nameof(TitleClassB), "Class B", LanguageHelper.CurrentLangId);
        public static string TitleClassC => Txt(CLASS_NAME, nameof(TitleClassC), "Class C", LanguageHelper.CurrentLangId);
        public static string TitleOutA => Txt(CLASS_NAME, nameof(TitleOutA), "Out A", LanguageHelper.CurrentLangId);
        public static string TitleOutB => Txt(CLASS_NAME, nameof(TitleOutB), "Out B", LanguageHelper.CurrentLangId);
        public static string TitleOutC => Txt(CLASS_NAME, nameof(TitleOutC), "Out C", LanguageHelper.CurrentLangId);
    }
}
