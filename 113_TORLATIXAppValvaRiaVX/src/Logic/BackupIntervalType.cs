/*
 * Two backup interval choices; Daily is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
  public enum BackupIntervalType
  {
    Daily,
    Launch
  }
}
