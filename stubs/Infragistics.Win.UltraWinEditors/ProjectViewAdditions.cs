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
    }

    public partial class UltraDateTimeEditor
    {
        /// <summary>Where the caret should stand in the shown date or time; kept only, the picker keeps its own caret.</summary>
        public int SelectionStart { get; set; }
    }
}
