using System;

using TORLATIX.XTools;

using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods for converting <see cref="TemplateBoundProperty"/> objects to their string representations 
/// and for converting database column names to <see cref="TemplateBoundProperty"/> objects, handling reverse compatibility scenarios.
/// </summary>
internal static class ColumnBoundPropertyConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateBoundProperty"/> to its string representation, 
    /// traversing any reference properties to build the full property path.
    /// </summary>
    /// <param name="boundProperty">The bound property to convert.</param>
    /// <returns>The property path as a string.</returns>
    public static string Convert(TemplateBoundProperty boundProperty)
    {
        // Only the last link of a RefersTo chain contributes, so A -> B -> C yields "A.<C display
        // name>" and B is skipped.
        string result = boundProperty.PropertyName;

        BoundProperty tmp = boundProperty;
        while (tmp.RefersTo != null)
            tmp = tmp.RefersTo;

        if (tmp != boundProperty)
            result = $"{result}.{tmp.DisplayPropertyName}";

        return result;
    }

    /// <summary>
    /// Converts a <see cref="TemplateBoundProperty"/> to its string representation and outputs the compatible object Id, 
    /// traversing any reference properties to build the full property path.
    /// </summary>
    /// <param name="boundProperty">The bound property to convert.</param>
    /// <param name="refObjectId">Outputs the compatible object Id of the referenced property, or the original property if no reference.</param>
    /// <returns>The property path as string.</returns>
    public static string Convert(TemplateBoundProperty boundProperty, out Guid? refObjectId)
    {
        string result = boundProperty.PropertyName;

        BoundProperty tmp = boundProperty;
        while (tmp.RefersTo != null)
            tmp = tmp.RefersTo;

        if (tmp != boundProperty)
        {
            // A last link whose display name is a single-underscore name ending in "_Key", such as
            // "OBJ_Key", is written as the plain property name, and the id stays that of the
            // starting property.
            if (tmp.DisplayPropertyName.EndsWith("_Key") && tmp.DisplayPropertyName.IndexOf("_") == tmp.DisplayPropertyName.LastIndexOf("_"))
            {
                refObjectId = boundProperty.CompatibleObjectId;
            }
            else
            {
                result = $"{result}.{tmp.DisplayPropertyName}";
                refObjectId = tmp.CompatibleObjectId;
            }
        }
        else
        {
            refObjectId = boundProperty.CompatibleObjectId;
        }
        return result;
    }

    /// <summary>
    /// Converts a database column name to a <see cref="TemplateBoundProperty"/> object, handling reverse compatibility scenarios.
    /// </summary>
    /// <param name="boundObject">The bound object containing compatibility information.</param>
    /// <param name="boundColumn">The column name or reference string from the database.</param>
    /// <returns>A <see cref="TemplateBoundProperty"/> representing the column, referring to the related column if a compatible relation was found.</returns>
    public static TemplateBoundProperty Convert(TemplateBoundObject boundObject, string boundColumn)
    {
        TemplateBoundProperty refProperty = null;
        string tablerefName = string.Empty;
        string propertyRefName = string.Empty;

        // inserted string with '.' ? try find reverse compatibility
        if (boundColumn.Contains("."))
        {
            // The text is split at the first dot only, so "X.Y.Z" gives table part "X" and
            // property part "Y.Z".
            tablerefName = boundColumn.Substring(0, boundColumn.IndexOf("."));
            propertyRefName = boundColumn.Substring(boundColumn.IndexOf(".") + 1);

            ReverseCompatibilityHelper.TableRelation relation = ReverseCompatibilityHelper.GetTableRelation(boundObject.CompatibleObjectId, tablerefName);
            if (relation != null)
            {
                refProperty = new TemplateBoundProperty();
                refProperty.ObjectName = relation.ParentTable;
                refProperty.PropertyName = relation.ParentColumn;
                refProperty.DisplayPropertyName = propertyRefName;
                // A schema-qualified parent table such as "dbo.SECTION" is cut to "SECTION"; a
                // name that starts with a dot is left as it is.
                if (refProperty.ObjectName.IndexOf(".") > 0)
                    refProperty.ObjectName = refProperty.ObjectName.Substring(refProperty.ObjectName.IndexOf(".") + 1);

                // The local column becomes the part before the dot, and the part after it travels
                // on as the display name of the referenced property.
                boundColumn = tablerefName;
            }
        }
        // inserted string end with _REF ? try find direct compatibility
        else if (boundColumn.EndsWith("_REF") || boundColumn.EndsWith("_FK"))
        {
            tablerefName = boundColumn;

            ReverseCompatibilityHelper.TableRelation relation = ReverseCompatibilityHelper.GetTableRelation(boundObject.CompatibleObjectId, tablerefName);
            if (relation != null)
            {
                refProperty = new TemplateBoundProperty();
                refProperty.ObjectName = relation.ParentTable;
                refProperty.PropertyName = relation.ParentColumn;

                // outgoing column name for display an database query
                propertyRefName = refProperty.PropertyName.Substring(0, refProperty.PropertyName.IndexOf("_") + 1) + "Key";
                refProperty.DisplayPropertyName = propertyRefName;
                if (refProperty.ObjectName.IndexOf(".") > 0)
                    refProperty.ObjectName = refProperty.ObjectName.Substring(refProperty.ObjectName.IndexOf(".") + 1);
            }
        }

        // is compatibility, complete the reference to the refered column
        if (refProperty != null)
        {
            // A relation to "LS" is redirected to SECTION/OBJ_PK, and an "LS_" display prefix is
            // renamed to "OBJ_", so "LS_Key" becomes "OBJ_Key".
            if (refProperty.ObjectName == "LS")
            {
                refProperty.ObjectName = "SECTION";
                refProperty.PropertyName = "OBJ_PK";
                if (refProperty.DisplayPropertyName.StartsWith("LS_"))
                    refProperty.DisplayPropertyName = "OBJ_" + refProperty.DisplayPropertyName.Substring(3);
            }
            // This runs after the LS remapping, so the id is looked up for the final table name.
            refProperty.CompatibleObjectId = ReverseCompatibilityHelper.GetTableId(refProperty.ObjectName);
        }

        // create bound property for current compatible column
        TemplateBoundProperty ret = (TemplateBoundProperty)boundColumn;
        ret.ObjectName = boundObject.ObjectName;
        ret.RefersTo = refProperty;
        return ret;
    }
}
