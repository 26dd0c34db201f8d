/*
 * Public contract with two parameterless void methods every implementer must provide.
 */
namespace TORLATIX.App.ValvaRia.VX
{
  public interface IProgramInfo
  {
    void UpdateInformations();
    void InitializePanelKey();
  }
}
