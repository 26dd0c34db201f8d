// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the events of leaving a cell's edit
// mode. BeforeExitEditMode (the grid's and the column editor's) is raised before an edited cell takes its text;
// CellDataError when the text cannot be converted to the column's type (the handler decides whether the cell
// stays in edit mode or gets its original value back). The stand-in grid has no multi-cell copy and paste and
// raises no data error dialog, so BeforeMultiCellOperation and Error are declared for their handlers and raised
// by nothing here.
using System;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class CellDataErrorEventArgs : EventArgs
    {
        public CellDataErrorEventArgs(bool forceExit) { ForceExit = forceExit; }
        public bool ForceExit { get; }
        /// <summary>Whether the grid then shows its own error message (the stand-in shows it in a message box).</summary>
        public bool RaiseErrorEvent { get; set; } = true;
        public bool StayInEditMode { get; set; } = true;
        public bool RestoreOriginalValue { get; set; } = true;
    }
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    public enum MultiCellOperation { Copy, Cut, Delete, Paste, Undo, Redo }

    public partial class BeforeMultiCellOperationEventArgs : CancelEventArgs
    {
        public BeforeMultiCellOperationEventArgs(MultiCellOperation operation, SelectedCellsCollection cells) { Operation = operation; Cells = cells; }
        public MultiCellOperation Operation { get; }
        public SelectedCellsCollection Cells { get; }
    }
    public delegate void BeforeMultiCellOperationEventHandler(object sender, BeforeMultiCellOperationEventArgs e);

    public partial class MultiCellOperationErrorInfo
    {
        public MultiCellOperationErrorInfo(MultiCellOperation operation) { Operation = operation; }
        public MultiCellOperation Operation { get; }
    }

    public partial class ErrorEventArgs : CancelEventArgs
    {
        public ErrorEventArgs(MultiCellOperationErrorInfo info) { MultiCellOperationErrorInfo = info; }
        public MultiCellOperationErrorInfo MultiCellOperationErrorInfo { get; }
    }
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    public abstract partial class UltraGridBase
    {
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event CellDataErrorEventHandler CellDataError;
        public event BeforeMultiCellOperationEventHandler BeforeMultiCellOperation;
        public event ErrorEventHandler Error;

        /// <summary>Raises BeforeExitEditMode on the grid and on the cell column's editor; false when a handler keeps the cell in edit mode.</summary>
        protected bool OnBeforeExitEditMode(UltraGridCell cell, bool forceExit)
        {
            var args = new BeforeExitEditModeEventArgs(forceExit);
            BeforeExitEditMode?.Invoke(this, args);
            cell?.Column.Editor.OnBeforeExitEditMode(args);
            return forceExit || !args.Cancel;
        }

        /// <summary>Raises CellDataError for text the cell's column cannot take.</summary>
        protected CellDataErrorEventArgs OnCellDataError(bool forceExit)
        {
            var args = new CellDataErrorEventArgs(forceExit);
            CellDataError?.Invoke(this, args);
            return args;
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The row selector of a row, as the grid hands it to a creation filter.</summary>
    public partial class RowSelectorUIElement : UIElement
    {
        internal RowSelectorUIElement(System.Windows.Forms.Control control, UltraGridRow row)
            : base(control, (point, type) => type.IsInstanceOfType(row) ? row : null, System.Drawing.Point.Empty) { }
    }
}
