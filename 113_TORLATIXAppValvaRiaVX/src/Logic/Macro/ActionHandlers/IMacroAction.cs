/*
 * Internal contract with one method that returns a HandlerActionResult.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
  interface IMacroAction
  {
    HandlerActionResult HandleAction();
  }
}
