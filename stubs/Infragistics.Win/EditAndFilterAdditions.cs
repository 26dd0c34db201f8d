// Stand-in for Infragistics.Win (not served by any registry): what VX's grid editing and its draw and
// creation filters name. An editor's BeforeExitEditMode is raised by the grid stand-in when a cell of the
// editor's column leaves edit mode. A grid calls its creation filter for each row selector it numbers
// (a RowSelectorUIElement holding the number as a TextUIElement); the other stand-in controls draw with
// WinForms and build no element tree, so they keep a draw or creation filter without calling it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool forceExit) { IsForcingExit = forceExit; }
        /// <summary>Whether the exit happens whatever the handlers answer (the grid is closing the edit itself).</summary>
        public bool IsForcingExit { get; }
    }
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    public partial class EmbeddableEditorBase
    {
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        internal void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e) => BeforeExitEditMode?.Invoke(this, e);
    }

    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawBorders = 1, BeforeDrawFocus = 2, AfterDrawFocus = 4 }

    public struct UIElementDrawParams
    {
        public UIElementDrawParams(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        bool BeforeCreateChildElements(UIElement parent);
        void AfterCreateChildElements(UIElement parent);
    }

    public partial class UltraControlBase
    {
        public IUIElementDrawFilter DrawFilter { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }

        /// <summary>Whether the controls expose their elements to UI automation; the stand-in keeps the setting only.</summary>
        public static bool UIAutomationForCodedUITestingEnabled { get; set; }
    }

    public partial class ImageUIElement : UIElement
    {
        public ImageUIElement(Control control, Func<Point, Type, object> resolve, Point point) : base(control, resolve, point) { }
    }

    /// <summary>An element that shows a text, such as the number of a row selector.</summary>
    public partial class TextUIElement : UIElement
    {
        public TextUIElement(Control control, string text) : base(control) { Text = text; }
        public string Text { get; set; }
    }
}

namespace Infragistics.Win
{
    public enum CheckStyle { None, CheckBox, TriStateCheckBox }

    public partial interface IValueList
    {
        int ItemCount { get; }
        int SelectedItemIndex { get; }
        /// <summary>The data value of the item at the index.</summary>
        object GetValue(int index);
    }

    public partial class ValueListItemsCollection
    {
        /// <summary>The value list that holds these items.</summary>
        internal ValueList Owner { get; set; }

        public ValueList ValueList => Owner;
    }

    public partial class ValueListItem
    {
        /// <summary>The value list the item was added to.</summary>
        public ValueList ValueList { get; internal set; }

        /// <summary>The item's check box state when its list shows check boxes.</summary>
        public System.Windows.Forms.CheckState CheckState { get; set; }
    }

    public partial class ValueList
    {
        /// <summary>Whether the items show check boxes.</summary>
        public CheckStyle CheckBoxStyle { get; set; }

        /// <summary>The index of the selected item, -1 for none.</summary>
        public int SelectedIndex { get; set; } = -1;

        public ValueListItem SelectedItem => SelectedIndex >= 0 && SelectedIndex < ValueListItems.Count ? ValueListItems[SelectedIndex] : null;

        public int ItemCount => ValueListItems.Count;

        public int SelectedItemIndex => SelectedIndex;

        /// <summary>Index of the item whose display text equals text (ignoring case), or -1.</summary>
        public int FindStringExact(string text) => ValueListItems.IndexOf(FindByDisplayText(text));
    }
}

namespace Infragistics.Win
{
    public partial class EmbeddableEditorBase
    {
        private Control _editingControl;

        /// <summary>The control the text is typed into while a grid cell of this editor is edited (null otherwise).</summary>
        internal Control EditingControl
        {
            get => _editingControl;
            set
            {
                if (_editingControl != null)
                {
                    _editingControl.KeyUp -= OnEditingSelectionMoved;
                    _editingControl.MouseUp -= OnEditingSelectionMoved;
                }
                _editingControl = value;
                if (_editingControl != null)
                {
                    _editingControl.KeyUp += OnEditingSelectionMoved;
                    _editingControl.MouseUp += OnEditingSelectionMoved;
                }
            }
        }

        /// <summary>The value of the cell the editor stands on (set by the grid column that owns the editor).</summary>
        internal Func<object> CellValue { get; set; }

        /// <summary>Whether a typed text fits the owning column's type (set by the grid column).</summary>
        internal Func<string, bool> TextFits { get; set; }

        /// <summary>The value edited: while typing, what the typed text stands for (a value list item's data value, else the
        /// text); otherwise the value of the cell the editor stands on. Setting it shows its text in the editing box.</summary>
        public object Value
        {
            get
            {
                if (EditingControl == null) return CellValue?.Invoke();
                var text = EditingControl.Text;
                return ((this as EditorWithText)?.ValueList as ValueList)?.FindByDisplayText(text)?.DataValue ?? text;
            }
            set
            {
                var text = ((this as EditorWithText)?.ValueList as ValueList)?.FindByDataValue(value)?.DisplayText ?? value?.ToString() ?? string.Empty;
                if (EditingControl != null) EditingControl.Text = text;
            }
        }

        /// <summary>Whether the value being edited fits the cell (a typed text that converts to the column's type).</summary>
        public bool IsValid => EditingControl == null || TextFits == null || TextFits(EditingControl.Text);
    }

    public partial class EditorWithText
    {
        private TextBox _detached;

        /// <summary>The box the text is typed into: the grid's editing box while a cell is edited.</summary>
        public TextBox TextBox => EditingControl as TextBox ?? (_detached ??= new TextBox());

        /// <summary>The text typed so far.</summary>
        public string CurrentEditText => EditingControl?.Text ?? string.Empty;
    }
}
