/*
 * Generic contract that invokes a handler with a message and a CleverScanContext.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.MessageRouter
{
  interface IFuncWrapper<TMessageBase>
  {
    void Invoke(TMessageBase message, CleverScanContext context);
  }
}
