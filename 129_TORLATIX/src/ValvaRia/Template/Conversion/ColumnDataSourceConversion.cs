using System;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides conversion methods between <see cref="TemplateValueListType"/>/<see cref="TemplateValueListSorting"/> and their database representations
/// in <see cref="TemplateColumn"/>.
/// </summary>
internal static class ColumnDataSourceConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateValueListType"/> to its integer representation for the database.
    /// </summary>
    /// <param name="valueListType">The value list type to convert.</param>
    /// <param name="compatibleListClassType">list class type from database.</param>
    /// <returns>The integer value corresponding to the datasource type, or null if not set.</returns>
    public static int? ConvertDataSourceType(TemplateValueListType valueListType, int compatibleListClassType)
    {
        // Null is written only when both the type is Default and the class type is 0; in every
        // other case the stored list class number is kept and valueListType is not used.
        if (valueListType == TemplateValueListType.Unknown
            && compatibleListClassType == 0)
            return null;

        return compatibleListClassType;
    }

    /// <summary>
    /// Converts a <see cref="TemplateValueListSorting"/> to its string representation for the database.
    /// </summary>
    /// <param name="sorting">The sorting enum to convert.</param>
    /// <returns>The corresponding sort field string, or null if not set.</returns>
    public static string? ConvertDataSourceSortField(TemplateValueListSorting sorting)
    {
        if (sorting == TemplateValueListSorting.Unknown)
            return null;

        string ret;
        // The flags are checked in a fixed order, so if Key and Text were both set, Key wins;
        // a flag set with none of the three falls back to LIST_SortOrder.
        if (sorting.HasFlag(TemplateValueListSorting.Key))
            ret = "LIST_Item";
        else if (sorting.HasFlag(TemplateValueListSorting.InternalKey))
            ret = "LIST_Internal";
        else if (sorting.HasFlag(TemplateValueListSorting.Text))
            ret = "LIST_Caption";
        else
            ret = "LIST_SortOrder";

        // The suffix is " DESC" with a leading space, matching what the reader overload strips
        // off.
        if (sorting.HasFlag(TemplateValueListSorting.Descending))
            ret = $"{ret} DESC";

        return ret;
    }

    /// <summary>
    /// Converts a database datasource type to the corresponding <see cref="TemplateValueListType"/>.
    /// </summary>
    /// <param name="datasourceType">The datasource type value from the database.</param>
    /// <returns>The corresponding <see cref="TemplateValueListType"/>.</returns>
    public static TemplateValueListType ConvertDataSourceType(int? datasourceType)
    {
        if (datasourceType == null)
            return TemplateValueListType.Unknown;

        // in the database the ValueList only contains list class id ...
        if ((datasourceType & 65536) == 65536)
            return TemplateValueListType.UseKey;

        if ((datasourceType & 32) == 32)
            return TemplateValueListType.UseInternal;

        if ((datasourceType & 2) == 2)
            return TemplateValueListType.UseKey;

        if ((datasourceType & 1) == 1)
            return TemplateValueListType.Simple;

        // Any non-null value without the tested bits, including 0, is a reference to a list by its
        // name, read by key.
        return TemplateValueListType.UseKey;
    }

    /// <summary>
    /// Converts a database sort field string to the corresponding <see cref="TemplateValueListSorting"/> enum.
    /// </summary>
    /// <param name="sortField">The sort field string from the database.</param>
    /// <returns>The corresponding <see cref="TemplateValueListSorting"/>.</returns>
    public static TemplateValueListSorting ConvertDataSourceSortField(string sortField)
    {
        if (string.IsNullOrEmpty(sortField))
            return TemplateValueListSorting.Unknown;

        // Matching ignores case and surrounding blanks, so " list_item desc " reads as Value |
        // Descending.
        sortField = sortField.Trim().ToUpperInvariant();
        bool desc = sortField.EndsWith(" DESC");
        if (desc)
            sortField = sortField.Substring(0, sortField.Length - 5).Trim();

        // A field with no " DESC" suffix gets the Ascending flag, so a value read back is never
        // equal to Default.
        var ret = desc ? TemplateValueListSorting.Descending : TemplateValueListSorting.Ascending;

        switch (sortField)
        {
            case "LIST_ITEM":
                return ret | TemplateValueListSorting.Key;
            case "LIST_INTERNAL":
                return ret | TemplateValueListSorting.InternalKey;
            case "LIST_CAPTION":
                return ret | TemplateValueListSorting.Text;
            case "LIST_SORTORDER":
                return ret | TemplateValueListSorting.OrdinalIndex;
            // An unknown field name falls back to OrdinalIndex instead of failing.
            default:
                return ret | TemplateValueListSorting.OrdinalIndex;
        }
    }
}
