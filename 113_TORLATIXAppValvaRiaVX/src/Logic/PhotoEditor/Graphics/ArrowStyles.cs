/*
 * BaseLine equals OpenArrow | FilledArrow (3), so HasFlag(OpenArrow) is true for it.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics
{
  [Flags]
  public enum ArrowStyles
  {
    None = 0,
    OpenArrow = 1,
    FilledArrow = 2,
    BaseLine = 3
  }
}
