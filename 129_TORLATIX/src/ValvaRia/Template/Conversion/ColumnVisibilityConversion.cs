using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateRestrictionVisibility"/> and its database representation.
/// </summary>
internal static class ColumnVisibilityConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateRestrictionVisibility"/> to a boolean and an optional group level integer.
    /// </summary>
    /// <param name="visibilityRestriction">The visibility restriction to convert.</param>
    /// <param name="groupLevel">
    /// Outputs the group level as an integer, or <c>null</c> if not set or simple restriction.
    /// </param>
    /// <returns><c>true</c> if the column is visible; otherwise, <c>false</c>.</returns>
    public static bool Convert(TemplateRestrictionVisibility? visibilityRestriction, out int? groupLevel)
    {
        // No restriction is stored as not visible.
        if (visibilityRestriction == null)
        {
            groupLevel = null;
            return false;
        }

        // Simple visibility is stored as visible with no group level.
        if (visibilityRestriction.Simple || visibilityRestriction.GroupLevel == null)
        {
            groupLevel = null;
            return true;
        }

        // Each level is one bit, Level1 = 1 up to Level11 = 1024, so Levels 1 and 3 give 5; with
        // no level set the result is 0.
        int tmp = 0;
        if (visibilityRestriction.GroupLevel.Level1)
            tmp += 1;
        if (visibilityRestriction.GroupLevel.Level2)
            tmp += 2;
        if (visibilityRestriction.GroupLevel.Level3)
            tmp += 4;
        if (visibilityRestriction.GroupLevel.Level4)
            tmp += 8;
        if (visibilityRestriction.GroupLevel.Level5)
            tmp += 16;
        if (visibilityRestriction.GroupLevel.Level6)
            tmp += 32;
        if (visibilityRestriction.GroupLevel.Level7)
            tmp += 64;
        if (visibilityRestriction.GroupLevel.Level8)
            tmp += 128;
        if (visibilityRestriction.GroupLevel.Level9)
            tmp += 256;
        if (visibilityRestriction.GroupLevel.Level10)
            tmp += 512;
        if (visibilityRestriction.GroupLevel.Level11)
            tmp += 1024;

        groupLevel = tmp;
        return true;
    }

    /// <summary>
    /// Converts a boolean and an optional group level into a <see cref="TemplateRestrictionVisibility"/> object.
    /// </summary>
    /// <param name="visible">Indicates whether the column is visible.</param>
    /// <param name="groupLevel">The group level as an integer, or <c>null</c> if not set.</param>
    /// <returns>
    /// A <see cref="TemplateRestrictionVisibility"/> with simple or group level restriction, or <c>null</c> if not visible and no group level.
    /// </returns>
    public static TemplateRestrictionVisibility? Convert(bool visible, int? groupLevel)
    {
        // A group level above zero always gives a group restriction, whatever the visible flag
        // says, so 0 is read as no group level.
        if (groupLevel != null && groupLevel.Value > 0)
        {
            return new TemplateRestrictionVisibility()
            {
                Simple = false,
                GroupLevel = new TemplateRestrictionVisibility.GroupLevelRestriction()
                {
                    Level11 = (groupLevel.Value & 1024) == 1024,
                    Level10 = (groupLevel.Value & 512) == 512,
                    Level9 = (groupLevel.Value & 256) == 256,
                    Level8 = (groupLevel.Value & 128) == 128,
                    Level7 = (groupLevel.Value & 64) == 64,
                    Level6 = (groupLevel.Value & 32) == 32,
                    Level5 = (groupLevel.Value & 16) == 16,
                    Level4 = (groupLevel.Value & 8) == 8,
                    Level3 = (groupLevel.Value & 4) == 4,
                    Level2 = (groupLevel.Value & 2) == 2,
                    Level1 = (groupLevel.Value & 1) == 1
                }
            };
        }
        else
        {
            // A column that is hidden with no group level has no restriction, matching the writer.
            if (!visible)
                return null;
            else
                return new TemplateRestrictionVisibility()
                {
                    Simple = true
                };
        }
    }
}
