/*
 * Default equals Itself (1); WithMembers is Itself | Members, which is 3.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
  }
}
