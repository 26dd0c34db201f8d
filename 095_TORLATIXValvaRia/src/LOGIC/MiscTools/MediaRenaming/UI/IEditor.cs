/*
 * Lets callers push a changed CustomFieldModel into an editor's pattern field.
 */
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
  public interface IEditor
  {
    void UpdatePatternField(CustomFieldModel f);
  }
}
