/*
 * Sets up a grid cell holding a macro action's value to match the input kind of its action type.
 * ApplyMacroActionValueInputType first resets the cell to white and editable. It then either drops
 * any list for free text, builds a drop-down from key/label pairs and reconciles the current value
 * with it, or blanks and greys the cell. The same cell is returned so calls can be chained.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public static class MacroActionUltraGridCellExtentions
    {
        public static UltraGridCell ApplyMacroActionValueInputType(this UltraGridCell inputCell, MacroActionValueInputType inputType, IDictionary<string, string> selectionValues = null)
        {
            // The cell is reset to editable first so one switched away from Disabled does not stay
            // grey and locked; DisableInput overrides this afterwards.
            inputCell.Appearance.BackColor = Color.White;
            inputCell.Activation = Activation.AllowEdit;

            switch (inputType)
            {
                case MacroActionValueInputType.Default:
                    ApplyDefaultInput(inputCell);
                    break;
                case MacroActionValueInputType.Select:
                    ApplySelectInput(inputCell, selectionValues);
                    break;
                case MacroActionValueInputType.Disabled:
                    DisableInput(inputCell);
                    break;
                default:
                    break;
            }

            return inputCell;
        }

        private static void ApplyDefaultInput(UltraGridCell valueCell)
        {
            valueCell.ValueList = null;
            valueCell.Style = ColumnStyle.Default;
            // A null value becomes empty text, while an existing value is kept.
            valueCell.Value ??= string.Empty;
        }

        private static void ApplySelectInput(UltraGridCell valueCell, IDictionary<string, string> values)
        {
            valueCell.Style = ColumnStyle.DropDownList;

            // Builds a new ValueList with one item per dictionary entry, using the key as data
            // value and the entry value as display text. An empty dictionary yields an empty list,
            // and a null dictionary yields null.
            var actionValueList = valueCell.ValueList = values?.Aggregate(new ValueList(), (valueList, next) =>
            {
                valueList?.ValueListItems.Add(next.Key, next.Value);
                return valueList;
            });

            // With no selection dictionary the cell still gets an empty list, so it shows as an
            // empty drop-down.
            if (actionValueList == null)
            {
                valueCell.ValueList = new ValueList();
                return;
            }

            // This acts only when the list has items and reports no selected item. An empty value
            // then takes the first item's key, and a value that is not among the keys is cleared.
            if (valueCell.ValueList?.ItemCount > 0 && valueCell.ValueList.SelectedItemIndex == -1)
            {
                if (string.IsNullOrWhiteSpace((string)valueCell.Value))
                {
                    valueCell.Value = ((ValueList)actionValueList).ValueListItems[0].DataValue;
                }
                else if (!values.Keys.Contains((string)valueCell.Value))
                {
                    valueCell.Value = string.Empty;
                }
            }
        }

        private static void DisableInput(UltraGridCell valueCell)
        {
            // The value is cleared so a type switched to Disabled keeps no value left over from
            // its previous input kind.
            valueCell.Value = string.Empty;
            valueCell.Appearance.BackColor = Color.LightGray;
            valueCell.Activation = Activation.Disabled;
        }
    }
}
