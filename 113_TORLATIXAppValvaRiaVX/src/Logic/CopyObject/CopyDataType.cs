/*
 * Flags starting at 1, so values combine: Object | Observations = 5; zero has no name.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject
{
  [Flags]
  public enum CopyDataType
  {
    Object = 1,
    Inspection = 2,
    Observations = 4,
    NodePart = 8,
    NodeEntry = 16
  }
}
