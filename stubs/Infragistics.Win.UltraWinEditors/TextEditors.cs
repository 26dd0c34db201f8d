// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): text, combo,
// check, numeric and date editors built on the WinForms TextBox, ComboBox, CheckBox,
// NumericUpDown and DateTimePicker; each holds and shows its value and raises ValueChanged.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Base of the editor controls: one hosted WinForms control filling the editor.</summary>
    public abstract partial class UltraWinEditorMaskedControlBase : UltraControlBase
    {
        public event EventHandler ValueChanged;

        public event EditorButtonEventHandler EditorButtonClick;

        public EditorButtonsCollection ButtonsLeft { get; } = new EditorButtonsCollection();

        public EditorButtonsCollection ButtonsRight { get; } = new EditorButtonsCollection();

        /// <summary>
        /// Kept only in this stub: the hosted control stays editable, while a read-only
        /// Infragistics editor takes no typed changes.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Kept only here: Infragistics shows this text when the editor holds no value, but this
        /// stub never shows it.
        /// </summary>
        public string NullText { get; set; }

        /// <summary>Whether the editor may be left empty.</summary>
        public bool Nullable { get; set; } = true;

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);

        public void PerformEditorButtonClick(EditorButtonBase button) => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(button, this));
    }

    public partial class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButtonBase button, object context) { Button = button; Context = context; }
        public EditorButtonBase Button { get; }
        public object Context { get; }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    public partial class UltraTextEditor : EditorButtonControlBase, IProvidesEmbeddableEditor
    {
        private readonly TextBox _box = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        private readonly EditorWithText _editor = new EditorWithText();

        public UltraTextEditor()
        {
            Height = _box.PreferredHeight;
            Controls.Add(_box);
            _box.TextChanged += (s, e) => { OnTextChanged(e); OnValueChanged(); };
            _box.KeyDown += (s, e) => OnKeyDown(e);
            _box.KeyPress += (s, e) => OnKeyPress(e);
            _box.Leave += (s, e) => OnLeave(e);
        }

        public EmbeddableEditorBase Editor => _editor;

        public override string Text { get => _box.Text; set => _box.Text = value; }

        public object Value { get => _box.Text; set => _box.Text = value?.ToString() ?? string.Empty; }

        public bool Multiline { get => _box.Multiline; set => _box.Multiline = value; }

        public int MaxLength { get => _box.MaxLength; set => _box.MaxLength = value; }

        public char PasswordChar { get => _box.PasswordChar; set => _box.PasswordChar = value; }

        public ScrollBars Scrollbars { get => _box.ScrollBars; set => _box.ScrollBars = value; }

        public bool AcceptsReturn { get => _box.AcceptsReturn; set => _box.AcceptsReturn = value; }

        public bool WordWrap { get => _box.WordWrap; set => _box.WordWrap = value; }

        public int SelectionStart { get => _box.SelectionStart; set => _box.SelectionStart = value; }

        public int SelectionLength { get => _box.SelectionLength; set => _box.SelectionLength = value; }

        public void SelectAll() => _box.SelectAll();

        public override bool Focused => _box.Focused;

        public new bool Focus() => _box.Focus();
    }

    public partial class UltraComboEditor : EditorButtonControlBase, IProvidesEmbeddableEditor
    {
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, FormattingEnabled = true };
        private readonly EditorWithCombo _editor = new EditorWithCombo();
        private object _dataSource;
        private string _displayMember;
        private string _valueMember;
        private int _updating;
        private bool _syncing;
        private DropDownStyle _dropDownStyle;
        private AutoCompleteMode _autoCompleteMode;

        public UltraComboEditor()
        {
            Height = _combo.PreferredHeight;
            Controls.Add(_combo);
            ValueList.ValueListItems.Changed += OnItemsChanged;
            _combo.TextChanged += (s, e) => { if (!_syncing) { OnTextChanged(e); } };
            _combo.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                OnValueChanged();
            };
            _combo.KeyDown += (s, e) => OnKeyDown(e);
            _combo.KeyPress += (s, e) => OnKeyPress(e);
            _combo.Leave += (s, e) => OnLeave(e);
            _combo.DropDown += (s, e) => BeforeDropDown?.Invoke(this, new CancelEventArgs());
            _combo.DropDownClosed += (s, e) => AfterCloseUp?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectionChanged;

        public event CancelEventHandler BeforeDropDown;

        public event EventHandler AfterCloseUp;

        public EmbeddableEditorBase Editor => _editor;

        /// <summary>The editor used when this control is a grid column's editor component.</summary>
        public EditorWithCombo EditorWithComboCopy => _editor;

        /// <summary>The control's own list of items (used when no DataSource is set).</summary>
        public ValueList ValueList
        {
            get => _valueList;
            set
            {
                // A list handed in replaces the control's own; its items are shown from then on.
                _valueList.ValueListItems.Changed -= OnItemsChanged;
                _valueList = value ?? new ValueList();
                _valueList.ValueListItems.Changed += OnItemsChanged;
                OnItemsChanged(this, EventArgs.Empty);
            }
        }
        private ValueList _valueList = new ValueList();

        private void OnItemsChanged(object sender, EventArgs e) { if (_dataSource == null) FillCombo(); }

        public ValueListItemsCollection Items => ValueList.ValueListItems;

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is IBindingList old) old.ListChanged -= OnListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList list) list.ListChanged += OnListChanged;
                FillCombo();
            }
        }

        public string DisplayMember { get => _displayMember; set { _displayMember = value; FillCombo(); } }

        public string ValueMember { get => _valueMember; set { _valueMember = value; FillCombo(); } }

        public DropDownStyle DropDownStyle
        {
            get => _dropDownStyle;
            set
            {
                _dropDownStyle = value;
                _combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get => _autoCompleteMode;
            set
            {
                _autoCompleteMode = value;
                _combo.AutoCompleteMode = value == AutoCompleteMode.Append ? System.Windows.Forms.AutoCompleteMode.Append
                    : value == AutoCompleteMode.Suggest ? System.Windows.Forms.AutoCompleteMode.Suggest
                    : value == AutoCompleteMode.SuggestAppend ? System.Windows.Forms.AutoCompleteMode.SuggestAppend
                    : System.Windows.Forms.AutoCompleteMode.None;
                _combo.AutoCompleteSource = _combo.AutoCompleteMode == System.Windows.Forms.AutoCompleteMode.None ? AutoCompleteSource.None : AutoCompleteSource.ListItems;
            }
        }

        public int DropDownListWidth { get => _combo.DropDownWidth; set { if (value > 0) _combo.DropDownWidth = value; } }

        public int MaxDropDownItems { get => _combo.MaxDropDownItems; set => _combo.MaxDropDownItems = Math.Max(1, value); }

        /// <summary>
        /// Kept only: the items show in the order they were added, whereas Infragistics sorts them
        /// by this style.
        /// </summary>
        public ValueListSortStyle SortStyle { get; set; }

        public bool IsUpdating => _updating > 0;

        public bool IsDroppedDown => _combo.DroppedDown;

        public void BeginUpdate()
        {
            _updating++;
            _combo.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (_updating == 0) return;
            _updating--;
            _combo.EndUpdate();
            if (_updating == 0) FillCombo();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (_updating == 0) FillCombo();
        }

        /// <summary>The items shown: one per data source item when a DataSource is set, else the ValueList items.</summary>
        public ValueListItem[] ShownItems
        {
            get
            {
                if (_dataSource == null) return Items.ToArray();
                var list = ListResolver.GetList(_dataSource, DataMember);
                if (list == null) return new ValueListItem[0];
                return list.Cast<object>().Select(o => new ValueListItem(Member(o, _valueMember), Convert.ToString(Member(o, _displayMember))) { ListObject = o }).ToArray();
            }
        }

        private static object Member(object item, string name)
        {
            if (string.IsNullOrEmpty(name) || item == null) return item;
            var pd = TypeDescriptor.GetProperties(item).Find(name, true);
            return pd != null ? pd.GetValue(item) : item;
        }

        private void FillCombo()
        {
            if (_updating > 0) return;
            _syncing = true;
            try
            {
                var text = _combo.Text;
                var index = _combo.SelectedIndex;
                _combo.Items.Clear();
                _combo.Items.AddRange(ShownItems);
                if (index >= 0 && index < _combo.Items.Count) _combo.SelectedIndex = index;
                else if (_combo.DropDownStyle != ComboBoxStyle.DropDownList) _combo.Text = text;
            }
            finally { _syncing = false; }
        }

        public override string Text
        {
            get => _combo.Text;
            set
            {
                _syncing = true;
                try { _combo.Text = value ?? string.Empty; }
                finally { _syncing = false; }
                OnTextChanged(EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get => _combo.SelectedIndex;
            set
            {
                var text = _combo.Text;
                var before = _combo.SelectedIndex;
                _syncing = true;
                try
                {
                    _combo.SelectedIndex = value < _combo.Items.Count ? value : -1;
                    // Clearing the selection keeps what the user typed.
                    if (value < 0 && _combo.DropDownStyle != ComboBoxStyle.DropDownList) _combo.Text = text;
                }
                finally { _syncing = false; }
                // (as the control: the same item chosen again changes no value)
                if (_combo.SelectedIndex != before) OnValueChanged();
            }
        }

        public ValueListItem SelectedItem
        {
            get => _combo.SelectedItem as ValueListItem;
            set => SelectedIndex = value == null ? -1 : _combo.Items.IndexOf(_combo.Items.Cast<ValueListItem>().FirstOrDefault(i => Equals(i.DataValue, value.DataValue)));
        }

        /// <summary>The data value of the selected item, or the typed text when nothing is selected.</summary>
        public virtual object Value
        {
            get => SelectedItem != null ? SelectedItem.DataValue : (string.IsNullOrEmpty(_combo.Text) ? null : _combo.Text);
            set
            {
                var item = _combo.Items.Cast<ValueListItem>().FirstOrDefault(i => Equals(i.DataValue, value));
                if (item != null) SelectedIndex = _combo.Items.IndexOf(item);
                else { SelectedIndex = -1; Text = value?.ToString() ?? string.Empty; }
            }
        }

        public bool HasItems => _combo.Items.Count > 0;

        public void DropDown() => _combo.DroppedDown = true;

        public void CloseUp() => _combo.DroppedDown = false;

        public void SelectAll() => _combo.SelectAll();
    }

    public partial class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance IndeterminateAppearance { get; set; } = new Appearance();

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public bool Value { get => Checked; set => Checked = value; }
    }

    public partial class UltraNumericEditor : UltraWinEditorMaskedControlBase
    {
        private readonly NumericUpDown _box = new NumericUpDown { Dock = DockStyle.Fill, Maximum = decimal.MaxValue, Minimum = decimal.MinValue };

        public UltraNumericEditor()
        {
            Height = _box.PreferredHeight;
            Controls.Add(_box);
            _box.ValueChanged += (s, e) => { _empty = false; OnValueChanged(); };
            // a numeric editor takes no empty value unless the form makes it nullable
            Nullable = false;
        }

        private bool _empty;

        /// <summary>The number; a nullable editor set to nothing (null or DBNull, as a binding hands an empty field) stays empty and gives DBNull.</summary>
        public object Value
        {
            get => _empty ? DBNull.Value : (object)_box.Value;
            set
            {
                if (Nullable && (value == null || value is DBNull)) { _empty = true; _box.Text = string.Empty; return; }
                _box.Value = Convert.ToDecimal(value ?? 0);
                _empty = false;
            }
        }

        public object MinValue { get => _box.Minimum; set => _box.Minimum = Convert.ToDecimal(value); }

        /// <summary>Appearances the editor keeps (the designers add them by key).</summary>
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();

        public object MaxValue { get => _box.Maximum; set => _box.Maximum = Convert.ToDecimal(value); }

        /// <summary>
        /// Kept only: the up-down box accepts fractional numbers whatever the type, while
        /// Infragistics limits an Integer editor to whole numbers.
        /// </summary>
        public NumericType NumericType { get; set; }

        /// <summary>
        /// MaskInput and FormatString are kept only: the up-down box neither restricts input by the
        /// mask nor formats its display, unlike the Infragistics numeric editor.
        /// </summary>
        public string MaskInput { get; set; }

        public string FormatString { get; set; }

        /// <summary>Whether the spin buttons show (the hosted up-down box always has them: kept).</summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; } = ButtonDisplayStyle.Always;
    }

    public enum NumericType { Integer, Double, Decimal }

    public partial class UltraDateTimeEditor : UltraWinEditorMaskedControlBase
    {
        private readonly DateTimePicker _picker = new DateTimePicker { Dock = DockStyle.Fill };

        public UltraDateTimeEditor()
        {
            Height = _picker.PreferredHeight;
            Controls.Add(_picker);
            _picker.ValueChanged += (s, e) => OnValueChanged();
        }

        /// <summary>
        /// A null or any non-DateTime value gives the current time in this stub, whereas the
        /// Infragistics date editor can hold null and show no date.
        /// </summary>
        public object Value { get => _picker.Value; set => _picker.Value = value is DateTime d ? d : DateTime.Now; }

        public DateTime DateTime { get => _picker.Value; set => _picker.Value = value; }

        /// <summary>
        /// Kept only: the picker applies no input mask here, unlike Infragistics, which edits the
        /// date through this mask.
        /// </summary>
        public string MaskInput { get; set; }

        public string FormatString { get => _picker.CustomFormat; set { _picker.CustomFormat = value; _picker.Format = DateTimePickerFormat.Custom; } }

        /// <summary>Whether the calendar drop-down button shows; without it the value is changed with spin buttons.</summary>
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get => _dropDownButton; set { _dropDownButton = value; ShowButtons(); } }
        private ButtonDisplayStyle _dropDownButton = ButtonDisplayStyle.Always;

        /// <summary>Whether spin buttons show (they replace the calendar button: the picker has one or the other).</summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get => _spinButton; set { _spinButton = value; ShowButtons(); } }
        private ButtonDisplayStyle _spinButton = ButtonDisplayStyle.Never;

        private void ShowButtons() => _picker.ShowUpDown = _spinButton == ButtonDisplayStyle.Always || _dropDownButton == ButtonDisplayStyle.Never;
    }
}
