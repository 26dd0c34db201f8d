// Stand-in for Infragistics.Win (not served by any registry): what VX's object edit grids ask of a cell's editor
// while it is edited: the selected text, the caret, the drop-down of a combo box editor (with its events) and
// leaving edit mode. The editor works on the grid's editing control; SelectionChanged is raised when a key or a
// click in it may have moved the selection.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class EmbeddableEditorBase
    {
        public event CancelEventHandler BeforeDropDown;
        public event EventHandler AfterDropDown;
        public event EventHandler AfterCloseUp;
        public event EventHandler SelectionChanged;

        private void OnEditingSelectionMoved(object sender, EventArgs e) => SelectionChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>Whether the editor shows selectable text (a text box or combo box is being edited).</summary>
        public bool SupportsSelectableText => EditingControl is TextBoxBase || EditingControl is ComboBox;

        /// <summary>The selected part of the text being edited; setting it replaces that part.</summary>
        public string SelectedText
        {
            get => (EditingControl as TextBoxBase)?.SelectedText ?? (EditingControl as ComboBox)?.SelectedText ?? string.Empty;
            set
            {
                if (EditingControl is TextBoxBase box) box.SelectedText = value ?? string.Empty;
                else if (EditingControl is ComboBox combo) combo.SelectedText = value ?? string.Empty;
            }
        }

        public bool IsDroppedDown => EditingControl is ComboBox combo && combo.DroppedDown;

        /// <summary>Whether the editor offers a drop-down list (a combo editor).</summary>
        public bool SupportsDropDown => this is EditorWithCombo;

        /// <summary>Opens the list of a combo box being edited (BeforeDropDown may cancel; AfterDropDown follows).</summary>
        public bool DropDown()
        {
            if (!(EditingControl is ComboBox combo) || combo.DroppedDown) return false;
            var args = new CancelEventArgs();
            BeforeDropDown?.Invoke(this, args);
            if (args.Cancel) return false;
            combo.DropDownClosed -= OnEditingCloseUp;
            combo.DropDownClosed += OnEditingCloseUp;
            combo.DroppedDown = true;
            AfterDropDown?.Invoke(this, EventArgs.Empty);
            return true;
        }

        private void OnEditingCloseUp(object sender, EventArgs e) => AfterCloseUp?.Invoke(this, EventArgs.Empty);

        /// <summary>Ends the editing of the grid cell: the typed value is kept, or dropped with cancel.</summary>
        public bool ExitEditMode(bool cancel, bool forceExit)
        {
            if (!(EditingControl is IDataGridViewEditingControl editing) || editing.EditingControlDataGridView == null) return false;
            var grid = editing.EditingControlDataGridView;
            return cancel ? grid.CancelEdit() && grid.EndEdit() : grid.EndEdit();
        }
    }

    public partial class EditorWithText
    {
        public bool IsInEditMode => EditingControl != null;

        public int SelectionStart
        {
            get => (EditingControl as TextBoxBase)?.SelectionStart ?? 0;
            set { if (EditingControl is TextBoxBase box) box.SelectionStart = Math.Max(0, Math.Min(value, box.TextLength)); }
        }

        public int SelectionLength
        {
            get => (EditingControl as TextBoxBase)?.SelectionLength ?? 0;
            set { if (EditingControl is TextBoxBase box) box.SelectionLength = Math.Max(0, Math.Min(value, box.TextLength - box.SelectionStart)); }
        }
    }

    public partial class EditorWithCombo
    {
        /// <summary>The index in the editor's value list of the item the edited text names, or -1.</summary>
        public int SelectedIndex
        {
            get
            {
                var list = ValueList as ValueList;
                var text = EditingControl?.Text;
                return list == null || text == null ? -1 : list.FindStringExact(text);
            }
        }
    }
}

namespace Infragistics.Win
{
    public partial class ValueList
    {
        /// <summary>A copy of the list and its items (data values, texts, tags), so changing one leaves the other as it is.</summary>
        public ValueList Clone()
        {
            var copy = new ValueList(Key) { DisplayStyle = DisplayStyle, SortStyle = SortStyle, MaxDropDownItems = MaxDropDownItems };
            foreach (ValueListItem item in ValueListItems)
                copy.ValueListItems.Add(new ValueListItem(item.DataValue, item.DisplayText) { Tag = item.Tag });
            return copy;
        }
    }
}

namespace Infragistics.Win
{
    public partial class ButtonUIElement : IDisposable
    {
        /// <summary>The element holds no resources; a control showing it drops it when its creation filter is taken away.</summary>
        public void Dispose()
        {
        }
    }
}

namespace Infragistics.Win
{
    /// <summary>When a control offers its ink (pen input) button; the stand-in shows none.</summary>
    public enum ShowInkButton { Default, Always, Never, WhenInkAvailable }
}

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>What a message box shows: caption, text, buttons and icon.</summary>
    public class UltraMessageBoxInfo
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public System.Windows.Forms.MessageBoxButtons Buttons { get; set; } = System.Windows.Forms.MessageBoxButtons.OK;
        public System.Windows.Forms.MessageBoxIcon Icon { get; set; } = System.Windows.Forms.MessageBoxIcon.None;
    }

    /// <summary>Shows message boxes (as WinForms message boxes) and answers the button pressed.</summary>
    public static class UltraMessageBoxManager
    {
        public static System.Windows.Forms.DialogResult Show(UltraMessageBoxInfo info)
        {
            return System.Windows.Forms.MessageBox.Show(info.Text, info.Caption, info.Buttons, info.Icon);
        }
    }
}

namespace Infragistics.Win
{
    public partial class ValueList
    {
        /// <summary>The data value of the item at the index (null outside the list).</summary>
        public object GetValue(int index) => index >= 0 && index < ValueListItems.Count ? ValueListItems[index].DataValue : null;
    }
}

namespace Infragistics.Win
{
    /// <summary>The box a grid cell's text is typed into while it is edited (the grid's editing control).</summary>
    public class EmbeddableTextBox : DataGridViewTextBoxEditingControl
    {
    }

    /// <summary>A text cell of the grid whose editing control is an EmbeddableTextBox.</summary>
    public class EmbeddableTextBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(EmbeddableTextBox);
    }
}
