
/*
 * Maps each macro action type to how its value cell is edited. Reset distance, wait and add AMH
 * take free text, add MWL and set observation take a list pick, and any other type disables the
 * value.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public static class MacroActionTypesExtensions
    {
        public static MacroActionValueInputType GetValueInputType(this MacroActionType type)
        {
            switch (type)
            {
                case MacroActionType.ResetDistance:
                case MacroActionType.Wait:
                case MacroActionType.AddAmh:
                    return MacroActionValueInputType.Default;
                case MacroActionType.AddMwl:
                case MacroActionType.SetObservation:
                    return MacroActionValueInputType.Select;
                default:
                    return MacroActionValueInputType.Disabled;
            }
        }
    }
}
