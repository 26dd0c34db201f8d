/*
 * Describes the outcome of one import step as a type code plus the package or file it concerns,
 * and turns it into a user-facing message. ToString picks a Translation.Msg call by the error
 * type, passing this class's full name, a key equal to the enum member's name, a default English
 * text and ResourceName for its {0} placeholder. New fills the two usual fields, and
 * AdditionalErrorInfo can be set afterwards to add a detail in parentheses.
 */
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Drone.Import
{
    /// <summary>
    /// Outcome of one import step: the kind of problem, the file or package it concerns and an
    /// optional detail. ToString gives the message shown to the user.
    /// </summary>
    public class ImportError
    {
        /// <summary>
        /// Passed with every key to Translation.Msg, so each text is looked up under this name plus
        /// the member-named key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Drone.Import.ImportError";

        /// <summary>
        /// Every member except FFMPEG_PROCESS_FAILED has its own case in ToString; that one is
        /// reached through the default branch.
        /// </summary>
        public enum ErrorType
        {
            NO_ERROR,
            PARTIALLY,
            NO_EFLY_FOUND,
            IMPORT_FILES_NOT_FOUND,
            MISSING_TAGS,
            MISSING_SECTION_NAME,
            NO_STARTANDEND,
            FLIGHT_ALREADY_EXISTS,
            POI_MISSING,
            MISSING_FFMPEG,
            FFMPEG_TIMEOUT,
            FFMPEG_PROCESS_FAILED
        }

        /// <summary>
        /// Defaults to NO_ERROR, so a freshly built instance reports no error.
        /// </summary>
        public ErrorType Error { get; set; } = ErrorType.NO_ERROR;
        public string ResourceName { get; set; }
        public string AdditionalErrorInfo { get; set; }

        /// <summary>
        /// Leaves AdditionalErrorInfo null, so ToString gives only the base text until a caller
        /// sets a detail.
        /// </summary>
        public static ImportError New(ErrorType error, string resourceName)
        {
            return new ImportError { Error = error, ResourceName = resourceName };
        }

        public override string ToString()
        {
            string text;
            // Any value without its own case, including an out-of-range integer cast to ErrorType,
            // falls into default and gets the video-combining message.
            switch (Error)
            {
                case ErrorType.NO_ERROR: text = Translation.Msg(CLASS_NAME, "NO_ERROR", "No error"); break;
                case ErrorType.PARTIALLY: text = Translation.Msg(CLASS_NAME, "PARTIALLY", "Partially done: {0}", ResourceName); break;
                case ErrorType.NO_EFLY_FOUND: text = Translation.Msg(CLASS_NAME, "NO_EFLY_FOUND", "No .efly file found in {0}", ResourceName); break;
                case ErrorType.IMPORT_FILES_NOT_FOUND: text = Translation.Msg(CLASS_NAME, "IMPORT_FILES_NOT_FOUND", "Import files not found: {0}", ResourceName); break;
                case ErrorType.MISSING_TAGS: text = Translation.Msg(CLASS_NAME, "MISSING_TAGS", "No start and stop inspection tags found in {0}", ResourceName); break;
                case ErrorType.MISSING_SECTION_NAME: text = Translation.Msg(CLASS_NAME, "MISSING_SECTION_NAME", "No flight name found in {0}", ResourceName); break;
                case ErrorType.NO_STARTANDEND: text = Translation.Msg(CLASS_NAME, "NO_STARTANDEND", "No start and end point found in {0}", ResourceName); break;
                case ErrorType.FLIGHT_ALREADY_EXISTS: text = Translation.Msg(CLASS_NAME, "FLIGHT_ALREADY_EXISTS", "Section {0} already exists; the flight was not imported", ResourceName); break;
                case ErrorType.POI_MISSING: text = Translation.Msg(CLASS_NAME, "POI_MISSING", "Point of interest missing: {0}", ResourceName); break;
                case ErrorType.MISSING_FFMPEG: text = Translation.Msg(CLASS_NAME, "MISSING_FFMPEG", "ffmpeg not found: {0}", ResourceName); break;
                case ErrorType.FFMPEG_TIMEOUT: text = Translation.Msg(CLASS_NAME, "FFMPEG_TIMEOUT", "ffmpeg stopped responding: {0}", ResourceName); break;
                default: text = Translation.Msg(CLASS_NAME, "FFMPEG_PROCESS_FAILED", "Combining the videos failed {0}", ResourceName); break;
            }
            // Example with the default texts: NO_EFLY_FOUND, ResourceName "pkg1" and detail "x"
            // give "No .efly file found in pkg1 (x)"; a null or empty detail gives the text alone.
            return string.IsNullOrEmpty(AdditionalErrorInfo) ? text : text + " (" + AdditionalErrorInfo + ")";
        }
    }
}
