/*
 * Declares what the duplicates finder form exposes to its controller: events for user actions,
 * grid events carrying UltraWinGrid arguments, and the buttons, grid, progress bar, menu items and
 * asset-type check box that the controller reads or changes.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PluginDuplicatesFinder.Views
{
    public interface IDuplicatesFinderView
    {
        event EventHandler<EventArgs> ResolveAllEvent;
        event EventHandler<EventArgs> ResolveSingleEvent;
        event EventHandler<EventArgs> ResolveSelectedEvent;
        event EventHandler<EventArgs> RegenerateSectionKeys;
        event EventHandler<EventArgs> CloseEvent;
        event EventHandler<DoubleClickRowEventArgs> DoubleClickRowEvent;
        event EventHandler<InitializeLayoutEventArgs> GridInitializeLayoutEvent;
        event EventHandler<RowEventArgs> GridAfterRowExpanded;
        /// <summary>
        /// CancelEventArgs lets a handler set Cancel to stop the context menu from opening.
        /// </summary>
        event EventHandler<CancelEventArgs> ContextMenuOpening;
        event EventHandler<EventArgs> RenameEvent;
        event EventHandler<EventArgs> RefreshEvent;
        ProgressBar ProgressBar { get; }
        Button ResolveButton { get; }
        Button ResolveSelectedButton { get; }
        Button RegenerateSectionKeysButton { get; }
        Button CloseButton { get; }
        UltraGrid Grid { get; }
        Form MainForm { get; }
        ToolStripItem RenameToolStripItem { get; }
        ToolStripItem ResolveSelectedToolStripItem { get; }
        /// <summary>
        /// Exposed as the control itself, so the caller reads its Checked state directly.
        /// </summary>
        CheckBox ConsiderAssetType { get; }
    }
}
