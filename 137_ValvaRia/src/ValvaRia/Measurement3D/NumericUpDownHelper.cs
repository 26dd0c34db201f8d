/*
 * Makes each text box inside a NumericUpDown accept both ',' and '.' by rewriting them to the
 * current culture's decimal separator as the user types.
 */
using System.Globalization;
using System.Windows.Forms;

namespace ValvaRia.Measurement3D;

public static class NumericUpDownHelper
{
    public static void MakeCultureNeutral(this NumericUpDown numericUpDown)
    {
        foreach (object control in numericUpDown.Controls)
        {
            if (control is not TextBox textBox)
            {
                continue;
            }
            
            textBox.TextChanged += (s, _) =>
            {
                if (s is TextBox tb)
                {
                    // replace culture ',' to '.' to make the value input work, when Neutral is enforced
                    var temp = tb.SelectionStart;
                    // With ',' as the separator "1.5" becomes "1,5", and with '.' "1,5" becomes
                    // "1.5"; the caret position is saved first so it can be put back.
                    tb.Text = tb.Text.Replace(",", ".").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                    tb.SelectionStart = temp;
                }
            };
        }
    }
}
