/*
 * Declares ExcelHelper as a static class with no members, so it can never be instantiated.
 */
using System.IO.Packaging;
using TORLATIX.Core;
using Excel = Microsoft.Office.Interop.Excel;
using TORLATIX.Core.Inclination;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.Core.Logic;
using Ciloci.Flee;
using Core = TORLATIX.Core.Logic;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
  public static class ExcelHelper
  {
  }
}
