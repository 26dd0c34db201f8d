/*
 * Print preview dialog whose only addition is choosing whether it stays topmost.
 */
namespace TORLATIX.App.AlnoLor.VX
{
  class MyPrintPreviewDialog : CoolPrintPreview.CoolPrintPreviewDialog
  {
    public MyPrintPreviewDialog(bool topMost)
    {
      TopMost = topMost;
    }
  }
}
