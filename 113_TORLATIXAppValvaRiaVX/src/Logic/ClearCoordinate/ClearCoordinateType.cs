/*
 * Flags enum of powers of two, so values combine: Section | Node = 5.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
  [Flags]
  public enum ClearCoordinateType
  {
    Section = 1,
    Lateral = 2,
    Node = 4,
    Observations = 8
  }
}
