/*
 * Carries the column, row and new value of a cell write. The constructor puts the value into
 * CellValue, so it starts as the incoming value, and CellValue and Handled stay writable.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class OnSetValueEventArgs : EventArgs
    {
        object? row;
        ShapeFieldDefinition column;
        object? cellValue;

        public OnSetValueEventArgs(ShapeFieldDefinition column, object? row, object? value)
        {
            this.column = column;
            this.row = row;
            CellValue = value;
        }

        public object? Row { get { return row; } }

        public ShapeFieldDefinition Column { get { return column; } }

        public object? CellValue { get; set; }

        public bool Handled { get; set; }
    }
}
