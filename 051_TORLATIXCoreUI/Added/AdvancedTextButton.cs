/*
 * A text box paired with a "..." button, and a grid cell that edits through AdvancedTextBoxEditor
 * and passes that editor's button clicks on. The control's Text is the inner box's text, and
 * ButtonClick carries it. The cell wires the editor each time editing starts and falls back to the
 * column template's handler when it has none of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Text box with a "..." button at its right; a click on the button raises ButtonClick with
    /// the current text.
    /// </summary>
    public class AdvancedTextButton : UserControl
    {
        public class TextButtonEventArgs : EventArgs
        {
            public TextButtonEventArgs(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }

        private readonly Button _button;

        public event EventHandler<TextButtonEventArgs> ButtonClick;

        public AdvancedTextButton()
        {
            InnerTextBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
            _button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.System, TabStop = false };
            _button.Click += (s, e) => ButtonClick?.Invoke(this, new TextButtonEventArgs(Text));
            // Keeps the base control's Text in step with what the user types into the inner box.
            InnerTextBox.TextChanged += (s, e) => base.Text = InnerTextBox.Text;
            Controls.Add(InnerTextBox);
            // Added after the Fill box, the button docks first and takes its 24 pixels at the
            // right; the box fills the rest.
            Controls.Add(_button);
        }

        public TextBox InnerTextBox { get; }

        public override string Text
        {
            get { return InnerTextBox.Text; }
            // A null value becomes empty text.
            set { InnerTextBox.Text = value ?? string.Empty; }
        }

        public void PerformButtonClick()
        {
            _button.PerformClick();
        }
    }

    /// <summary>
    /// Grid cell edited with an AdvancedTextBoxEditor; its button clicks go to ButtonClickHandler.
    /// </summary>
    public class AdvancedGridTextButtonCell : DataGridViewTextBoxCell
    {
        public EventHandler<AdvancedTextButton.TextButtonEventArgs> ButtonClickHandler { get; set; }

        public override Type EditType => typeof(AdvancedTextBoxEditor);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (DataGridView.EditingControl is AdvancedTextBoxEditor editor)
            {
                editor.Text = Convert.ToString(initialFormattedValue);
                // Loading the initial value is not taken as a user edit.
                editor.EditingControlValueChanged = false;
                // Removing before adding leaves the handler attached once when the grid reuses its
                // editing control for another cell.
                editor.ButtonClick -= OnEditorButtonClick;
                editor.ButtonClick += OnEditorButtonClick;
            }
        }

        private void OnEditorButtonClick(object sender, AdvancedTextButton.TextButtonEventArgs e)
        {
            var column = OwningColumn as AdvancedTextBoxColumn;
            // A cell with no handler of its own uses the one on the column's template cell.
            var handler = ButtonClickHandler ?? (column?.CellTemplate as AdvancedGridTextButtonCell)?.ButtonClickHandler;
            handler?.Invoke(sender, e);
        }

        public override object Clone()
        {
            var clone = (AdvancedGridTextButtonCell)base.Clone();
            // The handler is copied here because base.Clone does not know this property.
            clone.ButtonClickHandler = ButtonClickHandler;
            return clone;
        }
    }
}
