/*
 * Supplies the button captions and step texts of a guided tour: a welcome slide, then pointers to
 * account options, search and import, then project, pipe graph, observation and video player
 * steps. Each property is expression-bodied and recomputes on every read by calling Tip or Txt.
 * Each call passes the fixed scope string, the property's own name as key via nameof, an English
 * default and the current LanguageHelper.CurrentLangId. The properties share no state besides the
 * scope constant and can be read in any order.
 */
using Web.Translations.Helpers;
using static TORLATIX.Core.Translation;

namespace Web.Translations
{
    /// <summary>
    /// A static class, so it cannot be instantiated and every text is read through the type name.
    /// </summary>
    public static class GuidedTourTranslations
    {
        /// <summary>
        /// The scope string names a namespace other than Web.Translations, where this class is
        /// declared. Since it is a literal, where the type lives has no effect on the pair sent to
        /// Txt and Tip. Editing it moves every entry below to a new scope at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.GuidedTourTranslations";

        /// <summary>
        /// The three tour buttons call Tip rather than Txt, with the same argument order; every
        /// other property in this class uses Txt.
        /// </summary>
        public static string NextButton => Tip(CLASS_NAME, nameof(NextButton), "Next", LanguageHelper.CurrentLangId);
        public static string BackButton => Tip(CLASS_NAME, nameof(BackButton), "Back", LanguageHelper.CurrentLangId);
        public static string DoneButton => Tip(CLASS_NAME, nameof(DoneButton), "Done", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Renaming any of these properties changes the key that nameof feeds to Txt, so the call
        /// then asks for an entry under the new name instead of the old one.
        /// </summary>
        public static string IntroWelcomeSlideTitle => Txt(CLASS_NAME, nameof(IntroWelcomeSlideTitle), "Hello & welcome to ValvaRia WEB", LanguageHelper.CurrentLangId);
        public static string IntroWelcomeSlideDescription => Txt(CLASS_NAME, nameof(IntroWelcomeSlideDescription), "Let us guide you through the basic functions of ValvaRia WEB", LanguageHelper.CurrentLangId);

        public static string IntroAccountInfo => Txt(CLASS_NAME, nameof(IntroAccountInfo), "Click here to access account options", LanguageHelper.CurrentLangId);
        public static string IntroRunTutorial => Txt(CLASS_NAME, nameof(IntroRunTutorial), "To run tutrorial later click here", LanguageHelper.CurrentLangId);
        public static string IntroCloseTutorial => Txt(CLASS_NAME, nameof(IntroCloseTutorial), "If you want to skip this tutorial, you can close it now.", LanguageHelper.CurrentLangId);

        public static string IntroSearchProjects => Txt(CLASS_NAME, nameof(IntroSearchProjects), "Use search to find projects", LanguageHelper.CurrentLangId);

        public static string IntroUploadStart => Txt(CLASS_NAME, nameof(IntroUploadStart), "To upload some projects use Import feature", LanguageHelper.CurrentLangId);
        public static string IntroUploadDropFiles => Txt(CLASS_NAME, nameof(IntroUploadDropFiles), "Just drop project files here to import", LanguageHelper.CurrentLangId);

        public static string ProjectButtonFeatures => Txt(CLASS_NAME, nameof(ProjectButtonFeatures), "Click Project button to view project summary and documents", LanguageHelper.CurrentLangId);

        public static string ProjectSummary => Txt(CLASS_NAME, nameof(ProjectSummary), "Display project summary", LanguageHelper.CurrentLangId);
        public static string ProjectDocuments => Txt(CLASS_NAME, nameof(ProjectDocuments), "View project documents", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The bracketed qualifiers are part of the default text itself and form a single entry
        /// with it, rather than being separate keys.
        /// </summary>
        public static string ProjectMap => Txt(CLASS_NAME, nameof(ProjectMap), "Show GIS data on map (if available)", LanguageHelper.CurrentLangId);
        public static string ProjectSectionOptions => Txt(CLASS_NAME, nameof(ProjectSectionOptions), "Show section options", LanguageHelper.CurrentLangId);
        public static string ProjectShowPipe => Txt(CLASS_NAME, nameof(ProjectShowPipe), "Click to display pipe graph (if hidden)", LanguageHelper.CurrentLangId);
        public static string ProjectPipeDrag => Txt(CLASS_NAME, nameof(ProjectPipeDrag), "Drag slider to jump to observation", LanguageHelper.CurrentLangId);
        public static string ProjectInspectionGallery => Txt(CLASS_NAME, nameof(ProjectInspectionGallery), "Click to show inspection gallery", LanguageHelper.CurrentLangId);
        public static string ProjectInspectionPictures => Txt(CLASS_NAME, nameof(ProjectInspectionPictures), "View inspection pictures", LanguageHelper.CurrentLangId);

        public static string ProjectObservationClick => Txt(CLASS_NAME, nameof(ProjectObservationClick), "Click to select an observation & queue video", LanguageHelper.CurrentLangId);
        public static string ProjectObservationImageHover => Txt(CLASS_NAME, nameof(ProjectObservationImageHover), "Hover over picture icon to preview picture or click to open", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The whole multi-clause instruction is one default text under one key.
        /// </summary>
        public static string ProjectVideoPlayerControls => Txt(CLASS_NAME, nameof(ProjectVideoPlayerControls), "Hover mouse pointer over video window & use keyborad navigation arrow keys to fast forward or rewind video", LanguageHelper.CurrentLangId);
    }
}
