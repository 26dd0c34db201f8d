/*
 * Subclass of ControlData that adds no members of its own.
 */
namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    public class SeparatorData : ControlData
    {
        public SeparatorData()
        {
        }
    }
}
