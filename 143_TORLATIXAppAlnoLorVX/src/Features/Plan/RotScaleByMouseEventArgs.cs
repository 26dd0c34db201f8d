/*
 * Bundles a RotScaleByMouseMode, a double Value and a LinkSxSy flag, all set by the constructor
 * and writable afterwards.
 */
namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
  public class RotScaleByMouseEventArgs
  {
    public RotScaleByMouseEventArgs(RotScaleByMouseMode mode, bool linkSxSy, double value)
    {
      Mode = mode;
      LinkSxSy = linkSxSy;
      Value = value;
    }

    public bool LinkSxSy { get; set; }

    public double Value { get; set; }

    public RotScaleByMouseMode Mode { get; set; }
  }
}
