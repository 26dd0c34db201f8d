using System.Windows.Forms;

namespace TORLATIX.ValvaRia.UI.NewProject
{
  /// <summary>
  /// Defines the possible modes of the CatalogTemplateControl
  /// </summary>
  public enum CatalogTemplateControlMode
  {
    /// <summary>
    /// Hidden is the first member and so the default value of an uninitialized field.
    /// </summary>
    Hidden,
    SelectTemplate,
    NewStandard
  }
}
