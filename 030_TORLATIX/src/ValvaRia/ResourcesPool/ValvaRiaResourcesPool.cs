/*
 * Holds one shared ValvaRiaResourcesPoolLib, created when this class initializes.
 */
namespace TORLATIX.ValvaRia.ResourcesPool
{
  public static class ValvaRiaResourcesPool
  {
    internal static ValvaRiaResourcesPoolLib ResourcesLib = new ValvaRiaResourcesPoolLib();
  }
}
