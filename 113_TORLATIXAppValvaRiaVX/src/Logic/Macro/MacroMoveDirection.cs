/*
 * Move directions for a macro; Down is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
  public enum MacroMoveDirection
  {
    Down,
    Up
  }
}
