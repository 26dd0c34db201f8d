using System.Globalization;
using System.Windows.Forms;

namespace TORLATIX.Core.UI.TREEVIEW
{
    /// <summary>
    /// Text box that takes digits only; AllowDecimalSeparator also lets the culture's decimal separator through (once),
    /// AllowNegativeSign a leading minus.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AllowDecimalSeparator { get; set; }

        public bool AllowNegativeSign { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var key = e.KeyChar.ToString();
            var allowed = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || (AllowDecimalSeparator && key == separator && !Text.Contains(separator))
                || (AllowNegativeSign && key == CultureInfo.CurrentCulture.NumberFormat.NegativeSign && SelectionStart == 0 && !Text.StartsWith(key));
            e.Handled = !allowed;
        }
    }
}
