/*
 * Value sources for an inspection-dir field, stored as their numbers in CustomFieldModel.Property.
 */
namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model
{
    public enum InspectionDirKeyType
    {
        CustomValues = 0,
        DatabaseField = 1,
        TemplateCaption = 2,
        TemplateItem = 3
    }
}
