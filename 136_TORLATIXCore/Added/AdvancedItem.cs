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

        /// <summary>An entry with a tag of any kind; an image given as a number is the item's image index.</summary>
        public AdvancedItem(string[] texts, object value, object tag, object display, object image, bool @checked)
            : this(texts, display, value, tag)
        {
            if (image is int imageIndex)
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

        /// <summary>The item's shown text: its first text. Setting it replaces the first text (and the display text
        /// when that was the first text).</summary>
        public string Text
        {
            get { return Texts.Length > 0 ? Texts[0] : Display; }
            set
            {
                if (Display == Text)
                    Display = value;
                var texts = Texts.Length > 0 ? (string[])Texts.Clone() : new string[1];
                texts[0] = value;
                Texts = texts;
            }
        }

        public object Value { get; set; }

        public object Tag { get; set; }

        public bool Checked { get; set; }

        /// <summary>Listed but not to be chosen (e.g. a standard the licence does not grant).</summary>
        public bool Disabled { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Display;
        }
    }
}
