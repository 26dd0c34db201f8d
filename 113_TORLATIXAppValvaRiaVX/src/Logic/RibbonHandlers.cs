/*
 * Handles key presses in an Infragistics ribbon combo box so that it autocompletes from its value
 * list. The handler works out the text the keystroke would produce and looks up the first list
 * entry matching it. If it finds one, it selects that entry and highlights the part the user has
 * not typed. Every keystroke is marked handled, so the combo never inserts the character itself,
 * and a key that matches nothing is dropped.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class RibbonHandlers
    {
        public static void AutoCompleteValuesFromList(object sender, ToolKeyPressEventArgs e)
        {
            ComboBoxTool comboTool = sender as ComboBoxTool;
            if (comboTool == null)
            {
                return;
            }
            string searchText;
            if (e.KeyChar == (char)Keys.Back)
            {
                // Backspace with the caret at or before the first character clears the whole text
                // instead of searching.
                if (comboTool.SelectionStart <= 1)
                {
                    comboTool.Text = "";
                    return;
                }
                //Remove 1 char - because of the deletion
                searchText = comboTool.SelectionLength == 0 ? comboTool.Text.Substring(0, comboTool.Text.Length - 1) : comboTool.Text.Substring(0, comboTool.SelectionStart - 1);
            }
            else
            {
                //Add the typed character
                searchText = comboTool.SelectionLength == 0 ? comboTool.Text + e.KeyChar.ToString() : comboTool.Text.Substring(0, comboTool.SelectionStart) + e.KeyChar.ToString();
            }
            //Find index of the matching string
            int index = comboTool.ValueList.FindString(searchText);
            // Example: the text is "Abcd" with "cd" highlighted (SelectionStart 2), and the user
            // types "x". The search text becomes "Ab" + "x" = "Abx".
            if (index != -1)
            {
                //Found index
                comboTool.SelectedText = "";
                comboTool.SelectedIndex = index;
                if (comboTool.IsInEditMode)
                {
                    //Select the non-typed part of the value
                    comboTool.SelectionStart = searchText.Length;
                    // Sets the length to the full text length so that everything after the typed
                    // prefix is highlighted.
                    comboTool.SelectionLength = comboTool.Text.Length;
                }
                e.Handled = true;
            }
            else
            {
                //Not found, ignore the typed character
                e.Handled = true;
            }
        }
    }
}
