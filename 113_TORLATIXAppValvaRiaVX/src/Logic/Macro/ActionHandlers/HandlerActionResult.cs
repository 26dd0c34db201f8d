/*
 * Three handler outcomes; Done is zero, so a default value reads as Done.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
  public enum HandlerActionResult
  {
    Done,
    UserCanceled,
    Error
  }
}
