/*
 * Exposes one grid column as a property of a GridItemRow, reading the value by its name from the
 * row's Dict.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

internal class GridItemRowDescriptor : PropertyDescriptor
{
    private readonly GridColumnInfo m_columnInfo;

    public GridItemRowDescriptor(string name, GridColumnInfo columnInfo)
        : base(name, new Attribute[] { })
    {
        m_columnInfo = columnInfo;
    }

    public override bool CanResetValue(object component)
    {
        return false;
    }

    public override object GetValue(object component)
    {
        var dict = (component as GridItemRow)?.Dict;
        // A missing key, or a component that is not a GridItemRow, gives an empty string.
        string val = (dict != null && dict.TryGetValue(Name, out var entry) ? entry : null) ?? string.Empty;
        if (m_columnInfo.DataType == typeof(int))
        {
            // For int columns, "42" yields 42, while empty or non-numeric text yields null; other
            // column types get the raw string.
            if (!int.TryParse(val, out var result))
                return null;
            return result;
        }

        return val;
    }

    public override void ResetValue(object component)
    {
        return;
    }

    /// <summary>
    /// Assigned values are ignored, so cell edits never reach Dict.
    /// </summary>
    public override void SetValue(object component, object value)
    {
        return;
    }

    public override bool ShouldSerializeValue(object component)
    {
        return false;
    }

    public override Type ComponentType => typeof(GridItemRow);

    public override bool IsReadOnly => false;

    public override Type PropertyType => m_columnInfo.DataType;
}
