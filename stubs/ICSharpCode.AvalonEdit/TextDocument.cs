// Stand-in for AvalonEdit's text document (the editor itself is not rebuilt): it keeps the text,
// lets text be inserted and gives the text of a line.
using System;
using System.Text;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private readonly StringBuilder _text = new StringBuilder();
        private int _updates;

        public event EventHandler TextChanged;

        public string Text
        {
            get => _text.ToString();
            set
            {
                _text.Clear().Append(value);
                OnChanged();
            }
        }

        public int TextLength => _text.Length;

        public void Insert(int offset, string text)
        {
            _text.Insert(offset, text);
            OnChanged();
        }

        public string GetText(int offset, int length) => _text.ToString(offset, length);

        public string GetText(DocumentLine line) => GetText(line.Offset, line.Length);

        public void BeginUpdate() => _updates++;

        /// <summary>
        /// An EndUpdate without an open BeginUpdate takes the count below zero here, and after that
        /// no change raises TextChanged. AvalonEdit throws InvalidOperationException in that case
        /// instead.
        /// </summary>
        public void EndUpdate()
        {
            if (--_updates == 0)
            {
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            if (_updates == 0)
            {
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class DocumentLine
    {
        public DocumentLine(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }
        public int Length { get; }
    }
}
