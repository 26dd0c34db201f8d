/*
 * Nests a private holder of two public strings inside the partial editor control class.
 */
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
  public partial class ObservationCatalogEditor: UserControl
  {
    private class CatalogComparison
    {
      public string Compare;
      public string CompareAs;
    }
  }
}
