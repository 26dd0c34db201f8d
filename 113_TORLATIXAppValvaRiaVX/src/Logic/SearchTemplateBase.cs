/*
 * Loads the searchable columns for the project's active tab (SEC, LAT or NOD) from its merged
 * template, and keeps the database type for subclasses such as SearchAndReplace. The constructor
 * reads the active tab once to choose the template id and view names. RefreshCurrentViewData
 * repeats that after the tab changes, and SetCurrentViews can replace the views in between.
 * LoadColumns walks the chosen views, filters and renames template columns, and turns the rest
 * into SearchColumn objects carrying table, type, format and list data, sorted by display text.
 */
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.Helpers;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.CommonBase.Extensions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class SearchTemplateBase
    {
        /// <summary>
        /// Compared with m_databaseType to pick the parameter marker in SQL built by subclasses.
        /// </summary>
        protected const int ORACLE = 3;

        /// <summary>
        /// Matched against template view names. SearchAndReplace uses them to choose the key column
        /// and base table of its subquery.
        /// </summary>
        public const string SECTION_LATERAL_VIEW = "detail_s";
        public const string SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
        public const string NODE_VIEW = "detail_n";
        public const string NODE_INSPECTION_VIEW = "detail_n_inspection";

        protected Guid m_currentTemplate;
        protected string[] m_currentViews;
        protected readonly int m_databaseType;

        /// <summary>
        /// Maps bound property names to the names used instead. The rename happens before the
        /// virtual-column check, so these four fields are kept while other "V_" fields are dropped.
        /// </summary>
        protected Dictionary<string, string> m_fieldsToReplace = new Dictionary<string, string>()
        {
            { "V_INS_DateOfStart", "INS_StartDate"  },

            { "V_INS_TimeOfStart", "INS_StartTime" },

            { "V_INS_DateOfEnd", "INS_EndDate" },

            { "V_INS_TimeOfEnd", "INS_EndTime" }
        };

        protected enum ActiveTab
        {
            SEC,
            LAT,
            NOD
        }

        /// <summary>
        /// Suffixes of virtual fields that LoadColumns keeps. It is empty here, so every virtual
        /// column is skipped unless a subclass fills it.
        /// </summary>
        protected string[] m_allowedVirtualFields = new string[] { };

        /// <summary>
        /// Reads the active tab from the current project. An unknown tab makes construction throw
        /// InvalidOperationException.
        /// </summary>
        public SearchTemplateBase()
        {
            m_currentTemplate = GetCurrentTemplate();
            m_currentViews = GetCurrentViews();
            m_databaseType = (int)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.GetDatabaseType();
        }

        public void SetCurrentViews(string[] views)
        {
            m_currentViews = views;
        }

        public bool IsNodeActive => WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.NOD.ToString();

        protected Guid GetCurrentTemplate()
        {
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.SEC.ToString())
            {
                return WCProject.CurrentProject.CurrentTemplateSection.Id();
            }
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.LAT.ToString())
            {
                return WCProject.CurrentProject.CurrentTemplateLateral.Id();
            }
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.NOD.ToString())
            {
                return WCProject.CurrentProject.CurrentTemplateNode.Id();
            }

            throw new InvalidOperationException($"Unsupported tab: {WCProject.CurrentProject.ActiveSecLatNod}");
        }

        /// <summary>
        /// Section and lateral tabs share the same two views. The method is virtual so subclasses
        /// can supply other views.
        /// </summary>
        protected virtual string[] GetCurrentViews()
        {
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.SEC.ToString() || WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.LAT.ToString())
            {
                return [SECTION_LATERAL_VIEW, SECTION_LATERAL_INSPECTION_VIEW];
            }
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.NOD.ToString())
            {
                return [NODE_VIEW, NODE_INSPECTION_VIEW];
            }

            throw new InvalidOperationException($"Unsupported tab: {WCProject.CurrentProject.ActiveSecLatNod}");
        }

        /// <summary>
        /// Each template column is skipped when it has no bound property name, or when
        /// limitRerefencedColumnsToKey is set and it refers to a display property not ending in
        /// "_Key". It is also skipped when allowDuplicatedColumns is off and the bound column is
        /// already taken with the same referenced display property. Virtual columns, objects
        /// without a schema, and objects outside the WCUSER schema are dropped too.
        /// </summary>
        public IEnumerable<SearchColumn> LoadColumns(bool limitRerefencedColumnsToKey = true, bool allowDuplicatedColumns = false)
        {
            List<SearchColumn> searchColumns = new List<SearchColumn>();
            var template = WCProject.CurrentProject.GetMergedWCTemplate(m_currentTemplate);
            foreach (var viewName in m_currentViews)
            {
                IEnumerable<TemplateColumn> templateColumns;
                // A name with a leading or trailing '*' acts as a prefix: "detail_s*" matches both
                // "detail_s" and "detail_s_inspection" and merges their columns. Otherwise one
                // view is taken by exact name, and a missing view is skipped.
                if (viewName.Trim('*') != viewName)
                {
                    string trimmedViewName = viewName.Trim('*');
                    templateColumns = template.Views.Where(t => t.Name.StartsWith(trimmedViewName)).SelectMany(x => x.Columns);
                }
                else
                {
                    templateColumns = template.Views.FirstOrDefault(t => t.Name == viewName)?.Columns;
                }

                if (templateColumns == null)
                {
                    continue;
                }

                foreach (var col in templateColumns)
                {
                    string boundColumnName = col.BoundProperty.PropertyName;
                    if (boundColumnName == null)
                    {
                        continue;
                    }
                    if (m_fieldsToReplace.TryGetValue(boundColumnName, out string newColumnText))
                    {
                        boundColumnName = newColumnText;
                    }
                    if (limitRerefencedColumnsToKey && col.BoundProperty.RefersTo != null && !col.BoundProperty.RefersTo.DisplayPropertyName.EndsWith("_Key"))
                    {
                        continue;
                    }
                    if (!allowDuplicatedColumns && searchColumns.Any(x => x.BoundColumn == boundColumnName && x.TemplateColumn.BoundProperty.RefersTo?.DisplayPropertyName == col.BoundProperty.RefersTo?.DisplayPropertyName))
                    {
                        continue;
                    }

                    // A "V_" prefix, or ".V_" inside a qualified name, marks a virtual column.
                    if (boundColumnName.StartsWith("V_") || boundColumnName.Contains(".V_"))
                    {
                        // skip virtual columns unless they are explicitly allowed
                        if (!m_allowedVirtualFields.Any(x => boundColumnName.EndsWith(x)))
                        {
                            continue;
                        }
                    }

                    UniSchemaObject schemaObject = DataDescriptor.Instance.GetSchemaObject(col.BoundProperty.ObjectName);
                    if (schemaObject == null)
                    {
                        continue;
                    }

                    if (DataDescriptor.Instance.GetSchemaOfObject(col.BoundProperty.ObjectName) == WCSchemaType.WCUSER.ToModelName())
                    {
                        var parentColumnName = (string)null;
                        var propertyName = (string)null;
                        // For a reference column, ColumnName is the referenced display property
                        // and the bound column becomes ParentColumnName. The schema property is
                        // then looked up by that display name.
                        if (col.BoundProperty.RefersTo != null)
                        {
                            parentColumnName = boundColumnName;
                            propertyName = col.BoundProperty.RefersTo.DisplayPropertyName;
                        }
                        else
                        {
                            propertyName = boundColumnName;
                        }

                        UniSchemaProperty schemaProperty = schemaObject.GetSchemaProperty(propertyName);

                        // If the schema property is missing, DbDataType is null and IsNullable is
                        // false.
                        var searchColumn = new SearchColumn()
                        {
                            TemplateColumn = col,
                            ViewName = viewName,
                            BoundColumn = boundColumnName,
                            ColumnName = propertyName,
                            TableName = schemaObject.Name,
                            TablePrefix = DataDescriptor.Instance.GetPropertyNamePrefix(col.BoundProperty.ObjectName),
                            ParentColumnName = parentColumnName,
                            DbDataType = schemaProperty?.DataType,
                            DataType = ToFilterType(col.DataType),
                            InputFormat = col.PrepareInputFormat(col.InputFormat),
                            DisplayText = $"{col.GetCaption()} ({boundColumnName})",
                            COL_DataSource = col.ValueListName,
                            HasList = !string.IsNullOrWhiteSpace(col.ValueListName),
                            IsNullable = schemaProperty?.IsNullable ?? false
                        };

                        if (searchColumn.HasList)
                        {
                            UpdateListData(template, searchColumn);
                        }

                        searchColumns.Add(searchColumn);

                    }
                }
            }

            // DisplayText is the caption followed by the bound column name in parentheses, so the
            // sort follows captions first.
            return searchColumns.OrderBy(col => col.DisplayText).ToList();
        }

        /// <summary>
        /// Unlisted types fall back to "TXT".
        /// </summary>
        private string ToFilterType(TemplateColumnDataType dataType) => dataType switch
        {
            TemplateColumnDataType.Text => "TXT",
            TemplateColumnDataType.Integer => "INT",
            TemplateColumnDataType.Decimal => "DEC",
            TemplateColumnDataType.Date => "DAT",
            TemplateColumnDataType.Time => "TIM",
            TemplateColumnDataType.Boolean => "BOL",
            TemplateColumnDataType.Guid => "GUI",
            _ => "TXT"
        };

        public Infragistics.Win.ValueList GetListForColumn(SearchColumn column)
        {
            var template = WCProject.CurrentProject.GetMergedWCTemplate(m_currentTemplate);
            return column.TemplateColumn.GetValueList(template, true);
        }

        /// <summary>
        /// Call this after the active tab changes. It also discards views set through
        /// SetCurrentViews.
        /// </summary>
        public void RefreshCurrentViewData()
        {
            m_currentTemplate = GetCurrentTemplate();
            m_currentViews = GetCurrentViews();
        }

        /// <summary>
        /// Copies the list class flags from the template value list with the same name.
        /// HasListOnlyNumericValues becomes true only when every item's first value parses as a
        /// double, so an empty list gives true and an item without a value gives false. A missing
        /// list name or list leaves the column unchanged.
        /// </summary>
        private void UpdateListData(WCTemplate template, SearchColumn column)
        {
            var listName = column.TemplateColumn.ValueListName;
            if (string.IsNullOrWhiteSpace(listName))
            {
                return;
            }

            var valueList = template.ValueLists.FirstOrDefault(vl => string.Equals(vl.Name, listName));
            if (valueList == null)
            {
                return;
            }

            column.COL_DataSourceType = (ListClassTypeFlag)((long)valueList.CompatibleListClassType);
            foreach (var item in valueList.Items)
            {
                if (!double.TryParse(item.Value.Items.FirstOrDefault()?.Value?.Trim(), out _))
                {
                    column.HasListOnlyNumericValues = false;
                    return;
                }
            }

            column.HasListOnlyNumericValues = true;
        }
    }
}
