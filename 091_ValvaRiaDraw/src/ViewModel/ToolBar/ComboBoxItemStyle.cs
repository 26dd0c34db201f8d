/*
 * Toolbar item for a line dash style, keeping the style's name and the WPF DashStyle resolved from
 * it once in the constructor.
 */
using System.Windows.Media;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.ViewModel.ToolBar
{
    public class ComboBoxItemStyle
    {
        private DashStyle m_dashStyle;
        private string m_stringDashStyle;

        public ComboBoxItemStyle(string stringDashStyle)
        {
            m_stringDashStyle = stringDashStyle;
            m_dashStyle = InternalDashStyles.ToDashStyle(stringDashStyle);
        }

        public DashStyle DashStyle { get { return m_dashStyle; } }
        public string StringDashStyle { get { return m_stringDashStyle; } }

        /// <summary>
        /// Items are equal when their dash-style names match; the resolved DashStyle objects are
        /// not compared, so two items built from the same name count as one entry.
        /// </summary>
        public override bool Equals(object obj)
        {
            var b = obj as ComboBoxItemStyle;
            if (b != null && b.StringDashStyle == this.m_stringDashStyle)
            {
                return true;
            }

            return false;
        }
    }
}
