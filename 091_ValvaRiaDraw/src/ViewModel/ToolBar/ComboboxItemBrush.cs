/*
 * Toolbar combo-box item that pairs its shown text with a fill brush description;
 * PropertiesFillBrush returns the same object that was passed in.
 */
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.ViewModel.ToolBar
{
    internal class ComboboxItemBrush : ComboBoxItemBase
    {
        private readonly PropertiesFillBrush m_propertiesFillStyle;

        public ComboboxItemBrush(string displayMemeber, PropertiesFillBrush propertiesFillBrush) : base(displayMemeber)
        {
            m_propertiesFillStyle = propertiesFillBrush;
        }

        public PropertiesFillBrush PropertiesFillBrush
        {
            get { return m_propertiesFillStyle; }
        }
    }
}
