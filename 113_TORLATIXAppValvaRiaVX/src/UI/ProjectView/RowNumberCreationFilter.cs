/*
 * A grid creation filter that adds Offset to the number shown in each row selector after its child
 * elements are built. With Offset 0 the grid's own numbers stay unchanged.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// Represents a custom creation filter for Infragistics Win.UltraWinGrid.
    /// This filter allows to offset identification numbers of the rows in the grid.
    /// </summary>
    public class RowNumberCreationFilter : IUIElementCreationFilter
    {
        public int Offset { get; set; }

        public void AfterCreateChildElements(UIElement parent)
        {
            if (Offset == 0)
            {
                return;
            }

            if (parent is RowSelectorUIElement)
            {
                TextUIElement text = parent.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                if (text == null)
                {
                    return;
                }
                UltraGridRow row = parent.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (row == null)
                {
                    return;
                }

                int identificationNumber;
                // When the selector text is not a number, the 1-based row index is used instead.
                // With Offset 50, text "3" becomes "53", and empty text at Index 2 also gives 3 +
                // 50 = 53.
                if (!int.TryParse(text.Text, out identificationNumber))
                {
                    identificationNumber = row.Index + 1;
                }
                identificationNumber += Offset;

                text.Text = identificationNumber.ToString();
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false lets the grid create its default child elements, which this filter
            // then adjusts.
            return false;
        }
    }
}
