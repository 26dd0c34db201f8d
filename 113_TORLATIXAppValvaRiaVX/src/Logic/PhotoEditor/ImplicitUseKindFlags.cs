/*
 * Flags enum in which Default combines Access, Assign and
 * InstantiatedWithFixedConstructorSignature: 1 + 2 + 4 = 7.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
  [Flags]
  public enum ImplicitUseKindFlags
  {
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
  }
}
