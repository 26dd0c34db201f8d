/*
 * Carries the column and row of a cell lookup. Both are fixed at construction, while CellValue and
 * Handled stay writable for a receiver to fill in.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class OnGetValueEventArgs : EventArgs
    {
        object? row;
        ShapeFieldDefinition column;

        public OnGetValueEventArgs(ShapeFieldDefinition column, object? row)
        {
            this.column = column;
            this.row = row;
        }

        public object? Row { get { return row; } }

        public ShapeFieldDefinition Column { get { return column; } }

        public object? CellValue { get; set; }

        public bool Handled { get; set; }
    }
}
