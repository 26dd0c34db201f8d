// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): a grid column
// (bound to a property of the list items, or unbound) and its header.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class HeaderBase : Infragistics.Shared.SubObjectBase
    {
        private string _caption;

        internal UltraGridColumn OwnerColumn { get; set; }

        public string Caption
        {
            get => _caption ?? OwnerColumn?.PropertyDescriptor?.DisplayName ?? OwnerColumn?.Key ?? string.Empty;
            set { _caption = value; OwnerColumn?.Changed(); }
        }

        public Appearance Appearance { get; set; } = new Appearance();

        public string ToolTipText { get; set; }

        public int VisiblePosition { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Fixed { get; set; }
    }

    public partial class ColumnHeader : HeaderBase
    {
        public UltraGridColumn Column => OwnerColumn;

        public HeaderCheckBoxAlignment CheckBoxAlignment { get; set; }

        public HeaderCheckBoxSynchronization CheckBoxSynchronization { get; set; }

        public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }
    }

    public partial class RowLayoutColumnInfo
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public double WeightX { get; set; }
        public double WeightY { get; set; }
    }

    public partial class UltraGridColumn : Infragistics.Shared.KeyedSubObjectBase
    {
        private Type _dataType;
        private bool _hidden;
        private int _width = 100;
        private EmbeddableEditorBase _editor;

        /// <summary>A column the designer makes; its band's Columns.AddRange takes it.</summary>
        public UltraGridColumn(string key) : this(null, key, null) { DesignerMade = true; }

        public UltraGridColumn(string key, int visiblePosition) : this(key) { Header.VisiblePosition = visiblePosition; }

        public UltraGridColumn(string key, int visiblePosition, int? valueListIndex) : this(key, visiblePosition) { }

        public UltraGridColumn(string key, int visiblePosition, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden)
            : this(key, visiblePosition)
        {
            SortIndicator = sortIndicator;
            Hidden = hidden;
        }

        internal bool DesignerMade { get; }

        internal UltraGridColumn(UltraGridBand band, string key, PropertyDescriptor descriptor)
        {
            Band = band;
            Key = key;
            PropertyDescriptor = descriptor;
            Header = new ColumnHeader { OwnerColumn = this };
        }

        /// <summary>The item property the column shows; null for an unbound column.</summary>
        public PropertyDescriptor PropertyDescriptor { get; internal set; }

        public bool IsBound => PropertyDescriptor != null;

        public UltraGridBand Band { get; internal set; }

        public int Index { get; internal set; }

        public ColumnHeader Header { get; }

        public Type DataType
        {
            get => _dataType ?? PropertyDescriptor?.PropertyType ?? typeof(string);
            set { _dataType = value; Changed(); }
        }

        public bool Hidden
        {
            get => _hidden;
            set { _hidden = value; Changed(); }
        }

        public int Width
        {
            get => _width;
            set { _width = value; Changed(); }
        }

        public int MinWidth { get; set; }

        public int MaxWidth { get; set; }

        public Appearance CellAppearance { get; set; } = new Appearance();

        public Activation CellActivation { get; set; }

        public CellClickAction CellClickAction { get; set; }

        public DefaultableBoolean AllowRowFiltering { get; set; }

        public DefaultableBoolean CellMultiLine { get; set; }

        public DefaultableBoolean AutoEditMode { get; set; }

        public CellDisplayStyle CellDisplayStyle { get; set; }

        /// <summary>The caption in the column chooser; the header caption when not set.</summary>
        public string ColumnChooserCaption
        {
            get => _columnChooserCaption ?? Header.Caption;
            set => _columnChooserCaption = value;
        }
        private string _columnChooserCaption;

        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();

        public Nullable Nullable { get; set; }

        public SortIndicator SortIndicator { get; set; }

        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }

        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        public ColumnStyle Style { get; set; }

        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        public IValueList ValueList { get; set; }

        public string Format { get; set; }

        public IFormatProvider FormatInfo { get; set; }

        /// <summary>The input mask; a column with one edits its cells in an EditorWithMask.</summary>
        public string MaskInput { get => _maskInput; set { _maskInput = value; if (_editor?.GetType() == typeof(EditorWithText) || _editor is EditorWithMask) _editor = null; } }
        private string _maskInput;

        public int MaxLength { get; set; }

        public int MinLength { get; set; }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public object DefaultCellValue { get; set; }

        public string NullText { get; set; }

        
        /// <summary>A control that provides the cell editor (for example an editor with buttons).</summary>
        public object EditorComponent
        {
            get => _editorComponent;
            set { _editorComponent = value; _editor = null; }
        }
        private object _editorComponent;

        /// <summary>The editor the cells use: a plain text editor unless the style or an editor component asks otherwise.</summary>
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (_editor != null) return _editor;
                if (_editorComponent is IProvidesEmbeddableEditor p) return Own(p.Editor);
                if (ValueList != null) return Own(new EditorWithCombo { ValueList = ValueList });
                if (!string.IsNullOrEmpty(MaskInput)) return Own(new EditorWithMask());
                return Own(new EditorWithText());
            }
            set => Own(value);
        }

        /// <summary>Makes the editor this column's: its value is the active cell's of this column, a typed text fits when it converts to the column's type.</summary>
        private EmbeddableEditorBase Own(EmbeddableEditorBase editor)
        {
            _editor = editor;
            if (editor == null) return null;
            editor.CellValue = () => Band?.Layout?.Grid is UltraGridBase grid && grid.EditedCell is UltraGridCell cell && cell.Column == this ? grid.EnteredValue(cell) : null;
            editor.TextFits = text =>
            {
                if ((ValueList as ValueList)?.FindByDisplayText(text) != null) return true;
                try { UltraGridCell.ConvertTo(text, DataType); return true; }
                catch (Exception) { return false; }
            };
            return editor;
        }

        /// <summary>Whether a user may change the cells of this column.</summary>
        internal bool IsEditable
        {
            get
            {
                if (CellActivation != Activation.AllowEdit) return false;
                if (PropertyDescriptor != null && PropertyDescriptor.IsReadOnly) return false;
                return Band.Resolve(o => o.AllowUpdate, DefaultableBoolean.Default) != DefaultableBoolean.False;
            }
        }

        /// <summary>Text shown for a value: a value list's display text, else the formatted value.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText ?? string.Empty;
            if (ValueList != null)
            {
                int index = -1;
                var text = ValueList.GetText(value, ref index);
                if (index >= 0) return text;
            }
            if (!string.IsNullOrEmpty(Format) && value is IFormattable f)
                return f.ToString(Format, FormatInfo);
            return Convert.ToString(value);
        }

        internal void Changed() => Band?.Layout?.Grid.OnColumnsChanged();

        /// <summary>
        /// This stub's PerformAutoResize overloads do nothing, so Width stays as it is; the
        /// library's PerformAutoResize fits the column's width to its contents.
        /// </summary>
        public void PerformAutoResize() { }

        public void PerformAutoResize(PerformAutoSizeType type) { }
    }

    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
}
