/*
 * Toolbar combo-box item that pairs its shown text, kept by the base class, with the arrow style
 * it selects; both are fixed at construction.
 */
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.ViewModel.ToolBar
{
    internal class ComboboxItemArrowStyles : ComboBoxItemBase
    {
        private readonly ArrowStyles m_propertiesArrowStyle;

        public ComboboxItemArrowStyles(string displayMemeber, ArrowStyles propertiesArrowStyle) : base(displayMemeber)
        {
            m_propertiesArrowStyle = propertiesArrowStyle;
        }

        public ArrowStyles PropertiesArrowStyle
        {
            get { return m_propertiesArrowStyle; }
        }
    }
}
