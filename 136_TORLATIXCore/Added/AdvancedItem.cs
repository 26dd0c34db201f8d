namespace TORLATIX.Core
{
    /// <summary>
    /// An entry of a list or combo box source: its column texts, the text it shows (Display), its value (Value, the
    /// ValueMember of the lists), a further key (Tag) and a check mark.
    /// </summary>
    public class AdvancedItem
    {
        public AdvancedItem(string text, object value)
            : this(new[] { text }, value, null)
        {
        }

        /// <summary>An entry of texts only; its value stays null.</summary>
        public AdvancedItem(string[] texts)
            : this(texts, null, null)
        {
        }

        public AdvancedItem(string[] texts, object value)
            : this(texts, value, null)
        {
        }

        public AdvancedItem(string[] texts, object value, object tag)
            : this(texts, null, value, tag)
        {
        }

        /// <summary>An entry with an image index (lists that show one) and its check mark set.</summary>
        public AdvancedItem(string[] texts, object value, int imageIndex, object tag, object display, bool @checked)
            : this(texts, display, value, tag)
        {
            ImageIndex = imageIndex;
            Checked = @checked;
        }

        public AdvancedItem(string[] texts, object display, object value, object tag)
        {
            Texts = texts ?? new string[0];
            Display = display != null ? display.ToString() : (Texts.Length > 0 ? Texts[0] : string.Empty);
            Value = value;
            Tag = tag;
        }

        public string[] Texts { get; private set; }

        public string Display { get; set; }

        /// <summary>The item's shown text: its first text.</summary>
        public string Text => Texts.Length > 0 ? Texts[0] : Display;

        public object Value { get; set; }

        public object Tag { get; set; }

        public bool Checked { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Display;
        }
    }
}
