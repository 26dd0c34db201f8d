/*
 * Declares a handler type receiving the sender and the grid cell whose value changed.
 */
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public delegate void AdvancedGrid_CurrentCellValueChanged(object sender, DataGridViewCell currentCell);
}
