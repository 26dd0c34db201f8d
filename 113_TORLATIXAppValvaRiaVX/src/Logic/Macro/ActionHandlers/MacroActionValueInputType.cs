/*
 * Value input modes; Disabled is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
  public enum MacroActionValueInputType
  {
    Disabled,
    Default,
    Select
  }
}
