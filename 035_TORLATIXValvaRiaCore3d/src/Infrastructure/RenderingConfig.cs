/*
 * Holds one process-wide mutable flag, IsMetric, which defaults to true.
 */
namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
  public static class RenderingConfig
  {
    public static bool IsMetric = true;
  }
}
