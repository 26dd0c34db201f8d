// The catalog editors' field input (declared nowhere; written from its callers in VX's catalog and
// rehabilitation editors and the MetaDB index editor): a caption and one input control of a BaseInputType.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// The two bits combine; the InputState setter reads only the ReadOnly bit, so Bind alone
    /// changes nothing on screen.
    /// </summary>
    [Flags]
    public enum BaseInputState
    {
        None = 0,
        Bind = 1,
        ReadOnly = 2
    }

    /// <summary>
    /// Wraps a caption label docked left, one input control that fills the rest, and for some types
    /// a "..." button docked right; every event of the inner control is raised again with the
    /// BaseInput as sender.
    /// </summary>
    public class BaseInput : UserControl
    {
        private readonly Label m_caption = new Label();
        private Control m_input;
        private Button m_button;
        /// <summary>
        /// Set only by SetBitMask; once it exists, Value, Text and the bit mask methods work on it
        /// instead of m_input.
        /// </summary>
        private CheckedListBox m_bitMask;
        private BaseInputState m_inputState;
        /// <summary>
        /// The entries behind a combo or bit mask, held in the order they are shown, so a selected
        /// or checked index maps straight to an item; null until SetComboList or SetBitMask runs.
        /// </summary>
        private List<AdvancedItem> m_items;

        public BaseInput()
            : this(BaseInputType.TextBox)
        {
        }

        public BaseInput(BaseInputType type)
        {
            InputType = type;
            Height = 24;
            m_caption.Dock = DockStyle.Left;
            m_caption.Width = 150;
            m_caption.TextAlign = ContentAlignment.MiddleLeft;
            // Several type names map to one control: the list-only combos accept only their
            // entries, while ComboText and CheckCombo also accept typed text, and DateButton
            // starts unchecked, so its Value is null until a date is picked.
            switch (type)
            {
                case BaseInputType.TextArea:
                case BaseInputType.MultiLineTextBox:
                    m_input = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
                    break;
                case BaseInputType.Combo:
                case BaseInputType.ComboBox:
                case BaseInputType.ComboList:
                case BaseInputType.DropDown:
                    m_input = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    break;
                case BaseInputType.ComboText:
                case BaseInputType.CheckCombo:
                    m_input = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                    break;
                case BaseInputType.DateButton:
                    m_input = new DateTimePicker { ShowCheckBox = true, Checked = false };
                    break;
                default:
                    m_input = new TextBox();
                    break;
            }
            // Only these five types get the button; for file and logo pickers Button_Click also
            // opens a file dialog.
            if (type == BaseInputType.TextButton || type == BaseInputType.MaskButton || type == BaseInputType.Button
                || type == BaseInputType.FilePicker || type == BaseInputType.LogoPicker)
            {
                m_button = new Button { Text = "...", Dock = DockStyle.Right, Width = 28 };
                m_button.Click += Button_Click;
                Controls.Add(m_button);
            }
            m_input.Dock = DockStyle.Fill;
            // The handlers raise the BaseInput's own events with this as sender, so subscribers
            // never see the inner control.
            m_input.TextChanged += (s, e) => Input_TextChanged?.Invoke(this, e);
            // One double-click raises both Input_DoubleClick and Input_Navigate, in that order.
            m_input.DoubleClick += (s, e) => { Input_DoubleClick?.Invoke(this, e); Input_Navigate?.Invoke(this, e); };
            m_input.Leave += (s, e) => Input_Leave?.Invoke(this, e);
            m_input.Validated += (s, e) => Input_Validated?.Invoke(this, e);
            // Selection and drop-down events exist only on combo types; for other types these
            // events never fire.
            if (m_input is ComboBox combo)
            {
                combo.SelectedIndexChanged += (s, e) => Input_SelectedIndexChanged?.Invoke(this, e);
                combo.DropDown += (s, e) => Input_DropDown?.Invoke(this, e);
            }
            Controls.Add(m_input);
            Controls.Add(m_caption);
        }

        public event EventHandler Input_TextChanged;
        public event EventHandler Input_SelectedIndexChanged;
        public event EventHandler Input_ButtonClick;
        public event EventHandler Input_DoubleClick;
        public event EventHandler Input_DropDown;
        public event EventHandler Input_Leave;
        public event EventHandler Input_Validated;
        public event EventHandler Input_Navigate;

        public BaseInputType InputType { get; private set; }

        /// <summary>The control the value is entered in.</summary>
        public Control InputControl => m_input;

        public string Caption
        {
            get { return m_caption.Text; }
            set { m_caption.Text = value; }
        }

        public BaseInputState InputState
        {
            get { return m_inputState; }
            set
            {
                m_inputState = value;
                bool readOnly = (value & BaseInputState.ReadOnly) != 0;
                // A text box stays enabled but read-only so its text can still be selected and
                // copied; every other control is disabled, and the button follows the same flag.
                if (m_input is TextBox text) text.ReadOnly = readOnly; else m_input.Enabled = !readOnly;
                if (m_button != null) m_button.Enabled = !readOnly;
            }
        }

        public int TextLength
        {
            // Reads 0 for anything but a text box; the setter ignores zero and negative lengths,
            // so the current MaxLength stays.
            get { return (m_input as TextBox)?.MaxLength ?? 0; }
            set { if (m_input is TextBox text && value > 0) text.MaxLength = value; }
        }

        /// <summary>The text a new record starts with.</summary>
        public string Default { get; set; }

        public bool NumericOnly { get; set; }

        /// <summary>The folder a file or logo picker opens in.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>The data type name of the field (the MetaDB index editor keeps its UniDataType here).</summary>
        public string DataType { get; set; }

        /// <summary>How many entries of a long list are loaded already (lists filled on demand).</summary>
        public int ItemsIndex { get; set; }

        public bool Sorted
        {
            get { return (m_input as ComboBox)?.Sorted ?? false; }
            set { if (m_input is ComboBox combo) combo.Sorted = value; }
        }

        /// <summary>Columns of the bit mask list.</summary>
        public int BitMaskColumns
        {
            get { return m_bitMask?.ColumnWidth > 0 ? 2 : 1; }
            set { if (m_bitMask != null) m_bitMask.MultiColumn = value > 1; }
        }

        public object DataSource
        {
            get { return m_items; }
            // Anything that is not a List<AdvancedItem>, null included, reaches SetComboList as
            // null and leaves an empty list.
            set { SetComboList(value as List<AdvancedItem>); }
        }

        public override string Text
        {
            // With a bit mask the text is the combined bits as a string, for example "5" when the
            // entries for bits 1 and 4 are checked.
            get { return m_bitMask != null ? Convert.ToString(Value) : m_input.Text; }
            set
            {
                if (m_bitMask != null) { Value = value; return; }
                // A list-only combo cannot take free text, so the entry whose text or value string
                // equals the text is selected; no match, or no list yet, gives index -1, which
                // clears the selection.
                if (m_input is ComboBox combo && combo.DropDownStyle == ComboBoxStyle.DropDownList)
                    combo.SelectedIndex = m_items == null ? -1 : m_items.FindIndex(i => i.Text == value || Convert.ToString(i.Value) == value);
                else
                    m_input.Text = value;
            }
        }

        /// <summary>The entered value: the selected item's value of a combo, the bits of a bit mask, else the text.</summary>
        public object Value
        {
            get
            {
                // The checks run in a fixed order: bit mask first, then combo with a list, then
                // date picker, then plain text.
                if (m_bitMask != null)
                {
                    long bits = 0;
                    // Example: entries with no value at positions 0 and 2 checked give 1 | 4 = 5.
                    foreach (int index in m_bitMask.CheckedIndices) bits |= Bit(index);
                    return bits;
                }
                if (m_input is ComboBox combo && m_items != null)
                    return combo.SelectedIndex >= 0 && combo.SelectedIndex < m_items.Count ? m_items[combo.SelectedIndex].Value : (combo.DropDownStyle == ComboBoxStyle.DropDown ? combo.Text : null);
                if (m_input is DateTimePicker date)
                    return date.Checked ? (object)date.Value : null;
                return m_input.Text;
            }
            set
            {
                if (m_bitMask != null)
                {
                    // Each entry is checked only when all its bits are set: with entry bits 1, 2
                    // and 4, the value 5 checks entries 0 and 2; an entry with bits 3 needs both 1
                    // and 2; an entry whose bit is 0 is never checked.
                    long bits = CoreLib.ToLong(value, 0L);
                    // Walks m_items and checks by the same index, so it relies on SetBitMask
                    // having filled the check list with exactly these entries.
                    for (int i = 0; i < m_items.Count; i++)
                    {
                        long bit = Bit(i);
                        m_bitMask.SetItemChecked(i, bit != 0 && (bits & bit) == bit);
                    }
                    return;
                }
                if (m_input is ComboBox combo && m_items != null)
                {
                    // Compares string forms, so the number 5 matches an entry whose value is "5";
                    // no match gives -1, and an editable combo then shows the value as text.
                    int index = m_items.FindIndex(i => Equals(Convert.ToString(i.Value), Convert.ToString(value)));
                    combo.SelectedIndex = index;
                    if (index < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = Convert.ToString(value);
                    return;
                }
                if (m_input is DateTimePicker date)
                {
                    // Any value that is not a DateTime, null and DBNull included, unchecks the
                    // picker and leaves its date as it was.
                    date.Checked = value is DateTime;
                    if (value is DateTime d) date.Value = d;
                    return;
                }
                m_input.Text = value == null || value is DBNull ? string.Empty : value.ToString();
            }
        }

        /// <summary>Fills the combo with the items (their text shown, their value kept).</summary>
        public void SetComboList(List<AdvancedItem> items)
        {
            // A null list is kept as an empty one, so Value and Text take the combo path from here
            // on instead of falling back to the raw text.
            m_items = items ?? new List<AdvancedItem>();
            if (m_bitMask != null && items == null) m_bitMask.Items.Clear();
            if (m_input is ComboBox combo)
            {
                combo.Items.Clear();
                combo.Items.AddRange(m_items.Select(i => (object)i.Text).ToArray());
            }
        }

        /// <summary>Shows the items as a list of check boxes whose checked values or together to the value.</summary>
        public void SetBitMask(List<AdvancedItem> items)
        {
            // The first call swaps the input control for a check list; later calls reuse that
            // check list and only refill its entries.
            m_items = items ?? new List<AdvancedItem>();
            if (m_bitMask == null)
            {
                m_bitMask = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                // ItemCheck fires before the check state changes, so the notice is posted through
                // BeginInvoke and handlers read the new Value; before a window handle exists there
                // is no message loop to post to, so it is raised at once.
                m_bitMask.ItemCheck += (s, e) => BeginInvokeTextChanged();
                Controls.Remove(m_input);
                Controls.Add(m_bitMask);
                m_bitMask.BringToFront();
            }
            m_bitMask.Items.Clear();
            foreach (var item in m_items) m_bitMask.Items.Add(item.Text);
            ExpandBitMask(true);
        }

        /// <summary>A bit mask item's bit: its value, or, where it has none, the bit of its position in the list.</summary>
        private long Bit(int index) => m_items[index].Value == null ? 1L << index : CoreLib.ToLong(m_items[index].Value, 0L);

        private void BeginInvokeTextChanged()
        {
            if (IsHandleCreated) BeginInvoke((Action)(() => Input_TextChanged?.Invoke(this, EventArgs.Empty)));
            else Input_TextChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Opens the bit mask list to all its rows, or folds it to one row.</summary>
        public void ExpandBitMask(bool expand)
        {
            // Example: 5 entries with an item height of 13 give 13 * 5 + 8 = 73 pixels; an empty
            // list, or folding, gives the 24-pixel single row.
            if (m_bitMask != null) Height = expand ? Math.Max(24, m_bitMask.ItemHeight * m_bitMask.Items.Count + 8) : 24;
        }

        public void HideBitMaskButton()
        {
            // Hides the "..." button whatever the input type; has no effect when the type has no
            // button.
            if (m_button != null) m_button.Visible = false;
        }

        /// <summary>Makes a text input as high as the given number of lines.</summary>
        public void SetInputRows(int rows)
        {
            if (m_input is TextBox text)
            {
                text.Multiline = rows > 1;
                // Example: 3 rows at a font height of 15 give 3 * 15 + 8 = 53 pixels; one row
                // turns multi-line off and stays at the 24-pixel minimum for small fonts.
                Height = Math.Max(24, rows * text.Font.Height + 8);
            }
        }

        /// <summary>Puts a new key (a GUID) into the input.</summary>
        public void GenKey()
        {
            m_input.Text = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Hides Control.Focus instead of overriding it, so only calls made through a BaseInput
        /// reference reach the inner control; a call through a Control reference focuses the
        /// wrapper.
        /// </summary>
        public new void Focus()
        {
            m_input.Focus();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // A picker opens at InitialDirectory with the current text as the file name; choosing
            // OK writes the path, which raises Input_TextChanged before Input_ButtonClick.
            if (InputType == BaseInputType.FilePicker || InputType == BaseInputType.LogoPicker)
            {
                using (var dialog = new OpenFileDialog { InitialDirectory = InitialDirectory, FileName = m_input.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) m_input.Text = dialog.FileName;
                }
            }
            // Raised for every button type after the dialog, whether or not a file was chosen.
            Input_ButtonClick?.Invoke(this, e);
        }
    }
}
