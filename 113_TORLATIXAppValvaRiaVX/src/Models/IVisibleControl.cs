/*
 * Exposes a read-only Visible flag; the interface offers no setter.
 */
namespace TORLATIX.App.ValvaRia.VX.Models
{
  public interface IVisibleControl
  {
    bool Visible { get; }
  }
}
