/*
 * NotSet is zero, which keeps an unset result apart from Success.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
  public enum ObservationResultType
  {
    NotSet,
    Success,
    Cancelled,
    Error
  }
}
