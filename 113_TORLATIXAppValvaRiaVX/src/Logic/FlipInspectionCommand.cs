/*
 * Toggles a grid's inspection direction cell between 1 and 2 as a command. The cell is fetched
 * again through the supplied lookup on every call, so no cell reference is held between calls.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class FlipInspectionCommand : ICommand
    {
        private readonly Func<string, UltraGridCell> _getGridCell;
        private readonly string _inspDirCellName = "INS_InspectionDir";
        public FlipInspectionCommand(Func<string, UltraGridCell> getGridCell)
        {
            _getGridCell = getGridCell;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            UltraGridCell? insDirCell = this._getGridCell(_inspDirCellName);
            if (int.TryParse(insDirCell?.Value?.ToString(), out int result))
            {
                // Only the values 1 and 2 enable the command. A missing cell, a null value or
                // non-numeric text gives false.
                return result == 1 || result == 2;
            }
            return false;
        }

        public void Execute(object? parameter)
        {
            UltraGridCell? insDirCell = this._getGridCell(_inspDirCellName);

            // The stored value is matched as an int: 1 becomes 2, 2 becomes 1, and any other
            // value, including a null cell, is left as it is.
            switch (insDirCell?.Value)
            {
                case 1:
                    insDirCell.Value = 2;
                    break;
                case 2:
                    insDirCell.Value = 1;
                    break;
            }
        }
    }
}
