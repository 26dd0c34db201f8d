/*
 * Immutable toolbar item wrapping one line thickness value.
 */
namespace ValvaRia.Draw.ViewModel.ToolBar
{
    public class ComboBoxItemThickness
    {
        private double m_thickness;
        public ComboBoxItemThickness(double thickness)
        {
            m_thickness = thickness;
        }

        public double Thickness { get { return m_thickness; } }
    }
}
