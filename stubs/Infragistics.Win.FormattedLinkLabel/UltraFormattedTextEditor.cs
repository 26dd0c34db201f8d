// Stand-in for Infragistics.Win.FormattedLinkLabel (not served by any registry): a text editor
// that shows its Value, either as plain text or as formatted text (a small XHTML-like markup:
// <br/> and <p> break lines, other tags are dropped and entities decoded), in a RichTextBox.
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    public enum TreatValueAs { Auto, FormattedText, Text, URL }

    public partial class UltraFormattedTextEditor : UltraControlBase
    {
        private readonly RichTextBox _box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, DetectUrls = true };
        private object _value;

        public UltraFormattedTextEditor()
        {
            Controls.Add(_box);
        }

        public TreatValueAs TreatValueAs { get; set; }

        public bool ReadOnly { get => _box.ReadOnly; set => _box.ReadOnly = value; }

        public object Value
        {
            get => _value;
            set
            {
                _value = value;
                ApplyAppearance(_box, Appearance);
                _box.Text = TreatValueAs == TreatValueAs.Text ? value?.ToString() ?? string.Empty : ToPlainText(value?.ToString());
            }
        }

        public override string Text { get => _value?.ToString() ?? string.Empty; set => Value = value; }

        /// <summary>The text the formatted markup shows.</summary>
        public static string ToPlainText(string formatted)
        {
            if (string.IsNullOrEmpty(formatted)) return string.Empty;
            var text = Regex.Replace(formatted, @"<\s*br\s*/?\s*>|</\s*p\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(text).Replace("\n", System.Environment.NewLine);
        }
    }
}
