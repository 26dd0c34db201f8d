using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia
{
  /// <summary>
  /// Defines members for saving and loading ultra grid layout
  /// </summary>
  public interface IGridLayout
  {
    /// <summary>
    /// The grid whose layout is saved or loaded.
    /// </summary>
    UltraGrid Grid { get; }
    /// <summary>
    /// The name the layout is stored under. Two grids with the same name share one stored layout.
    /// </summary>
    string GridName { get; }

  }
}
