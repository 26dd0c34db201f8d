/*
 * Turns template column definitions and user column rows into the grid column descriptions, value
 * lists and display and input formats that the grids use, and converts user column records back
 * into template columns. ToColumnInfo builds a GridColumnInfo from a TemplateColumn: it resolves
 * reference targets by type name, picks a value list, and derives the database type by reflection.
 * Value lists come from either a JSON file resolved through the external data source path or the
 * template's own list items. They are stored in the static _cachedLists dictionary, keyed by list
 * name, until ClearCachedLists empties it. Project lookups read WCProject.CurrentProject, and most
 * of them return null when no project is open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using TORLATIX.ValvaRia.Template.Conversion;
using TORLATIX.XTools;
using Infragistics.Win;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template;

public static class TemplateExtensions
{
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Template.TemplateExtensions";

    /// <summary>
    /// Empties the shared value list cache, so the next GetValueList or GetValueListForUSRCOL call
    /// rebuilds each list from its file or template.
    /// </summary>
    public static void ClearCachedLists()
    {
        _cachedLists.Clear();
    }

    /// <summary>
    /// Converts every column of a view in column order; a null view gives an empty list instead of
    /// an exception.
    /// </summary>
    public static List<GridColumnInfo> ToColumnInfo(this TemplateView view, WCTemplate template)
    {
        if (view is null)
        {
            return [];
        }

        return view.Columns.Select(col => col.ToColumnInfo(template)).ToList();
    }

    /// <summary>
    /// Finds the column with the same bound column (case-insensitive) in the same-named view of the
    /// user template stored in the project's user database. The template is looked up by the first
    /// supported identifier. It returns null when no project is open, when there is no user
    /// template, or when the view or column is missing.
    /// </summary>
    private static TemplateColumn GetUserColumn(TemplateView view, WCTemplate template, string columnKey)
    {
        if (WCProject.CurrentProject is null)
        {
            return null;
        }

        var templateId = template.SupportedIdentifiers[0].Id;
        var usrTemplate = TemplateConverter.GetUserTemplate(((Database.Database)WCProject.CurrentProject.UserDatabase).Connector.Connector.Connection, templateId);
        var usrView = usrTemplate?.Views.FirstOrDefault(t => t.Name == view.Name);

        if (usrView is null)
        {
            return null;
        }

        return usrView.Columns.FirstOrDefault(t => t.GetBoundColumn().Equals(columnKey, StringComparison.OrdinalIgnoreCase));
    }

    private static bool DescribeTheSameColumn(TemplateColumn usrCol, TemplateColumn templateCol)
    {
        return usrCol.Equals(templateCol);
    }

    /// <summary>
    /// Builds the grid description in stages, and later stages can overwrite earlier ones. The
    /// direct mapping runs first, then reference-selection detection, then the value list, then the
    /// virtual reference overrides, and last the database type and formats. BoundColumn joins the
    /// parts with "|", for example PropertyName "JOB_FK" referring to display property "JOB_Number"
    /// gives "JOB_FK|JOB_Number", and an unreferenced "A.B" gives "A|B".
    /// </summary>
    public static GridColumnInfo ToColumnInfo(this TemplateColumn col, WCTemplate template)
    {
        var colInfo = new GridColumnInfo
        {
            BoundColumn = col.BoundProperty.RefersTo == null ? col.BoundProperty.PropertyName.Replace(".", "|") : $"{col.BoundProperty.PropertyName}|{col.BoundProperty.RefersTo.DisplayPropertyName}",
            OwnerType = GetTypeByName(col.BoundProperty.ObjectName),
            RefersTo = col.BoundProperty.RefersTo?.ObjectName,
            Reference = col.BoundProperty.RefersTo != null ? col.BoundProperty.PropertyName : null,
            RefDisplayPropertyName = col.BoundProperty.RefersTo?.DisplayPropertyName,
            RefIdPropertyName = col.BoundProperty.RefersTo?.PropertyName,
            Caption = col.GetCaption(),
            ToolTip = col.GetToolTip(),
            TemplateType = BaseTemplateExtensions.GetType(col.DataType, col.BoundProperty.PropertyName),
            RangeFrom = col.NumericRangeRestriction?.From,
            RangeTo = col.NumericRangeRestriction?.To,
            Precision = col.NumericRangeRestriction?.Precision,
            MinLength = col.TextLengthRestriction?.Min,
            MaxLength = col.TextLengthRestriction?.Max,
            ControlType = col.ControlType.ToInputType(),
            Visible = col.IsVisible(),
            Modified = col.IsModified,
            GroupLevel = col.GetGroupLevel(),
            ReadOnly = col.IsReadonly(),
            Mandatory = col.IsMandatory(),
            Width = col.Width,
            AlignCenter = col.Align == TemplateColumnAlignment.Center,
            AlignRight = col.Align == TemplateColumnAlignment.Right,
            BackColor = col.BackColor?.Color ?? default,
            ForeColor = col.ForeColor?.Color ?? default,
            ValueTransfer = col.ValueTransfer,
            TransferTo = col.TransferTo,
            Ordinal = col.Ordinal,
        };

        if (colInfo.RefersTo != null)
        {
            colInfo.ReferenceType = GetTypeByName(colInfo.RefersTo);
            // References to "SYSTPL" are never treated as reference selections, so they keep their
            // template type and get a value list without the empty-row flag being cleared.
            if (colInfo.RefersTo != "SYSTPL")
            {
                // A display property ending in "_Key", or one of the custom cases, makes the
                // column store the referenced row's identifier, so its editing type becomes Guid?
                // whatever the template declared.
                if (colInfo.RefDisplayPropertyName.EndsWith("_Key")
                    || IsCustomReferenceSelection(colInfo.RefersTo, colInfo.RefDisplayPropertyName))
                {
                    colInfo.IsReferenceSelection = true;
                    if (colInfo.TemplateType != typeof(Guid?))
                    {
                        colInfo.TemplateType = typeof(Guid?);
                    }
                }
            }
        }

        // The empty row is added only for columns that are not reference selections at this point.
        // The virtual overrides below run later, so they do not change what was passed here.
        colInfo.ValueList = col.GetValueList(template, !colInfo.IsReferenceSelection);

        if (IsVirtualParticipantReference(colInfo)) // virtual references to participant are separated by dot as _ instead of |
        {
            colInfo.Reference = colInfo.BoundColumn;
            colInfo.ReferenceType = typeof(PARTICIPANT);
            colInfo.RefersTo = "PARTICIPANT";
            colInfo.RefIdPropertyName = "P_PK";
            colInfo.RefDisplayPropertyName = "P_Name1";
            colInfo.TemplateType = typeof(Guid?);
            colInfo.IsReferenceSelection = true;
        }

        // Same override as for participants, but pointing at NODE with OBJ_PK as the stored id and
        // OBJ_Key as the displayed text.
        if (IsVirtualNodeReference(colInfo))
        {
            colInfo.Reference = colInfo.BoundColumn;
            colInfo.ReferenceType = typeof(NODE);
            colInfo.RefersTo = "NODE";
            colInfo.RefIdPropertyName = "OBJ_PK";
            colInfo.RefDisplayPropertyName = "OBJ_Key";
            colInfo.TemplateType = typeof(Guid?);
            colInfo.IsReferenceSelection = true;
        }

        if (!string.IsNullOrEmpty(col.BoundProperty?.ObjectName))
        {
            Type ownerType = null;
            string refDisplayPropertyName = null;

            // For a plain reference that is not a selection, the cell shows the referenced row's
            // display property, so that property's type is the database type. In every other case
            // the column's own property on its owner type is used.
            if (colInfo.RefersTo != null && !colInfo.IsReferenceSelection)
            {
                ownerType = colInfo.ReferenceType;
                refDisplayPropertyName = colInfo.RefDisplayPropertyName;
            }
            else
            {
                ownerType = GetTypeByName(col.BoundProperty.ObjectName);
                refDisplayPropertyName = col.BoundProperty.PropertyName;
            }

            var p = ownerType.GetProperty(refDisplayPropertyName);
            colInfo.ValueSourceObjectType = ownerType;
            // Falls back to the template type when reflection finds no such property. For example,
            // a Guid? selection column with a missing property still gets DBType Guid? and
            // IsDBTypeNullable true.
            colInfo.DBType = p?.PropertyType ?? colInfo.TemplateType;
            colInfo.IsDBTypeNullable = Nullable.GetUnderlyingType(colInfo.DBType) != null;
        }
        else
        {
            colInfo.DBType = colInfo.TemplateType;
        }

        colInfo.DisplayFormat = col.PrepareDisplayFormat();
        colInfo.InputFormat = col.PrepareInputFormat(col.InputFormat);
        return colInfo;
    }

    /// <summary>
    /// JOB columns shown by number or contract number always count as reference selections. The
    /// three NODE properties count as selections only when the current project reports IsStrang,
    /// and any other pair returns false.
    /// </summary>
    public static bool IsCustomReferenceSelection(string refersTo, string refDisplayPropertyName)
    {
        if (refersTo == nameof(JOB))
        {
            if (refDisplayPropertyName == nameof(JOB.JOB_Number) || refDisplayPropertyName == nameof(JOB.JOB_ContractNumber))
            {
                return true;
            }
        }

        return WCProject.CurrentProject?.IsStrang == true && IsStrangNodeReference(refDisplayPropertyName);
    }

    private static bool IsStrangNodeReference(string refDisplayPropertyName)
    {
        return refDisplayPropertyName == nameof(NODE.OBJ_AssetNumber)
            || refDisplayPropertyName == nameof(NODE.OBJ_Group)
            || refDisplayPropertyName == nameof(NODE.OBJ_GroupNo);
    }

    /// <summary>
    /// Swaps the name SECTION in SECTION's assembly-qualified name for typeName, so the lookup
    /// stays in the entity namespace and assembly. Type.GetType returns null for a name that does
    /// not exist there.
    /// </summary>
    private static Type GetTypeByName(string typeName)
    {
        return Type.GetType(typeof(SECTION).AssemblyQualifiedName.Replace(nameof(SECTION), typeName));
    }

    /// <summary>
    /// These bound column names are matched exactly, so a different case or a "|"-joined form does
    /// not count as a virtual participant reference.
    /// </summary>
    private static bool IsVirtualParticipantReference(GridColumnInfo colInfo)
    {
        return colInfo.BoundColumn == "V_INS_Customer"
               || colInfo.BoundColumn == "V_INS_Contractor"
               || colInfo.BoundColumn == "V_INS_Site";
    }

    private static bool IsVirtualNodeReference(GridColumnInfo colInfo)
    {
        return colInfo.BoundColumn == "V_NOE_FlowFrom"
               || colInfo.BoundColumn == "V_NOE_FlowTo";
    }

    /// <summary>
    /// Only the first format item is used, and a null or empty collection gives null. Numeric
    /// patterns get a thousands separator: "0.00" becomes "#,##0.00", and "0,000" has its commas
    /// replaced and becomes "#,##0.000". A year pattern "YYYY" or "JJJJ" in any case, surrounding
    /// spaces ignored, becomes "yyyy", and anything else is returned unchanged.
    /// </summary>
    public static string PrepareInputFormat(this TemplateColumn column, TemplateValueFormatCollection formatCollection)
    {
        string ret = null;
        if (formatCollection is not null && formatCollection.Items.Count > 0)
        {
            ret = formatCollection.Items.First().Format;
            if (ret.StartsWith("0.00"))
            {
                return $"#,##{ret}";
            }

            if (ret.StartsWith("0,00"))
            {
                return $"#,##{ret.Replace(",", ".")}";
            }

            string retUpper = ret.Trim().ToUpperInvariant();
            if (retUpper == "YYYY" || retUpper == "JJJJ")
            {
                return "yyyy";
            }

            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Returns null when the column has no list name. Otherwise it returns the cached list or
    /// builds, caches and returns a new one. The cache key is only the list name, so addEmptyRow,
    /// the template and the GAEB filtering of the first call decide what every later caller with
    /// the same name receives.
    /// </summary>
    public static ValueList GetValueList(this TemplateColumn col, WCTemplate template, bool addEmptyRow = true)
    {
        if (string.IsNullOrWhiteSpace(col.ValueListName))
        {
            return null;
        }

        if (_cachedLists.TryGetValue(col.ValueListName, out var valueList))
        {
            return valueList;
        }

        var items = GetListOptions(col, template);
        valueList = new ValueList();
        if (items?.Length > 0)
        {
            valueList.ValueListItems.AddRange(items);
        }

        if (valueList.ValueListItems.Count > 0)
        {
            // The empty entry has a null data value and empty text, and goes first. It is skipped
            // when an item already has a null value, such as one that GetListFromTemplate turned
            // from "" into null, so the list never ends up with two empty rows.
            if (addEmptyRow && !valueList.ValueListItems.All.Cast<ValueListItem>().Any(t => t.DataValue is null))
            {
                valueList.ValueListItems.Insert(0, null, string.Empty);
            }

            // For the POS_GAEBSTATUS column and a current user with user level 4, numeric entries
            // outside AllowedGAEBStatusValuesForOperators are removed. Null and non-numeric
            // entries stay, so the empty row survives.
            if (col.BoundProperty.PropertyName.ToUpperInvariant() == "POS_GAEBSTATUS" && TORLATIXCommon.Application.CurrentUser.UserLevel == 4)
            {
                // We must also check for null value to prevent unexpected exception
                for (var i = valueList.ValueListItems.Count - 1; i >= 0; i--)
                {
                    // The loop runs from the end so that RemoveAt does not shift items that have
                    // not been checked yet.
                    if (valueList.ValueListItems[i].DataValue != null && int.TryParse(valueList.ValueListItems[i].DataValue.ToString(), out var t) && !AllowedGAEBStatusValuesForOperators.Contains(t))
                    {
                        valueList.ValueListItems.RemoveAt(i);
                    }
                }
            }
        }

        // Lists with no items are cached as well, so a missing lookup or file is not searched for
        // again until ClearCachedLists is called.
        _cachedLists[col.ValueListName] = valueList;
        return valueList;
    }

    /// <summary>
    /// Returns null when the template has no list with the column's name. When the column names an
    /// external data source, a non-empty file list wins. An empty or missing file falls back to the
    /// template's own items.
    /// </summary>
    private static ValueListItem[] GetListOptions(TemplateColumn col, WCTemplate template)
    {
        var lookup = template.ValueLists.FirstOrDefault(x => x.Name == col.ValueListName);
        if (lookup is null)
        {
            return null;
        }

        if (!string.IsNullOrEmpty(col.ExternalDataSourceSpecification))
        {
            var listFromDataSource = GetListFromExternalDataSource(lookup.Name, lookup.ListType);
            if (listFromDataSource?.Length > 0)
            {
                return listFromDataSource;
            }
        }

        return GetListFromTemplate(lookup);
    }

    /// <summary>
    /// The data value depends on the list type: UseInternal stores InternalKey, UseKey stores Key,
    /// and any other type stores the first caption. The first caption is always the display text.
    /// </summary>
    private static ValueListItem[] GetListFromTemplate(TemplateValueList lookup)
    {
        ValueListItem[] ret;
        if (lookup.ListType == TemplateValueListType.UseInternal)
        {
            ret = lookup.Items.Select(x => new ValueListItem(x.InternalKey, x.Value.Items.FirstOrDefault().Value)).ToArray();
        }
        else if (lookup.ListType == TemplateValueListType.UseKey)
        {
            ret = lookup.Items.Select(x => new ValueListItem(x.Key, x.Value.Items.FirstOrDefault().Value)).ToArray();
        }
        else
        {
            ret = lookup.Items.Select(x => new ValueListItem(x.Value.Items.FirstOrDefault().Value, x.Value.Items.FirstOrDefault().Value)).ToArray();
        }

        // Data values that are null or convert to "" are set to null, so an empty entry counts as
        // the null row that GetValueList checks before inserting its own.
        ret.Where(t => Convert.ToString(t.DataValue ?? string.Empty) == string.Empty).ForEach(t => t.DataValue = null);

        return ret;
    }

    /// <summary>
    /// A missing file, a JSON "null", or any read or parse error gives an empty list. Errors are
    /// also shown through the progress notification and logged with the exception.
    /// </summary>
    public static List<ValueListItemDto> GetValueListItemsFromJsonFile(string jsonFilePath)
    {
        if (!File.Exists(jsonFilePath))
        {
            return [];
        }

        try
        {
            var jsonString = File.ReadAllText(jsonFilePath);
            var retValue = JsonSerializer.Deserialize<List<ValueListItemDto>>(jsonString) ?? [];
            // Entries without LIST_Name take their caption as the name.
            retValue.Where(t => t.LIST_Name == null).ForEach(t => t.LIST_Name = t.LIST_Caption);
            return retValue;
        }
        catch (Exception ex)
        {
            var msg = Translation.Msg(CLASS_NAME, "GetValueListItemsFromJsonFile_Error", "Error occurred while reading value list from JSON file '{0}'.\r\nError message: {1}", jsonFilePath, ex.Message);
            ProgressNotification.ProgressSimple(null, 1, msg);
            Logger.Get(nameof(TemplateExtensions), VXComponent.Framework).Exception(ex, $"Error occurred while reading value list from JSON file '{jsonFilePath}'.");
            return [];
        }
    }

    /// <summary>
    /// Treats the lookup name as a file path. A name with ":" as its second character or starting
    /// with \\ is used as given. Any other name is placed under ResourcesPath\List, so "Units.json"
    /// becomes ResourcesPath\List\Units.json.
    /// </summary>
    private static ValueListItem[] GetListFromExternalDataSource(string valueListLookupName, TemplateValueListType valueListType)
    {
        List<ValueListItem> list = [];
        if (string.IsNullOrEmpty(valueListLookupName))
        {
            return list.ToArray();
        }

        var filePath = valueListLookupName;
        if (filePath.Substring(1, 1) != ":" && !filePath.StartsWith(@"\\")) // not local drive and not UNC network path
        {
            filePath = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "List", filePath);
        }

        // A ".mdb" name in any case is redirected to the JSON file of the same name, for example
        // List\Units.mdb to List\Units.json. If that JSON file is absent, the user is told to
        // convert the database, and an empty array is returned.
        if (Path.GetExtension(filePath).ToLower() == ".mdb")
        {
            var filePathJson = Path.ChangeExtension(filePath, ".json");
            if (!File.Exists(filePathJson))
            {
                var msg = Translation.Msg(CLASS_NAME, "GetListFromExternalDataSource_JsonFileNotFound", "Microsoft Access database as value list in template, is no longer supported\r\nConvert the database '{0}' to a JSON file.", filePath);
                ProgressNotification.ProgressSimple(null, 1, msg);
                Logger.Get(nameof(TemplateExtensions), VXComponent.Framework).Info(msg);
                return list.ToArray();
            }

            filePath = filePathJson;
        }

        if (!File.Exists(filePath))
        {
            return list.ToArray();
        }

        // Items are ordered by LIST_SortOrder and then by caption. Simple lists store the caption
        // as the data value, and the other list types store LIST_Item.
        var valueListItems = GetValueListItemsFromJsonFile(filePath).OrderBy(t => t.LIST_SortOrder).ThenBy(t => t.LIST_Caption);

        // TemplateValueListType: UseKey, UseInternal, Simple
        return valueListType == TemplateValueListType.Simple
            ? valueListItems.Select(i => new ValueListItem { DataValue = i.LIST_Caption, DisplayText = i.LIST_Caption }).ToArray()
            : valueListItems.Select(i => new ValueListItem { DataValue = i.LIST_Item, DisplayText = i.LIST_Caption }).ToArray();
    }

    /// <summary>
    /// Maps a user column row onto a new TemplateColumn, with defaults for absent values. The
    /// control type defaults to SimpleTextbox and the alignment to Left. A missing or unparsable
    /// unit becomes Unspecified. Nullable fields such as width, sort order, tooltip and export id
    /// are set only when the row has a value.
    /// </summary>
    public static TemplateColumn ToTemplateColumn(this USRCOL userCol, List<VXCONSTRAINT> tableConstraints,
        string tableName)
    {
        TemplateColumn templateCol = new();
        templateCol.BoundProperty = CreateBoundProperty(userCol, tableConstraints, tableName);
        templateCol.Caption.Add(userCol.COL_Caption);
        templateCol.ControlType = userCol.COL_ControlType.HasValue
            ? (TemplateColumnControlType)userCol.COL_ControlType.Value
            : TemplateColumnControlType.SimpleTextbox;
        templateCol.Align = userCol.COL_TextAlign.HasValue
            ? (TemplateColumnAlignment)userCol.COL_TextAlign.Value
            : TemplateColumnAlignment.Left;
        templateCol.TransferTo = userCol.COL_TransferTo;
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_ValueTransfer.HasValue, t => templateCol.ValueTransfer = t.COL_ValueTransfer.Value);
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_Export_ID != null, t => templateCol.ExportID = t.COL_Export_ID);
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_ToolTip != null, t => templateCol.ToolTip.Add(t.COL_ToolTip));
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_Width.HasValue, t => templateCol.Width = t.COL_Width.Value);
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_SortOrder.HasValue, t => templateCol.Ordinal = t.COL_SortOrder.Value);
        templateCol.Unit =
            string.IsNullOrEmpty(userCol.COL_Unit) ||
            !Enum.TryParse(userCol.COL_Unit, out TemplateUnits units)
                ? TemplateUnits.Unspecified
                : units;
        templateCol.DataType = ToTemplateColumnDataType(userCol.COL_DataType);
        // Missing lengths become the widest possible bounds, int.MaxValue and int.MinValue, so an
        // empty length setting places no limit in practice.
        templateCol.TextLengthRestriction = new TemplateRestrictionTextLength
        {
            Max = userCol.COL_Length.GetValueOrDefault(int.MaxValue),
            Min = userCol.COL_MinLength.GetValueOrDefault(int.MinValue)
        };
        templateCol.NumericRangeRestriction = CreateNumericRange(userCol.COL_RangeFrom, userCol.COL_RangeTo,
            userCol.COL_Steps, userCol.COL_Precision, templateCol.DataType);
        templateCol.MandatoryRestriction = userCol.COL_Mandatory.HasValue
            ? new TemplateRestrictionMandatory { Simple = userCol.COL_Mandatory.Value }
            : null;
        templateCol.ReadOnlyRestriction = userCol.COL_ReadOnly.HasValue
            ? new TemplateRestrictionReadOnly { Simple = userCol.COL_ReadOnly.Value }
            : null;
        templateCol.VisibilityRestriction =
            CreateVisibilityRestriction(userCol.COL_Visible.GetValueOrDefault(), userCol.COL_GroupLevel);
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_DisplayFmt != null, t => templateCol.DisplayFormat.Add(t.COL_DisplayFmt));
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_InputFmt != null, t => templateCol.InputFormat.Add(t.COL_InputFmt));
        // A colour of 0 is treated the same as no colour, so the column keeps its default colour.
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_ForeColor is not null and not 0,
            t => templateCol.ForeColor = (TemplateColor)t.COL_ForeColor);
        XToolsMisc.ConditionalValueSet(userCol, t => t.COL_BackColor is not null and not 0,
            t => templateCol.BackColor = (TemplateColor)t.COL_BackColor);

        templateCol.ValueListName = userCol.COL_DataSource;
        return templateCol;
    }

    /// <summary>
    /// Builds a value list for a user column from its COL_DataSource name. It reads the shared
    /// cache but never writes to it, and unlike GetValueList it adds no empty row and applies no
    /// GAEB filtering. It returns null when the data source name is blank or the template has no
    /// list of that name.
    /// </summary>
    public static ValueList GetValueListForUSRCOL(this WCTemplate template, USRCOL usrCol)
    {
        if (string.IsNullOrWhiteSpace(usrCol?.COL_DataSource))
        {
            return null;
        }

        if (_cachedLists.TryGetValue(usrCol.COL_DataSource, out var valueList))
        {
            return valueList;
        }

        var lookup = template.ValueLists.FirstOrDefault(x => x.Name == usrCol.COL_DataSource);
        if (lookup is null)
        {
            return null;
        }

        var ret = new ValueList();
        // When bit 131072 is set in COL_DataSourceType, a non-empty external file list is used. An
        // empty or missing one falls back to the template items.
        if ((usrCol.COL_DataSourceType.Value & 131072L) == 131072L)
        {
            var items = GetListFromExternalDataSource(lookup.Name, lookup.ListType);
            if (items?.Length > 0)
            {
                ret.ValueListItems.AddRange(items);
                return ret;
            }
        }

        ret.ValueListItems.AddRange(GetListFromTemplate(lookup));
        return ret;
    }

    /// <summary>
    /// Derives the bound property and the optional reference target from the user column name and
    /// the table's constraints. For a dotted name such as "JOB_FK.JOB_Number", the part before the
    /// dot is matched case-insensitively to a constraint column, and the part after it becomes the
    /// display property.
    /// </summary>
    private static TemplateBoundProperty CreateBoundProperty(USRCOL userCol, List<VXCONSTRAINT> tableConstraints, string tableName)
    {
        TemplateBoundProperty refersTo = null;
        var refers = string.Empty;
        var displayPropertyName = string.Empty;
        var boundColumn = userCol.COL_Bound_Column;
        if (boundColumn.Contains("."))
        {
            refers = userCol.COL_Bound_Column.Substring(0, userCol.COL_Bound_Column.IndexOf("."));
            displayPropertyName = userCol.COL_Bound_Column.Substring(userCol.COL_Bound_Column.IndexOf(".") + 1);
            var usrConstraint = tableConstraints.FirstOrDefault(t => t.VX_Column.Equals(refers, StringComparison.OrdinalIgnoreCase));
            if (usrConstraint is not null)
            {
                refersTo = new();
                refersTo.ObjectName = usrConstraint.VX_ParentTable;
                refersTo.PropertyName = usrConstraint.VX_ParentColumn;
                refersTo.DisplayPropertyName = displayPropertyName;
                if (refersTo.ObjectName.IndexOf(".") > 0)
                {
                    // A schema prefix is dropped from the parent table, so "dbo.JOB" becomes
                    // "JOB", which matches the entity type names that GetTypeByName resolves.
                    refersTo.ObjectName = refersTo.ObjectName.Substring(refersTo.ObjectName.IndexOf(".") + 1);
                }

                // The bound column becomes the foreign key part only when a constraint matched.
                // Without one, the full dotted name stays bound and RefersTo stays null.
                boundColumn = refers;
            }
        }
        else if (boundColumn.EndsWith("_REF") || boundColumn.EndsWith("_FK"))
        {
            refers = boundColumn;
            var usrConstraint = tableConstraints.FirstOrDefault(t => t.VX_Column.Equals(refers, StringComparison.OrdinalIgnoreCase));
            if (usrConstraint is not null)
            {
                refersTo = new();
                refersTo.ObjectName = usrConstraint.VX_ParentTable;
                refersTo.PropertyName = usrConstraint.VX_ParentColumn;
                // The display property is built from the parent column's prefix, so parent column
                // "JOB_PK" gives "JOB_Key". A parent column without "_" gives just "Key".
                displayPropertyName = refersTo.PropertyName.Substring(0, refersTo.PropertyName.IndexOf("_") + 1) + "Key";
                refersTo.DisplayPropertyName = displayPropertyName;
                if (refersTo.ObjectName.IndexOf(".") > 0)
                {
                    refersTo.ObjectName = refersTo.ObjectName.Substring(refersTo.ObjectName.IndexOf(".") + 1);
                }
            }
        }

        // A plain string is assigned to TemplateBoundProperty here, so the type must provide an
        // implicit conversion from the column name.
        TemplateBoundProperty boundProperty = boundColumn;
        boundProperty.ObjectName = tableName;
        boundProperty.RefersTo = refersTo;

        return boundProperty;
    }

    /// <summary>
    /// Returns null when all four inputs are absent. Otherwise it returns a restriction whose From
    /// and To are set only when they were given.
    /// </summary>
    private static TemplateRestrictionNumericRange CreateNumericRange(
        decimal? rangeFrom,
        decimal? rangeTo,
        decimal? steps,
        int? precision,
        TemplateColumnDataType dataType)
    {
        if (!rangeFrom.HasValue && !rangeTo.HasValue && !steps.HasValue && !precision.HasValue)
        {
            return null;
        }

        double step = 0;
        var decimals = 0;

        // An explicit non-zero step wins over precision, and its decimals are taken from the step, e.g.
        // step 0.25 gives 2 decimals. Precision 3 without a step gives step 0.001; precision 0
        // gives step 1.
        if (steps.HasValue)
        {
            step = Convert.ToDouble(steps.Value);
            // With an explicit step of 0, the decimals come from precision when one is given. For
            // example, step 0 with precision 2 keeps step 0 and 2 decimals.
            decimals = step == 0 && precision.HasValue ? precision.Value : step.GetPrecision();
        }
        else if (precision.HasValue)
        {
            decimals = precision.Value;
            if (precision.Value > 0)
            {
                step = 1 / Math.Pow(10, decimals);
            }
            else
            {
                step = 1;
            }
        }

        // Integer columns always get 0 decimals, and only a zero step is raised to 1. For example,
        // precision 2 on an Integer column keeps step 0.01 but has 0 decimals.
        if (dataType == TemplateColumnDataType.Integer)
        {
            if (step == 0)
            {
                step = 1;
            }

            decimals = 0;
        }

        TemplateRestrictionNumericRange ret = new();
        XToolsMisc.ConditionalValueSet(rangeFrom, t => t.HasValue, t => ret.From = t.ToDouble());
        XToolsMisc.ConditionalValueSet(rangeTo, t => t.HasValue, t => ret.To = t.ToDouble());
        ret.Step = step;
        ret.Precision = decimals;

        return ret;
    }

    /// <summary>The input control the grids and editors use for a template column's control type.</summary>
    public static BaseInputType ToInputType(this TemplateColumnControlType controlType)
    {
        switch (controlType)
        {
            case TemplateColumnControlType.MaskedTextbox:
                return BaseInputType.MaskButton;
            case TemplateColumnControlType.ComboList:
                return BaseInputType.ComboList;
            case TemplateColumnControlType.DateOnlyPicker:
            case TemplateColumnControlType.TimeOnlyPicker:
                return BaseInputType.DateButton;
            case TemplateColumnControlType.TextButton:
                return BaseInputType.TextButton;
            case TemplateColumnControlType.ComboTextBox:
                return BaseInputType.ComboText;
            case TemplateColumnControlType.BitMask:
            case TemplateColumnControlType.MultiChoiceList:
                return BaseInputType.CheckCombo;
            case TemplateColumnControlType.DirectoryPicker:
            case TemplateColumnControlType.FilePicker:
                return BaseInputType.FilePicker;
            case TemplateColumnControlType.PictureBox:
                return BaseInputType.LogoPicker;
            case TemplateColumnControlType.ColorPicker:
            case TemplateColumnControlType.FontPicker:
            case TemplateColumnControlType.CommandButton:
                return BaseInputType.Button;
            case TemplateColumnControlType.MultiLineTextbox:
                return BaseInputType.MultiLineTextBox;
            default:
                return BaseInputType.TextBox;
        }
    }

    /// <summary>
    /// Any unknown code, including null, maps to Text, the same as "TXT".
    /// </summary>
    public static TemplateColumnDataType ToTemplateColumnDataType(string dataType)
    {
        switch (dataType)
        {
            case "TXT":
                return TemplateColumnDataType.Text;
            case "INT":
                return TemplateColumnDataType.Integer;
            case "BOL":
                return TemplateColumnDataType.Boolean;
            case "DEC":
                return TemplateColumnDataType.Decimal;
            case "DAT":
                return TemplateColumnDataType.Date;
            case "TIM":
                return TemplateColumnDataType.Time;
            case "GUI":
                return TemplateColumnDataType.Guid;
            default:
                return TemplateColumnDataType.Text;
        }
    }

    /// <summary>
    /// A positive group level takes priority over the visible flag. Its bits 1 to 1024 set Level1
    /// to Level11, so 5 sets Level1 and Level3 with Simple false, and higher bits are ignored.
    /// Without a group level, the result is null when not visible and Simple true when visible.
    /// </summary>
    public static TemplateRestrictionVisibility CreateVisibilityRestriction(bool visible, int? groupLevel)
    {
        if (groupLevel.HasValue && groupLevel.Value > 0)
        {
            return new TemplateRestrictionVisibility
            {
                Simple = false,
                GroupLevel = new TemplateRestrictionVisibility.GroupLevelRestriction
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

        if (!visible)
        {
            return null;
        }

        return new TemplateRestrictionVisibility
        {
            Simple = true
        };
    }

    /// <summary>
    /// A column with no visibility restriction is never visible, and one with no group level or
    /// group level 0 is always visible. Otherwise a mask is built from
    /// CoreLib.BitMask_int(userPermissions + 1) plus that same value minus one, and the column is
    /// visible when any of its group level bits is in that mask.
    /// </summary>
    public static bool IsVisibleToUser(this TemplateColumn col, int userPermissions)
    {
        if (col.VisibilityRestriction is null)
        {
            return false;
        }

        var groupLevel = col.GetGroupLevel();
        if (groupLevel is null or 0)
        {
            return true;
        }

        var mask = CoreLib.BitMask_int(userPermissions + 1) + (CoreLib.BitMask_int(userPermissions + 1) - 1);
        return CoreLib.BitMaskTestAny(groupLevel, mask);
    }

    /// <summary>
    /// The GAEB status values kept for users at level 4 when GetValueList filters the
    /// POS_GAEBSTATUS list.
    /// </summary>
    public static readonly int[] AllowedGAEBStatusValuesForOperators = [0, 1, 2];

    /// <summary>
    /// Looks up the default value scope for the column's table, then the items whose bound property
    /// equals the column's. It returns the value of the item for the given view, or null when no
    /// table, item or view matches.
    /// </summary>
    public static string GetDefaultValue(this WCTemplate template, TemplateColumn col, string templateView)
    {
        var tableName = col.BoundProperty.ObjectName;

        var defValue = template.DefaultValues.Scopes.FirstOrDefault(x => x.ObjectName == tableName);
        var colDefValues = defValue?.Items.Where(x => x.BoundProperty == col.BoundProperty).ToList();
        return colDefValues?.Count == 0 ? null : colDefValues?.FirstOrDefault(x => x.View == templateView)?.Value;
    }

    /// <summary>
    /// Replaces the value with its value list display text when one matches, comparing by reference
    /// or by ToString. It then applies the display format, and a null value gives an empty string.
    /// </summary>
    public static string GetTextForValue(this WCTemplate template, TemplateColumn col, object value)
    {
        var displayFormat = col.PrepareDisplayFormat();

        var valueList = col.GetValueList(template);
        if (valueList is not null)
        {
            foreach (var item in valueList.ValueListItems)
            {
                if (item.DataValue == value || item.DataValue?.ToString() == value?.ToString())
                {
                    value = item.DisplayText;
                    break;
                }
            }
        }

        if (!string.IsNullOrEmpty(displayFormat) && value is not null)
        {
            // A full composite format such as "{0:N2}" is used as is, and a bare pattern such as
            // "N2" is wrapped to "{0:N2}".
            if (displayFormat.StartsWith("{0:") && displayFormat.EndsWith("}"))
            {
                return string.Format(displayFormat, value);
            }

            return string.Format($"{{0:{displayFormat}}}", value);
        }

        return Convert.ToString(value);
    }

    /// <summary>
    /// Get the template column by columnKey, preferring the column of the project's user template if there is one.
    /// </summary>
    /// <param name="template">template</param>
    /// <param name="columnKey">Bound_Column</param>
    /// <param name="templateView">templateView</param>
    public static TemplateColumn GetProjectTemplateColumn(this WCTemplate template, string columnKey, TemplateView templateView)
    {
        // The user template column is matched case-insensitively, but the fallback search in the
        // template view compares bound columns exactly, so "abc" can match only in the user
        // template.
        var userCol = GetUserColumn(templateView, template, columnKey);
        if (userCol is not null)
        {
            return userCol;
        }

        return templateView.Columns.FirstOrDefault(t => t.GetBoundColumn() == columnKey);
    }

    /// <summary>
    /// Returns null for a null template or one without supported identifiers. Otherwise it resolves
    /// the path from the first identifier.
    /// </summary>
    public static string GetLocalTemplatePath(this WCTemplate template)
    {
        if (template is null)
        {
            return null;
        }

        var templateId = template.SupportedIdentifiers.FirstOrDefault()?.Id;
        if (!templateId.HasValue)
        {
            return null;
        }

        return GetLocalTemplatePath(templateId.Value);
    }

    /// <summary>
    /// Builds the path as PRJ_Path\Misc\Template\ followed by the file name of the catalog's
    /// template file. For example, a catalog path ending in "Order.tpl" gives
    /// PRJ_Path\Misc\Template\Order.tpl. It returns null when no project is open or the catalog has
    /// no file for the id.
    /// </summary>
    public static string GetLocalTemplatePath(Guid templateId)
    {
        if (WCProject.CurrentProject is null)
        {
            return null;
        }

        var currentLocalProductionTemplateFolder = Path.Combine(WCProject.CurrentProject.ThisProject.PRJ_Path, @"Misc\Template");
        var templatePath = TemplateCatalogProvider.GetTemplateFilePath(templateId, null);
        if (string.IsNullOrEmpty(templatePath))
        {
            return null;
        }

        var templateFileName = Path.GetFileName(templatePath);

        return Path.Combine(currentLocalProductionTemplateFolder, templateFileName);
    }

    /// <summary>
    /// Holds value lists by list name for the whole process. It is filled only by GetValueList,
    /// also read by GetValueListForUSRCOL, and emptied only by ClearCachedLists.
    /// </summary>
    private static Dictionary<string, ValueList> _cachedLists = new();
}
