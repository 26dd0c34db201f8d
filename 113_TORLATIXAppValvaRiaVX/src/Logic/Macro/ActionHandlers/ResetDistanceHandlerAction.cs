
/*
 * Sets the Distance value on the video communication object to a number parsed once from the macro
 * value.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class ResetDistanceHandlerAction : IMacroAction
    {
        private readonly double m_distance;

        public ResetDistanceHandlerAction(string value)
        {
            // Parsing uses the current culture; a value that cannot be parsed leaves 0 with no
            // notice, so "abc" resets the distance to 0.
            double.TryParse(value, out m_distance);
        }
        public HandlerActionResult HandleAction()
        {
            // Without the communication object the action returns Error, which stops the macro.
            if (Super.ValvaRiaCOMM == null)
                return HandlerActionResult.Error;

            Super.ValvaRiaCOMM.SetValue(global::ValvaRia.VideoInterfaces.Values.Distance, m_distance);

            return HandlerActionResult.Done;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
