/*
 * Internal enum of four task outcomes; None is zero and so the default.
 */
using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.Helpers.Tasks
{
  enum EventToTaskStatus
  {
    None,
    Cancelled,
    Timeout,
    RanToCompletion
  }
}
