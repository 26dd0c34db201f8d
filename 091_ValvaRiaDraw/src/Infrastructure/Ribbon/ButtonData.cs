/*
 * Subclass of ControlData that adds no members of its own.
 */
namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    public class ButtonData : ControlData
    {
        public ButtonData()
        {
        }
    }
}
