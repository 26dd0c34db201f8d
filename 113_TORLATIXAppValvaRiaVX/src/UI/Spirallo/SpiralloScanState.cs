namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
  /// <summary>
  /// Lifecycle of a Spirallo scan: not started, running or paused.
  /// </summary>
  public enum SpiralloScanState
  {
    NotStarted,
    Running,
    Paused
  }
}
