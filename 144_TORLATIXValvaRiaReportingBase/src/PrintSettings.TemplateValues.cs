using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// Serves as common base for print settings for list and lablie reporting
    /// </summary>
    public partial class PrintSettings
    {
        /// <summary>
        /// Returns default catalog type for selected pk catalog or empty string.
        /// </summary>
        /// <returns></returns>
        public string GetDefaultJobCatalogType()
        {
            JOB job = GetDefaultJob();

            if (job == null)
            {
                return "";
            }

            Guid catalogId = job.JOB_DefSectionCat_REF.DataField();
            var catHeader = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(catHeader => catHeader.CAT_PK == catalogId);

            if (catHeader != null)
            {
                return $"{catHeader.CAT_BaseType.DataField()}_{catHeader.CAT_CustomType.DataField()}";
            }
            else
            {
                return "";
            }
        }

		/// <summary>
		/// Returns TemplateAdjustments of specific type (NOD, LAT, PRJ)
		/// </summary>
		/// <param name="templateType"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public USRCOL[] GetTemplateColumn(string templateType, string tableName, string fieldName)
        {
            USRCOL[] templateCol = templateType switch
            {
                "NOD" => NodeTemplateColumns,
                "LAT" => LateralTemplateColumns,
                "PRJ" => ProjectTemplateColumns,
                _ => SectionTemplateColumns
            };
            return GetTemplateColumn(templateCol, tableName, fieldName, System.Guid.Empty);
        }

        /// <summary>
        /// Generic method for template
        /// </summary>
        /// <param name="templateCol">Template column values</param>
        /// <param name="tableName">The specific table in database</param>
        /// <param name="fieldName">The specific column / column header</param>
        /// <param name="progviewPK">The specific table section (node, lateral, section, project)</param>
        /// <returns>A template property object</returns>
        private USRCOL[] GetTemplateColumn(USRCOL[] templateCol, string tableName, string fieldName, Guid progviewPK)
        {
            Guid tablePK = DataDescriptor.Instance.GetTableId(tableName);

            if (tablePK == Guid.Empty)
            {
                return new USRCOL[0];
            }

            if (progviewPK != Guid.Empty)
            {
                USRCOL[] resultCol = templateCol.Where(col => col.COL_Bound_TableDir_REF == tablePK && col.COL_Bound_Column == fieldName &&
                    col.COL_ProgView_FK == progviewPK).ToArray();

                if (resultCol.Length > 0)
                {
                    return resultCol;
                }
            }

            return templateCol.Where(col => col.COL_Bound_TableDir_REF == tablePK && col.COL_Bound_Column == fieldName).ToArray();
        }

		/// <summary>
		/// Returns TemplateAdjustments of the specific templatePK
		/// </summary>
		/// <param name="templateCol"></param>
		/// <param name="nodePartKey"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public USRCOL[] GetTemplateColumn(USRCOL[] templateCol, string nodePartKey, string tableName, string fieldName)
        {
            string viewName = "detail_n_part";

            if (!string.IsNullOrWhiteSpace(nodePartKey))
            {
                viewName = $"{viewName}_{nodePartKey.Trim()}".ToLowerInvariant();
            }

            Guid viewId = TemplateCatalogProvider.GetWCTemplate(TemplateNodPk.GetValueOrDefault())?.Views.FirstOrDefault(view => view.Name == viewName)?.Id ?? Guid.Empty;
            return GetTemplateColumn(templateCol, tableName, fieldName, viewId);
        }

		/// <summary>
		/// Returns TemplateAdjustments of the specific templatePK
		/// </summary>
		/// <param name="templatePK"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public USRCOL[] GetTemplateColumn(Guid templatePK, string tableName, string fieldName)
        {
            USRCOL[] templateCol = GetTemplateUSRCOL(templatePK);
            return GetTemplateColumn(templateCol, tableName, fieldName, System.Guid.Empty);
        }

        /// <summary>
        /// Returns TemplateAdjustments of the specific view
        /// </summary>
        /// <param name="viewName">Name of template view</param>
        /// <param name="fieldName">Optional field name</param>
        /// <returns>USRCOL types or empty array</returns>
        public USRCOL[] GetTemplateColumnByView(string viewName, string fieldName = null)
        {
            USRCOL[] resultCol = new USRCOL[0];
            Guid viewGuid = this.GetAllViews().FirstOrDefault(view => view.Name == viewName)?.Id ?? Guid.Empty;

            resultCol = findInTemplate_ViewAndField(InspectionTemplateColumns, viewGuid, fieldName); // Inspection first

            if (resultCol.Length == 0)
            {
                resultCol = findInTemplate_ViewAndField(ProjectTemplateColumns, viewGuid, fieldName); // Than project template...
            }

            return resultCol;
        }

        /// <summary>
        /// Helper function to find view and field of USRCOL array.
        /// </summary>
        /// <param name="templateColumns"></param>
        /// <param name="progviewPK"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private USRCOL[] findInTemplate_ViewAndField(USRCOL[] templateColumns, Guid progviewPK, string fieldName)
        {
            IEnumerable<USRCOL> query = templateColumns.Where(col => col.COL_ProgView_FK == progviewPK);

            if (fieldName != null)
            {
                query = query.Where(col => col.COL_Bound_Column == fieldName);
            }

            return query.ToArray();
        }

        /// <summary>
        /// Returns the Value of the specific column in the related table
        /// </summary>
        /// <param name="pk"></param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public string GetFieldValueByREF(Guid pk, string table, string field)
        {
            if (string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
            {
                return string.Empty;
            }

            EntityObject entityObj = this.GetEntityObjectByPK(pk, table);
            string bsField = GetBaseObjectsField(entityObj, field);

            if (!string.IsNullOrWhiteSpace(bsField))
            {
                return bsField;
            }

            return string.Empty;
        }

		/// <summary>
		/// Returns the Value of the specific column in the related table with an SQL statement 
		/// </summary>
		/// <param name="table"></param>
		/// <param name="field"></param>
		/// <param name="where"></param>
		/// <returns></returns>
		public string GetFieldBySql(string table, string field, string where)
        {
            if (string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
            {
                return "";
            }

            var vxColumn = this.SystemDatabase.Entity.VXCOLUMN.FirstOrDefault(x => x.VX_Column.Equals(field));
            if (vxColumn?.VX_Type == null)
            {
                return "No such field";
            }

            var sqlType = vxColumn.VX_Type;
            string query = "SELECT " + field + " FROM " + table;

            if (!string.IsNullOrWhiteSpace(where))
            {
                query += " WHERE " + where;
            }

            try
            {
                switch (sqlType.ToUpper())
                {
                    case "SORT_TYPE":
                    case "INT":
                    case "INT32":
                        var x = ProjectDatabase.Entity.ExecuteStoreQuery<int?>(query).FirstOrDefault();
                        return x.ToString();
                    case "INT64":
                    case "BIGINT":
                    case "LONG":
                        return ProjectDatabase.Entity.ExecuteStoreQuery<long?>(query).FirstOrDefault().ToString();
                    case "FLOAT":
                    case "SYS_TYPE":
                    case "DECIMAL_TYPE":
                    case "DECIMAL":
                        return ProjectDatabase.Entity.ExecuteStoreQuery<decimal?>(query).FirstOrDefault().ToString();
                    case "CODE_TYPE":
                    case "NTEXT":
                    case "CHAR":
                    case "BITMASK_TYPE":
                    case "NVARCHAR":
                    case "SHAPE_TYPE":
                        return ProjectDatabase.Entity.ExecuteStoreQuery<string>(query).FirstOrDefault() ?? "";
                    case "GUID":
                    case "REC_GUID":
                        return ProjectDatabase.Entity.ExecuteStoreQuery<Guid?>(query).FirstOrDefault().ToString(); ;
                    case "VARBINARY":
                    case "BIT":
                        return ProjectDatabase.Entity.ExecuteStoreQuery<bool?>(query).FirstOrDefault().ToString();
                    case "SMALLDATETIME":
                    case "SONAR_TYPE":
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                return "Problem with query: " + ex.Message;
            }
        }

        /// <summary>
        /// Returns all views of all sections.
        /// </summary>
        /// <returns>All views from node, lateral and sections.</returns>
        private IEnumerable<TemplateView> GetAllViews()
        {
            return this.GetCurrentNodeTpl().Views
                .Concat(this.GetCurrentLateralTpl().Views)
                .Concat(this.GetCurrentSectionTpl().Views);
        }

		/// <summary>
		/// Returns a specific TemplateAdjustment from validated current Template - if exists
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public USRCOL GetTemplateColumnByViewAndField(string view, string field)
        {
            if (string.IsNullOrWhiteSpace(view) || string.IsNullOrWhiteSpace(field))
            {
                return null;
            }

            return GetTemplateColumnByView(view, field).FirstOrDefault();
        }

		/// <summary>
		/// Returns a specific caption from validated current Template
		/// </summary>
		/// <param name="viewName"></param>
		/// <param name="columnName"></param>
		/// <param name="defaultCaption"></param>
		/// <returns></returns>
		public string GetTemplateCaption(string viewName, string columnName, string defaultCaption = null, string stripAtEnd = null)
        {
            var templateView = GetAllViews().FirstOrDefault(view => view.Name == viewName);
            var templateColumn = templateView?.Columns.FirstOrDefault(col => (col.BoundProperty.RefersTo?.DisplayPropertyName?.EndsWith("_Key") ?? false ? col.BoundProperty.PropertyName : col.GetBoundColumn()) == columnName);
            string sReturn = templateColumn?.GetCaption() ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(sReturn))
            {
                if (!string.IsNullOrWhiteSpace(stripAtEnd))
                {
                    stripAtEnd = stripAtEnd.Trim().ToUpperInvariant();
                    if (stripAtEnd == "ALL")
                    {
                        stripAtEnd = "STAR,UNIT";
                    }
                    var stripAtEndSplit = stripAtEnd.Split(',');

                    foreach (var s in stripAtEndSplit)
                    {
                        switch (s)
                        {
                            case "STAR":
                                sReturn = sReturn.TrimEnd('*');
                                break;
                            case "UNIT":
                                if (sReturn.EndsWith("]"))
                                {
                                    var lastIndex = sReturn.LastIndexOf(" [");
                                    if (lastIndex != -1)
                                    {
                                        sReturn = sReturn.Substring(0, lastIndex);
                                    }
                                }
                                break;
                        }
                    }
                }

                return sReturn;
            }

            return defaultCaption ?? string.Empty;
        }

		/// <summary>
		/// Returns unit of the specific field in the the related view
		/// </summary>
		/// <param name="view"></param>
		/// <param name="field"></param>
		/// <returns></returns>
		public string GetTemplateFieldUnit(string view, string field)
        {
            var col = GetTemplateColumnByViewAndField(view, field);

            if (col == null)
            {
                return string.Empty;
            }

            return col.COL_Unit.DataField();
        }

        /// <summary>
        /// Returns the value by Key, if available, othervise the original value will be returned
        /// </summary>
        /// <param name="templateType">Template of Node, Lateral or Section</param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetTemplateValueByKey(string templateType, string table, string field, string value, bool useInternalKey = false)
        {
            if (string.IsNullOrWhiteSpace(templateType) || string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
            {
                return value;
            }

            USRCOL[] colList = GetTemplateColumn(templateType, table, field);
            WCTemplate template = GetTemplateFromType(templateType);

            if (template == null)
            {
                return string.Empty;
            }

            return GetTemplateValue(colList, value, !useInternalKey && getByField_useListItem(field), template);
        }

        /// <summary>
        /// Returns the internal value by Key, if available, othervise the original value will be returned
        /// </summary>
        /// <param name="templateType"></param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetTemplateInternalValueByKey(string templateType, string table, string field, string value)
        {
            if (string.IsNullOrWhiteSpace(templateType) || string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
            {
                return value;
            }

            USRCOL[] colList = GetTemplateColumn(templateType, table, field);
            WCTemplate template = GetTemplateFromType(templateType);

            if (template == null)
            {
                return string.Empty;
            }

            return GetTemplateInternalValue(colList, value, template);
        }

		/// <summary>
		/// Returns the current template of specific type
		/// </summary>
		/// <param name="templateType"></param>
		/// <returns></returns>
		private WCTemplate GetTemplateFromType(string templateType)
		{
			var dbConn = ((Database.Database)this.ProjectDatabase).Connector.Connector.Connection;
			switch (templateType)
			{
				case "SEC":
					return TemplateConverter.GetMergedWcTemplate(dbConn, this.TemplateSecPk.GetValueOrDefault());
				case "LAT":
					return TemplateConverter.GetMergedWcTemplate(dbConn, this.TemplateLatPk.GetValueOrDefault());
				case "NOD":
					return TemplateConverter.GetMergedWcTemplate(dbConn, this.TemplateNodPk.GetValueOrDefault());
				default:
					return TemplateConverter.GetMergedWcTemplate(dbConn, this.TemplatePrjPk.Value);
			}
		}

		/// <summary>
		/// Returns the internal value by Key, if available, othervise the original value will be returned
		/// </summary>
		/// <param name="templateType"></param>
		/// <param name="table"></param>
		/// <param name="field"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public string GetTemplateValueByInternalKey(string templateType, string table, string field, string value)
        {
            return this.GetTemplateValueByKey(templateType, table, field, value, true);
        }

        private bool getByField_useListItem(string field)
        {
            // Special case for OBJ_FlowDir or INS_InspectionDir
            return field != "OBJ_FlowDir" && field != "INS_InspectionDir";
        }

        /// <summary>
        /// Returns a list of valuelits from template
        /// </summary>
        /// <param name="templateType"></param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<ValueListItem> GetTemplateValueList(string templateType, string table, string field, bool collectAll = false)
        {
            List<ValueListItem> returnItems = new List<ValueListItem>();

            if (string.IsNullOrWhiteSpace(templateType) || string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
            {
                return returnItems;
            }

            USRCOL[] colList = GetTemplateColumn(templateType, table, field);
            WCTemplate template = GetTemplateFromType(templateType);

            if (template == null)
            {
                return returnItems;
            }

            string colDataSource = "";
            foreach (var col in colList)
            {
                if (col.COL_DataSourceType.HasValue &&
                    (CoreLib.BitMaskTest(col.COL_DataSourceType.Value, (int)EdnAT_DataSource.DS_LDB))
                   )
                {
                    colDataSource = CoreLib.DataField(col.COL_DataSource);
                    var useListItem = getByField_useListItem(field);

                    var list = template.ValueLists.FirstOrDefault(l => l.Name == colDataSource);

                    if (list != null)
                    {
                        // Fill the list with values...
                        returnItems.AddRange(list.Items.Select<TemplateValueListItem, ValueListItem>(item => new ValueListItem()
                        {
                            Key = useListItem ? item.Key : item.InternalKey,
                            Item = item.Key,
                            Internal = item.InternalKey,
                            Caption = item.Value.Items.FirstOrDefault()?.Value ?? string.Empty
                        }));
                    }

                    if (!collectAll)
                    {
                        break;
                    }
                }
            }

            return returnItems;
        }

        /// <summary>
        /// Generic method for template
        /// </summary>
        /// <param name="colList">Template column values</param>
        /// <param name="value">The value from ValvaRia-Database or correct caption</param>
        /// <param name="template">The WCTemplate used for getting value</param>
        /// <returns></returns>
        public string GetTemplateValue(USRCOL[] colList, string value, bool useListItem, WCTemplate template)
        {
            PrintSettings.GetFromTemplate del = new PrintSettings.GetFromTemplate(TestListAndGetCaption);
            return GetTemplateValueWithSpecificMethod(colList, value, useListItem, del, template);
        }

        /// <summary>
        /// Generic method for template
        /// </summary>
        /// <param name="colList">Template column values</param>
        /// <param name="value">The value from ValvaRia-Database or correct caption</param>
        /// <param name="template">The WCTemplate used for getting value</param>
        /// <returns></returns>
        public string GetTemplateInternalValue(USRCOL[] colList, string value, WCTemplate template)
        {
            PrintSettings.GetFromTemplate del = new PrintSettings.GetFromTemplate(TestListAndGetInternal);
            return GetTemplateValueWithSpecificMethod(colList, value, false, del, template);
        }

        /// <summary>
        /// Base method for template value
        /// </summary>
        /// <param name="colList">Template column values</param>
        /// <param name="value">The value from ValvaRia-Database or caption</param>
        /// <param name="getFromTemplateMethod">Method delegate for getting caption or Key</param>
        /// <param name="template">The WCTemplate used for getting value</param>
        /// <returns></returns>
        public string GetTemplateValueWithSpecificMethod(USRCOL[] colList, string value, bool useListItem, PrintSettings.GetFromTemplate getFromTemplateMethod, WCTemplate template)
        {

            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            string sReturn = value;
            string colDataSource = "";

            foreach (var col in colList)
            {

                if (col.COL_DataSourceType.HasValue)
                {
                    int dataSourceType = col.COL_DataSourceType.Value;

                    if (CoreLib.BitMaskTest(dataSourceType, (int)EdnAT_DataSource.DS_TYP) ||
                        CoreLib.BitMaskTest(dataSourceType, (int)EdnAT_DataSource.DS_LDB)
                       )
                    {
                        colDataSource = CoreLib.DataField(col.COL_DataSource);

                        if (CoreLib.BitMaskTest(dataSourceType, (int)EdnAT_DataSource.DS_INT))
                        {
                            foreach (TORLATIX.ValvaRia.Data.EF.TYPE type in SystemDatabase.TYPES($"T0.TYP_Name = '{colDataSource?.Replace("'", "''")}'", "T0.TYP_Code ASC", 0, 0))
                            {
                                if (type.TYP_Code == value)
                                {
                                    sReturn = CoreLib.DataField(type.TYP_Description);
                                    break;
                                }
                            }
                        }
                        else // OTher DS_LDB
                        {
                            var list = template.ValueLists.FirstOrDefault(l => l.Name == colDataSource);

                            if (list != null)
                            {
                                // Fill the list with values...
                                IEnumerable<ValueListItem> items = list.Items.Select<TemplateValueListItem, ValueListItem>(item => new ValueListItem()
                                {
                                    Key = useListItem ? item.Key : item.InternalKey,
                                    Item = item.Key,
                                    Internal = item.InternalKey,
                                    Caption = item.Value.Items.FirstOrDefault()?.Value ?? string.Empty
                                });

                                getFromTemplateMethod(value, ref sReturn, items);
                            }
                        }

                        if (sReturn.Trim() == "")
                        {
                            // No suitable object found, set sReturn with original value
                            sReturn = value;
                        }

                        if (sReturn != value)
                        {
                            break;
                        }
                    }
                }
            }

            return sReturn;
        }

        private IEnumerable<ValueListItem> getValueList<T>(List<T> itemList, Func<T, string> getCaption, Func<T, string> getKey, Func<T, string> getItem, Func<T, string> getInternal)
        {
            return itemList.Select(syslist => new ValueListItem
            {
                Key = getKey(syslist),
                Caption = getCaption(syslist),
                Item = getItem(syslist),
                Internal = getInternal(syslist)
            });
        }

        /// <summary>
        /// Returns the value caption if the value (Key or caption) is in the TemplateValueList
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sReturn"></param>
        /// <param name="valueList"></param>
        /// <returns></returns>
        private bool TestListAndGetCaption(string value, ref string sReturn, IEnumerable<ValueListItem> valueList)
        {
            foreach (var valueItem in valueList)
            {
                if (valueItem.Key == value || valueItem.Caption == value)
                {
                    sReturn = valueItem.Caption;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the value internal key if the value (Key or caption) is in the TemplateValueList
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sReturn"></param>
        /// <param name="valueList"></param>
        /// <returns></returns>
        private bool TestListAndGetInternal(string value, ref string sReturn, IEnumerable<ValueListItem> valueList)
        {
            foreach (var valueItem in valueList)
            {
                if ((valueItem.Item == value || valueItem.Caption == value) && valueItem.Internal != null)
                {
                    sReturn = valueItem.Internal;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the value caption if the value (Key or caption) is in the TemplateValueList
        /// </summary>
        /// <param name="colList">Template column values</param>
        /// <param name="sProgView">The specific programmview</param>
        /// <param name="sField">The specific column / column header</param>
        /// <param name="value">The value from ValvaRia-Database or correct caption</param>
        /// <returns></returns>
        public string GetNodePartTemplateValue(USRCOL[] colList, string sProgView, string sField, string value)
        {
            return value;
        }

        public string GetBaseObjectsField(EntityObject entityObj, string field)
        {
            try
            {
                return entityObj?.GetValue(field)?.ToString() ?? "";
            }
            catch (Exception ex)
            {

            }

            return "";
        }
    }
}
