// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): a combo editor's data member and
// text search (first item starting with a text, or naming it exactly), the caret of a date time editor (kept).

namespace Infragistics.Win.UltraWinEditors
{
    public partial class UltraComboEditor
    {
        private string _dataMember;

        /// <summary>The list of the data source the items come from (empty: the data source itself).</summary>
        public string DataMember { get => _dataMember; set { _dataMember = string.IsNullOrEmpty(value) ? null : value; FillCombo(); } }

        /// <summary>Index of the first item whose text starts with text (ignoring case), or -1.</summary>
        public int FindString(string text) => _combo.FindString(text);

        /// <summary>Index of the item whose text is text (ignoring case), or -1.</summary>
        public int FindStringExact(string text) => _combo.FindStringExact(text);

        /// <summary>The caret in the typed text.</summary>
        public int SelectionStart { get => _combo.SelectionStart; set => _combo.SelectionStart = System.Math.Max(0, value); }

        /// <summary>The length of the selected part of the typed text.</summary>
        public int SelectionLength { get => _combo.SelectionLength; set => _combo.SelectionLength = System.Math.Max(0, value); }

        /// <summary>The most characters the text may hold (0: no limit).</summary>
        public int MaxLength { get => _combo.MaxLength; set => _combo.MaxLength = value; }
    }

    public partial class UltraDateTimeEditor
    {
        /// <summary>Where the caret should stand in the shown date or time; kept only, the picker keeps its own caret.</summary>
        public int SelectionStart { get; set; }

        /// <summary>The culture the date is shown in; kept only, the picker shows the system's.</summary>
        public System.IFormatProvider FormatProvider { get; set; }
    }
}
