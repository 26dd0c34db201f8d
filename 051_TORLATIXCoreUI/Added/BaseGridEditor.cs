using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>The items of a grid editor's context menu, as ContextMenuArgs.ContextItem gives them.</summary>
    public enum GridEditorInsertableMenu
    {
        Insert,
        ClearCurrent,
        DeleteCurrent
    }

    /// <summary>The item of a grid editor's context menu that was clicked.</summary>
    public class ContextMenuArgs : EventArgs
    {
        public ContextMenuArgs(int contextItem)
        {
            ContextItem = contextItem;
        }

        public int ContextItem { get; }
    }

    /// <summary>Base of the grid editors; its context menu items under the names the list dialogs use.</summary>
    public class GridControlBase : UserControl
    {
        public enum ContextMenuItems
        {
            AddRow = GridEditorInsertableMenu.Insert,
            DeleteRow = GridEditorInsertableMenu.DeleteCurrent
        }
    }

    /// <summary>A grid column whose cells pick one of a list of AdvancedItems (shows Display, stores Value).</summary>
    public class AdvancedComboColumn : DataGridViewComboBoxColumn
    {
        public AdvancedComboColumn()
        {
            DisplayMember = nameof(AdvancedItem.Display);
            ValueMember = nameof(AdvancedItem.Value);
        }

        /// <summary>The images of the items (by their ImageIndex; kept: the cells show the items' texts).</summary>
        public ImageList ImageList { get; set; }
    }

    /// <summary>
    /// A grid bound to a list through Binding, with a navigator, a context menu to insert, clear or delete rows
    /// (handed to ContextMenuClick) and cell buttons: the cells of the ButtonCells columns show a button while they
    /// are edited, which raises CellButtonClick. The callers add the grid's columns themselves.
    /// </summary>
    public class BaseGridEditor : GridControlBase
    {
        private readonly BindingNavigator navigator;
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();
        private bool contextMenuVisible;

        public BaseGridEditor()
        {
            Binding = new BindingSource();
            Grid = new AdvancedGrid { Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = Binding, Name = "grid" };
            navigator = new BindingNavigator(true) { BindingSource = Binding, Dock = DockStyle.Top };
            Controls.Add(Grid);
            Controls.Add(navigator);
            AddMenuItem(Translation.Txt("TORLATIX.Core.UI.BaseGridEditor", "Insert", "Insert"), GridEditorInsertableMenu.Insert);
            AddMenuItem(Translation.Txt("TORLATIX.Core.UI.BaseGridEditor", "Clear", "Clear"), GridEditorInsertableMenu.ClearCurrent);
            AddMenuItem(Translation.Txt("TORLATIX.Core.UI.BaseGridEditor", "Delete", "Delete"), GridEditorInsertableMenu.DeleteCurrent);
            // A new list is bound anew, so that the columns the callers added show its rows.
            Binding.DataSourceChanged += (s, e) => MakeEditor();
            Grid.EditingControlShowing += ShowCellButton;
            Grid.ColumnAdded += (s, e) => { if (!RowSortingAllowed) e.Column.SortMode = DataGridViewColumnSortMode.NotSortable; };
        }

        public AdvancedGrid Grid { get; }

        public BindingSource Binding { get; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource { get => Binding.DataSource; set => Binding.DataSource = value; }

        /// <summary>The columns (by name) whose cells show a button while edited.</summary>
        public string[] ButtonCells { get; set; }

        public bool NavigatorVisible { get => navigator.Visible; set => navigator.Visible = value; }

        public bool ControlsAddAllowed { get => navigator.AddNewItem.Visible; set => navigator.AddNewItem.Visible = value; }

        public bool ControlsDeleteAllowed { get => navigator.DeleteItem.Visible; set => navigator.DeleteItem.Visible = value; }

        /// <summary>Whether the context menu offers Insert.</summary>
        public bool ControlsInsertAllowed { get => contextMenu.Items[0].Visible; set => contextMenu.Items[0].Visible = value; }

        /// <summary>Captions of the special functions (kept; the editor shows no special buttons).</summary>
        public string ControlsSpecial1 { get; set; }
        public string ControlsSpecial2 { get; set; }
        public string ControlsSpecial3 { get; set; }
        public string ControlsSpecial4 { get; set; }

        public bool GridAddAllowed { get => Grid.AllowUserToAddRows; set => Grid.AllowUserToAddRows = value; }

        public bool GridDeletellowed { get => Grid.AllowUserToDeleteRows; set => Grid.AllowUserToDeleteRows = value; }

        public bool CellReadOnly { get => Grid.ReadOnly; set => Grid.ReadOnly = value; }

        /// <summary>Whether the user may reorder the rows (kept).</summary>
        public bool EnableReorder { get; set; }

        /// <summary>Whether the column headers sort the rows (for the columns added from now on).</summary>
        public bool RowSortingAllowed { get; set; } = true;

        /// <summary>Whether the editor raises ContextMenuClick and CellButtonClick.</summary>
        public bool PerformEvents { get; set; } = true;

        public Orientation Orientation { get; set; }

        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        /// <summary>Whether a right click on the grid opens the context menu.</summary>
        public bool ContextMenuVisible
        {
            get => contextMenuVisible;
            set { contextMenuVisible = value; Grid.ContextMenuStrip = value ? contextMenu : null; }
        }

        /// <summary>Raised by Binding when the current row changed (the sender is the BindingSource).</summary>
        public event EventHandler CurrentChanged { add => Binding.CurrentChanged += value; remove => Binding.CurrentChanged -= value; }

        public event EventHandler<ContextMenuArgs> ContextMenuClick;

        public event EventHandler CellButtonClick;

        public event DataGridViewCellFormattingEventHandler CellFormatting { add => Grid.CellFormatting += value; remove => Grid.CellFormatting -= value; }

        public event DataGridViewCellEventHandler CellValueChanged { add => Grid.CellValueChanged += value; remove => Grid.CellValueChanged -= value; }

        public event DataGridViewRowPrePaintEventHandler RowPrePaint { add => Grid.RowPrePaint += value; remove => Grid.RowPrePaint -= value; }

        /// <summary>Binds the grid, with the columns added, to Binding again.</summary>
        public void MakeEditor()
        {
            Grid.DataSource = null;
            Grid.DataSource = Binding;
        }

        private void AddMenuItem(string text, GridEditorInsertableMenu item)
        {
            contextMenu.Items.Add(text, null, (s, e) => { if (PerformEvents) ContextMenuClick?.Invoke(this, new ContextMenuArgs((int)item)); });
        }

        private void ShowCellButton(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The button sits in the editing control (Mono's grid has no editing panel to hold it).
            foreach (var old in e.Control.Controls.OfType<Button>().Where(b => b.Name == "cellButton").ToList())
                e.Control.Controls.Remove(old);
            var column = Grid.CurrentCell?.OwningColumn;
            if (column == null || ButtonCells == null || !ButtonCells.Contains(column.Name))
                return;
            var button = new Button { Name = "cellButton", Text = "...", Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
            button.Click += (s, a) => { if (PerformEvents) CellButtonClick?.Invoke(this, EventArgs.Empty); };
            e.Control.Controls.Add(button);
        }
    }
}
