using System.Data.OleDb;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.Core;
using System.Data.Odbc;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    /// <summary>
    /// Value pair of an item and its display text, created through Create.
    /// </summary>
    public class ComboBoxChooseItem<TValue>
    {
        public TValue Value{ get; set;}
        public string DisplayText { get; set; }
        /// <summary>
        /// The protected constructor leaves Create as the way to build an item, while subclasses
        /// can still construct one.
        /// </summary>
        protected ComboBoxChooseItem() { }
        /// <summary>
        /// Both values are stored as given, including null.
        /// </summary>
        public static ComboBoxChooseItem<TValue> Create(TValue value, string text)
        {
            return new ComboBoxChooseItem<TValue>
            {
                Value = value,
                DisplayText = text
            };
        }
    }
}
