/*
 * Document tab identifiers; Main is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.Documents
{
  public enum DocumentTab
  {
    Main,
    Inspection,
    Observation,
    Job,
    Project,
    JobPosition
  }
}
