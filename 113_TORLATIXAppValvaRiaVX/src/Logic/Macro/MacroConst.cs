/*
 * Shared constants and helpers for the macro editor: grid column keys, translated action type
 * labels, the value choices per action type, and key-press-to-shortcut text. The selection lists
 * combine fixed MWL percentages or the current catalog's inspection-start op codes with an Ask
 * entry. They feed the drop-down built by the grid cell extensions.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public static class MacroConst
    {
        /// <summary>
        /// Static field initializers run in text order, so this must stay above
        /// MwlPercentageValues, which reads the text it produces. CLASS_NAME is a const and is
        /// therefore already available here.
        /// </summary>
        private static string AskSelectOptionText = Translation.Txt(CLASS_NAME, "AskSelectOption", "Ask");

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro";
        public const string ActionValueList = "ActionValueList";
        public const string ActionIdColumn = "ActionId";
        public const string ToolTipCollumn = "ToolTip";
        public const string ShortcutCollumn = "Shortcut";
        public const string IdCollumn = "Id";
        public const string IconCollumn = "Icon";
        public const string NameCollumn = "Name";
        public const string IsIconExistsColumn = "IsIconExists";
        public const string IconPathCollumn = "IconPath";
        public const string ExecuteWhenNewObservationCollumn = "ExecuteWhenNewObservation";
        public const string ActionGridColumnMoveUp = "MoveUp";
        public const string ActionGridColumnMoveDown = "MoveDown";
        public const string ActionGridColumnValue = "Value";
        public const string ActionGridColumnNumber = "Number";
        public const string ActionGridColumnActionId = "ActionId";
        /// <summary>
        /// This is the key for the Ask option among the set-observation choices; the MWL choices
        /// use the key "-1" for the same label instead.
        /// </summary>
        public const string ActionValueAskKey = "Ask";

        /// <summary>
        /// Range(-1, 101) yields -1 through 99, and keeping -1 plus multiples of 5 gives 21 keys.
        /// Key "-1" shows the Ask text, then "0" shows "0%", "5" shows "5%", and so on up to "95"
        /// showing "95%".
        /// </summary>
        public static readonly Dictionary<string, string> MwlPercentageValues =
            Enumerable.Range(-1, 101)
                .Where(i => i == -1 || i % 5 == 0)
                .ToDictionary(key => $"{key}", value => value == -1 ? AskSelectOptionText : $"{value}%");

        /// <summary>
        /// Gets the macro action types translations.
        /// </summary>
        public static Infragistics.Win.ValueListItem[] MacroActionTypeTranslations
        {
            // Each read builds a new array with freshly translated labels, pairing each listed
            // action type, as the data value, with its display text.
            get
            {
                return new Infragistics.Win.ValueListItem[]
                {
                    new Infragistics.Win.ValueListItem(MacroActionType.NoSpecified, Translation.Txt(CLASS_NAME, "NoSpecified", "")),
                    new Infragistics.Win.ValueListItem(MacroActionType.ShowObjectData, Translation.Txt(CLASS_NAME, "ShowObjectData", "Show object data")),
                    new Infragistics.Win.ValueListItem(MacroActionType.ShowProjectBar, Translation.Txt(CLASS_NAME, "ShowProjectBar", "Show project bar")),
                    new Infragistics.Win.ValueListItem(MacroActionType.ResetDistance, Translation.Txt(CLASS_NAME, "ResetDistance", "Reset distance (default to 0) ")),
                    new Infragistics.Win.ValueListItem(MacroActionType.StartVideoRecording, Translation.Txt(CLASS_NAME, "StartVideoRecording", "Start Video recording")),
                    new Infragistics.Win.ValueListItem(MacroActionType.StopVideoRecording, Translation.Txt(CLASS_NAME, "StopVideoRecording", "Stop Video recording")),
                    new Infragistics.Win.ValueListItem(MacroActionType.Wait, Translation.Txt(CLASS_NAME, "Wait", "Wait")),
                    new Infragistics.Win.ValueListItem(MacroActionType.StartForwardInclinationMeasurement, Translation.Txt(CLASS_NAME, "StartForwardInclinationMeasurement", "Start forward inclination measurement")),
                    new Infragistics.Win.ValueListItem(MacroActionType.StartBackwardInclinationMeasurement, Translation.Txt(CLASS_NAME, "StartBackwardInclinationMeasurement", "Start backward inclination measurement")),
                    new Infragistics.Win.ValueListItem(MacroActionType.EndInclinationMeasurement, Translation.Txt(CLASS_NAME, "EndInclinationMeasurement", "End inclination measurement")),
                    new Infragistics.Win.ValueListItem(MacroActionType.AddAmh, Translation.Txt(CLASS_NAME, "AddAmh", "Add AMH")),
                    new Infragistics.Win.ValueListItem(MacroActionType.AddMwl, Translation.Txt(CLASS_NAME, "AddMwl", "Add MWL")),
                    new Infragistics.Win.ValueListItem(MacroActionType.SetObservation, Translation.Txt(CLASS_NAME, "SetObservation", "Set new observation")),
                };
            }
        }

        /// <summary>
        /// A modifier list such as "Shift, Control" becomes "Shift+Control+", followed by the key.
        /// For example, Ctrl+S gives "Control+S", and F5 with no modifiers gives just "F5".
        /// </summary>
        public static string MapKeyToString(KeyEventArgs e) => string.Format("{0}{1}", ((int)e.Modifiers != 0) ? e.Modifiers.ToString().Replace(", ", "+") + "+" : "", e.KeyCode);

        /// <summary>
        /// For MWL this returns the shared MwlPercentageValues instance, the same object on every
        /// call, so changes to it affect all users. For set observation it returns a new dictionary
        /// of the catalog's op codes plus the Ask entry. Other types get null, which the grid cell
        /// turns into an empty list.
        /// </summary>
        public static IDictionary<string, string> GetMacroActionValueSelectionForType(MacroActionType type)
        {
            switch (type)
            {
                case MacroActionType.AddMwl:
                    return MwlPercentageValues;
                case MacroActionType.SetObservation:
                    // ToDictionary throws on a repeated op code, and the Add below throws if an op
                    // code equals the Ask key.
                    var opCodes = GetAvailableStartingOpCodes().ToDictionary(k => k.Code, k => k.Code);
                    opCodes.Add(ActionValueAskKey, AskSelectOptionText);
                    return opCodes;
                default:
                    return null;
            }
        }

        public enum ExecuteMacroFrom
        {
            Shortcut,
            Key,
            NewObservation
        }

        public static List<TORLATIX.ValvaRia.Standards.CatalogHelper.OpCode> GetAvailableStartingOpCodes()
        {
            // With no active form, or no current catalog, the list is empty; a catalog lacking the
            // inspection start flag key throws instead.
            return App.ValvaRia.VX.FormBase.ActiveForm?.CurrentCatalog
                ?.OpCodesPerCodeTypeFlag[TORLATIX.ValvaRia.Standards.CodeTypeFlag.InspectionStartType]
                    ?? new List<TORLATIX.ValvaRia.Standards.CatalogHelper.OpCode>();
        }
    }
}
