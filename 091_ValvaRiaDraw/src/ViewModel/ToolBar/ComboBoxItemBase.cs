/*
 * Base for toolbar combo-box items; it holds the shown text, fixed at construction and read
 * through DisplayText.
 */
namespace ValvaRia.Draw.ViewModel.ToolBar
{
    internal abstract class ComboBoxItemBase
    {
        private readonly string m_displayText;

        protected ComboBoxItemBase(string displayMember)
        {
            m_displayText = displayMember;
        }

        public string DisplayText
        {
            get { return m_displayText; }
        }
    }
}
