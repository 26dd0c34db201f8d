/*
 * Clock kinds: None at zero, a Range, or a single Point.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
  public enum ObservationClockType
  {
    None,
    Range,
    Point
  }
}
