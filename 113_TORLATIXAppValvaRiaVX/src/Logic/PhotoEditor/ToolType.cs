/*
 * Tool kinds run from None at zero to ToolMax, which is last at 5.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
  public enum ToolType
  {
    None,
    ToolPointer,
    ToolText,
    ToolPictureArrow,
    ToolPictureExclamation,
    ToolMax
  }
}
