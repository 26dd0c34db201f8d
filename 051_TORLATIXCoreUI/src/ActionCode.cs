/*
 * Holds the string codes that key each ActionItem in ActionButtonsControl, where adding a second
 * item with an already used code makes Add throw, so two items from factories sharing a code, such
 * as CreateAddItem and CreateAddFromParcelItem, cannot sit on one control.
 */
namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Standard system action codes
    /// </summary>
    public class ActionCode
    {
        // Standard actions:
        public const string Add = "ACTION_ADD";
        public const string Edit = "ACTION_EDIT";
        /// <summary>
        /// Lookups use only the string value, and GetItem, Enable and Disable do nothing harmful
        /// for a code never added: they return null or change nothing.
        /// </summary>
        public const string Delete = "ACTION_DEL";
        public const string Copy = "ACTION_COPY";
        public const string Paste = "ACTION_PASTE";
        public const string Multiple = "ACTION_MULTIPLE";
        public const string NewInspection = "ACTION_NEW_INSPECTION";
        public const string NewInspectionRevert = "ACTION_NEW_INSPECTION_REVERT";
        public const string Filter = "ACTION_FILTER";
        public const string Export = "ACTION_EXPORT";
        public const string SaveLayout = "ACTION_SAVE_LAYOUT";
        public const string ClearLayout = "ACTION_CLEAR_LAYOUT";
        public const string Save = "ACTION_SAVE";
        public const string Cancel = "ACTION_CANCEL";
        /// <summary>
        /// Values need not share the ACTION_ prefix, since keys match case-sensitively on the whole
        /// string.
        /// </summary>
        public const string TransferData = "TRANSFER_DATA";       
        public const string Wizard = "ACTION_WIZARD";
        public const string GoToMainLine = "ACTION_GO_TO_MAIN_LINE";
        public const string SetDefault = "ACTION_SET_DEFAULT";
        public const string ApplyPreset = "ACTION_APPLY_PRESET";
        /// <summary>
        /// The four navigation codes differ, so all four items can be added to one control
        /// together.
        /// </summary>
        public const string MoveToFirst = "ACTION_GOTO_FIRST";
        public const string MoveToPrevious = "ACTION_GOTO_PREVIOUS";
        public const string MoveToNext = "ACTION_GOTO_NEXT";
        public const string MoveToLast = "ACTION_GOTO_LAST";
        public const string FilterSelected = "ACTION_FILTER_SELECTED";
        public const string FlipDirection = "ACTION_FLIP_DIRECTION";
        public const string FlipInspectionDirection = "ACTION_FLIP_INSPECTION_DIRECTION";
    }
}
