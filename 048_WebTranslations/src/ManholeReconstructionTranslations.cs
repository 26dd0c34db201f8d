/*
 * Supplies the localized texts for a 3D manhole reconstruction viewer: loading and status
 * messages, tool button captions, reference distance and clock prompts, export and unfolded-view
 * errors, and an unsaved-changes dialog. Each static getter calls the imported Txt with
 * CLASS_NAME, a key, an English text and LanguageHelper.CurrentLangId, so the result follows the
 * language current at the moment of the read. The getters only return text; checking inputs and
 * substituting placeholders that the prompts describe is left to the callers.
 */
namespace Web.Translations
{
    using static TORLATIX.Core.Translation;

    using Web.Translations.Helpers;

    public class ManholeReconstructionTranslations
    {
        #region Contants
        /// <summary>
        /// Every getter passes this same scope string, and it is paired here with generic keys such
        /// as Title, Error and Loading.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManholeReconstructionTranslations";
        #endregion

        #region Properties
        /// <summary>
        /// Keys built with nameof equal the property name, so renaming Title, Error or Loading also
        /// renames the key sent to Txt.
        /// </summary>
        public static string Title
        {
            get { return Txt(CLASS_NAME, nameof(Title), "Manhole 3D reconstruction", LanguageHelper.CurrentLangId); }
        }
        public static string ShowReconstruction
        {
            get { return Txt(CLASS_NAME, nameof(ShowReconstruction), "Show 3D reconstruction", LanguageHelper.CurrentLangId); }
        }
        public static string Error
        {
            get { return Txt(CLASS_NAME, nameof(Error), "Cannot load 3D manhole reconstruction", LanguageHelper.CurrentLangId); }
        }
        public static string Loading
        {
            get { return Txt(CLASS_NAME, nameof(Loading), "Loading", LanguageHelper.CurrentLangId); }
        }
        public static string RunReconstruction
        {
            get { return Txt(CLASS_NAME, nameof(RunReconstruction), "Run manhole reconstruction", LanguageHelper.CurrentLangId); }
        }
        public static string ReconstructionInProgress
        {
            get { return Txt(CLASS_NAME, nameof(ReconstructionInProgress), "Manhole reconstruction in progress", LanguageHelper.CurrentLangId); }
        }
        public static string CheckingReconstructionStatus
        {
            get { return Txt(CLASS_NAME, nameof(CheckingReconstructionStatus), "Checking reconstruction status", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// Success and failure are separate keys. The getters do not know whether a start
        /// succeeded, so the caller picks which one to read.
        /// </summary>
        public static string ReconstructionStartSuccess
        {
            get { return Txt(CLASS_NAME, nameof(ReconstructionStartSuccess), "Manhole reconstruction started", LanguageHelper.CurrentLangId); }
        }
        public static string ReconstructionStartFailed
        {
            get { return Txt(CLASS_NAME, nameof(ReconstructionStartFailed), "Manhole reconstruction failed to start", LanguageHelper.CurrentLangId); }
        }
        public static string ReconstructionFinished
        {
            get { return Txt(CLASS_NAME, nameof(ReconstructionFinished), "Manhole reconstruction finished", LanguageHelper.CurrentLangId); }
        }
        public static string MeasureDistance
        {
            get { return Txt(CLASS_NAME, nameof(MeasureDistance), "Measure distance", LanguageHelper.CurrentLangId); }
        }
        public static string ClearMeasurements
        {
            get { return Txt(CLASS_NAME, nameof(ClearMeasurements), "Clear measurements", LanguageHelper.CurrentLangId); }
        }
        public static string ResetCamera
        {
            get { return Txt(CLASS_NAME, nameof(ResetCamera), "Reset camera position", LanguageHelper.CurrentLangId); }
        }
        public static string SetClock
        {
            get { return Txt(CLASS_NAME, nameof(SetClock), "Set clock", LanguageHelper.CurrentLangId); }
        }
        public static string SetZeroPoint
        {
            get { return Txt(CLASS_NAME, nameof(SetZeroPoint), "Set zero point", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key is SetDepth, but the English text describes calculating depth and updating the
        /// database; the key stays tied to the property name, not to the text.
        /// </summary>
        public static string SetDepth
        {
            get { return Txt(CLASS_NAME, nameof(SetDepth), "Calculate depth (update DB)", LanguageHelper.CurrentLangId); }
        }
        public static string NodePartMeasurement
        {
            get { return Txt(CLASS_NAME, nameof(NodePartMeasurement), "Node part auto measurement", LanguageHelper.CurrentLangId); }
        }
        public static string ShiftImage
        {
            get { return Txt(CLASS_NAME, nameof(ShiftImage), "Shift the image", LanguageHelper.CurrentLangId); }
        }
        public static string DrawCircleLateral
        {
            get { return Txt(CLASS_NAME, nameof(DrawCircleLateral), "Draw circle lateral", LanguageHelper.CurrentLangId); }
        }
        public static string ReverseVerticalAxis
        {
            get { return Txt(CLASS_NAME, nameof(ReverseVerticalAxis), "Rotate the scale on Y axis", LanguageHelper.CurrentLangId); }
        }
        public static string DrawRectangle
        {
            get { return Txt(CLASS_NAME, nameof(DrawRectangle), "Draw rectangle", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The six reference distance and clock keys are lowercase-initial literals, so they differ
        /// from the property names and do not follow renames.
        /// </summary>
        public static string ReferenceDistance
        {
            get { return Txt(CLASS_NAME, "referenceDistance", "Reference distance", LanguageHelper.CurrentLangId); }
        }
        public static string ReferenceDistanceInput
        {
            // The prompt names millimetres as the input unit; the getter only returns this text
            // and parses nothing.
            get { return Txt(CLASS_NAME, "referenceDistanceInput", "Enter reference distance (mm):", LanguageHelper.CurrentLangId); }
        }
        public static string ReferenceDistanceInvalidInput
        {
            get { return Txt(CLASS_NAME, "referenceDistanceInvalidInput", "Invalid distance value: number required", LanguageHelper.CurrentLangId); }
        }
        public static string ReferenceClock
        {
            get { return Txt(CLASS_NAME, "referenceClock", "Reference clock", LanguageHelper.CurrentLangId); }
        }
        public static string ReferenceClockInput
        {
            get { return Txt(CLASS_NAME, "referenceClockInput", "Enter reference clock:", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The 1 to 12 range appears only in the message text. No value is checked here, so
        /// whatever code validates the clock value and this text have to be kept in step by hand.
        /// </summary>
        public static string ReferenceClockInvalidInput
        {
            get { return Txt(CLASS_NAME, "referenceClockInvalidInput", "Invalid clock value: requires integer from 1 to 12", LanguageHelper.CurrentLangId); }
        }
        public static string ExportReconstructionModel
        {
            get { return Txt(CLASS_NAME, nameof(ExportReconstructionModel), "Export reconstruction model", LanguageHelper.CurrentLangId); }
        }
        public static string ExportError
        {
            get { return Txt(CLASS_NAME, nameof(ExportError), "Cannot export 3D manhole model reconstruction", LanguageHelper.CurrentLangId); }
        }
        public static string ShowUnfolded
        {
            get { return Txt(CLASS_NAME, nameof(ShowUnfolded), "Show unfolded view", LanguageHelper.CurrentLangId); }
        }
        public static string UnfoldedTitle
        {
            get { return Txt(CLASS_NAME, nameof(UnfoldedTitle), "Unfolded view", LanguageHelper.CurrentLangId); }
        }
        public static string UnfoldedLoadFail
        {
            get { return Txt(CLASS_NAME, nameof(UnfoldedLoadFail), "Failed to load unfolded view", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The property name and key diverge: UnfoldedClearMeasurements looks up ClearImage, and
        /// the next property looks up CreateSelector, both as bare literals.
        /// </summary>
        public static string UnfoldedClearMeasurements
        {
            get { return Txt(CLASS_NAME, "ClearImage", "Clear image", LanguageHelper.CurrentLangId); }
        }
        public static string UnfoldedCreateSelector
        {
            get { return Txt(CLASS_NAME, "CreateSelector", "Create selector", LanguageHelper.CurrentLangId); }
        }
        public static string RescaleReconstructionTitle
        {
            get { return Txt(CLASS_NAME, nameof(RescaleReconstructionTitle), "Rescale reconstruction", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The text contains the literal token [[UNIT]], which this getter returns unreplaced; a
        /// caller substituting mm would show "Provide reference value for selected measurement in
        /// mm".
        /// </summary>
        public static string RescaleReconstructionMessage
        {
            get { return Txt(CLASS_NAME, nameof(RescaleReconstructionMessage), "Provide reference value for selected measurement in [[UNIT]]", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key keeps the exact spelling of the property name, InvalidReferanceValue, because
        /// nameof produces it, so editing the name changes the key.
        /// </summary>
        public static string InvalidReferanceValue
        {
            get { return Txt(CLASS_NAME, nameof(InvalidReferanceValue), "Reference value must be a positive number", LanguageHelper.CurrentLangId); }
        }
        public static string UnsavedNodeChangesWarningTitle
        {
            get { return Txt(CLASS_NAME, nameof(UnsavedNodeChangesWarningTitle), "Save changes?", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The warning is split across Message1 and Message2, each with its own key, so the two
        /// sentences are looked up and returned separately.
        /// </summary>
        public static string UnsavedNodeChangesWarningMessage1
        {
            get { return Txt(CLASS_NAME, nameof(UnsavedNodeChangesWarningMessage1), "You've made changes to node or its elements. Proceeding without saving will cause changes to be lost.", LanguageHelper.CurrentLangId); }
        }
        public static string UnsavedNodeChangesWarningMessage2
        {
            get { return Txt(CLASS_NAME, nameof(UnsavedNodeChangesWarningMessage2), "Do you wish to continue?", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key literal ends with a space character after UnsavedNodeChangesSaveAndContinue, so
        /// it is not equal to the property name and is passed to Txt exactly as written.
        /// </summary>
        public static string UnsavedNodeChangesSaveAndContinue
        {
            get { return Txt(CLASS_NAME, "UnsavedNodeChangesSaveAndContinue ", "Save and continue", LanguageHelper.CurrentLangId); }
        }
        #endregion
    }
}
