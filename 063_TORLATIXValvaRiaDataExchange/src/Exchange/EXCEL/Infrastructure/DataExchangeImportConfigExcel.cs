/*
 * Builds the settings for an Excel import on top of the base import configuration. The full
 * constructor first builds lookup lists for the section and node tables. It then picks default
 * section, lateral and node template ids and resolves default catalog ids from those templates,
 * falling back to the default job. SetTemplates must run before SetCatalogs, because the catalog
 * lookup reads the template ids it assigns. Dictionaries maps a list name to caption-to-value
 * pairs, and ListItems maps a table name to bound-column-to-list-name pairs.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Infrastructure
{
    public class DataExchangeImportConfigExcel : DataExchangeImportConfig
    {
        /// <summary>
        /// Each default catalog id stays Guid.Empty when neither the template nor the default job
        /// supplies one.
        /// </summary>
        public Guid DefaultSecCatalogId { get; set; }
        public Guid DefaultLatCatalogId { get; set; }
        public Guid DefaultNodCatalogId { get; set; }

        /// <summary>
        /// Keyed by data source list name. Each inner map goes from a list caption to the value
        /// stored on import. Only the first column that uses a given list fills its entry.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> Dictionaries { get; private set; }
        /// <summary>
        /// Keyed by table name. Each inner map goes from a bound column name to the list name that
        /// column draws from.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ListItems { get; private set; }

        /// <summary>
        /// This constructor runs none of the setup methods, so both dictionary properties stay null
        /// and the catalog ids stay empty.
        /// </summary>
        public DataExchangeImportConfigExcel() : base()
        {

        }



        public DataExchangeImportConfigExcel(
            FileName fileName,
            ConfigInfo configInfo,
            DbConnectionProperties dbConnectionProperties,
            bool mergeProjects,
            Guid targetProjectToMergeGuid,
            bool excludeMediaFiles,
            bool skipMediaFiles)
            : base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
        {
            // SetDictionaries needs nothing from the other two calls. SetCatalogs needs the
            // template ids that SetTemplates sets.
            SetDictionaries();
            SetTemplates();
            SetCatalogs();
        }

        private void SetCatalogs()
        {
            // DataTable.Select filters rows with an expression string, and FirstOrDefault gives
            // null when no row matches. TryParse leaves the id untouched when TPL_Catalog_REF is
            // not a GUID, for example a DBNull that prints as an empty string.
            var template = TemplateCatalogues.Select("TPL_PK = '" + DefaultSecTemplateId.ToString() + "'").FirstOrDefault();
            Guid catalogId;
            if (template != null && Guid.TryParse(template["TPL_Catalog_REF"].ToString(), out catalogId))
                this.DefaultSecCatalogId = catalogId;
            var templateLateral = TemplateCatalogues.Select("TPL_PK = '" + DefaultLatTemplateId.ToString() + "'").FirstOrDefault();
            if (templateLateral != null && Guid.TryParse(templateLateral["TPL_Catalog_REF"].ToString(), out catalogId))
                this.DefaultLatCatalogId = catalogId;
            var templateNode = TemplateCatalogues.Select("TPL_PK = '" + DefaultNodTemplateId.ToString() + "'").FirstOrDefault();
            if (templateNode != null && Guid.TryParse(templateNode["TPL_Catalog_REF"].ToString(), out catalogId))
                this.DefaultNodCatalogId = catalogId;

            // A non-deleted job flagged as default is preferred. With none, any non-deleted job is
            // taken, and no ordering decides which one.
            var defaultJob = WCProject.CurrentProject.UserDatabase.Entity.JOB.Where(item => item.JOB_Deleted.Equals(null) && item.JOB_IsDefault != null && item.JOB_IsDefault == true).FirstOrDefault();
            if (defaultJob == null)
            {
                defaultJob = WCProject.CurrentProject.UserDatabase.Entity.JOB.Where(item => item.JOB_Deleted.Equals(null)).FirstOrDefault();
            }
            if (defaultJob == null)
            {
                // With no usable job, every catalog id not already found through its template
                // stays Guid.Empty.
                return;
            }
            // Job defaults only fill ids that the template lookup left empty. They never override
            // a catalog found through a template.
            if (DefaultSecCatalogId == Guid.Empty)
            {
                if (defaultJob.JOB_DefSectionCat_REF != null)
                {
                    DefaultSecCatalogId = defaultJob.JOB_DefSectionCat_REF.Value;
                }
            }
            if (DefaultLatCatalogId == Guid.Empty)
            {
                if (defaultJob.JOB_DefLateralCat_REF != null)
                {
                    DefaultLatCatalogId = defaultJob.JOB_DefLateralCat_REF.Value;
                }
            }
            if (DefaultNodCatalogId == Guid.Empty)
            {
                if (defaultJob.JOB_DefNodeCat_REF != null)
                {
                    DefaultNodCatalogId = defaultJob.JOB_DefNodeCat_REF.Value;
                }
            }
        }

        private void SetTemplates()
        {
            // A template whose Id() is Guid.Empty falls back to the GUID parsed from VxTemplate.
            // new Guid throws when that string is not a valid GUID.
            DefaultSecTemplateId = WCProject.CurrentProject.CurrentTemplateSection.Id() != Guid.Empty ? WCProject.CurrentProject.CurrentTemplateSection.Id() : new Guid(VxTemplate);
            DefaultLatTemplateId = WCProject.CurrentProject.CurrentTemplateLateral.Id() != Guid.Empty ? WCProject.CurrentProject.CurrentTemplateLateral.Id() : new Guid(VxTemplate);
            DefaultNodTemplateId = WCProject.CurrentProject.CurrentTemplateNode.Id() != Guid.Empty ? WCProject.CurrentProject.CurrentTemplateNode.Id() : new Guid(VxTemplate);
        }

        private void SetDictionaries()
        {
            Dictionary<string, Dictionary<string, string>> listItems = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, Dictionary<string, object>> dictionaries = new Dictionary<string, Dictionary<string, object>>();

            // Maps each imported table to the PROGVIEW keys whose configured columns are scanned
            // for lookup lists.
            Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>()
            {
                { BaseObjects<Section, SECTION>.TABLE_NAME, new List<string>() { "detail_s", "detail_s_inspection" } },
                { BaseObjects<Node, NODE>.TABLE_NAME, new List<string>() { "detail_n", "detail_n_inspection" } }
            };

            foreach (var tableToImport in dictionary)
            {
                var progViewIds = WCProject.CurrentProject.SystemDatabase.Entity.PROGVIEW.Where(x => tableToImport.Value.Contains(x.PV_Key)).Select(x => x.PV_PK).ToList();

                // Any table other than the section table uses the NODE template.
                Guid templateId = tableToImport.Key == BaseObjects<Section, SECTION>.TABLE_NAME ? WCProject.CurrentProject.GetTemplateId(typeof(SECTION), false) : WCProject.CurrentProject.GetTemplateId(typeof(NODE), false);

                // Keeps only columns that have a non-empty data source and a bound column not
                // starting with "V_". Sorting by bound column and then sort order decides which
                // entry is met first when keys repeat below.
                var userColumns = WCProject.CurrentProject.UserDatabase.Entity.USRCOL.Where(x => x.COL_ProgView_FK.HasValue && progViewIds.Contains(x.COL_ProgView_FK.Value) && x.COL_Template_FK == templateId && x.COL_DataSource != null && x.COL_DataSource != "" && x.COL_Bound_Column != null && x.COL_Bound_Column.StartsWith("V_") == false)
                    .OrderBy(x => x.COL_Bound_Column)
                    .ThenBy(x => x.COL_SortOrder)
                   .Select(x => new { BoundColumn = x.COL_Bound_Column, DataSource = x.COL_DataSource, DataSourceType = x.COL_DataSourceType }).ToList();

                var sysColumns = WCProject.CurrentProject.SystemDatabase.Entity.SYSCOL.Where(x => progViewIds.Contains(x.COL_ProgView_FK) && x.COL_Template_FK == templateId && x.COL_DataSource != null && x.COL_DataSource != "" && x.COL_Bound_Column != null && x.COL_Bound_Column.StartsWith("V_") == false)
                    .OrderBy(x => x.COL_Bound_Column)
                    .ThenBy(x => x.COL_SortOrder)
                    .Select(x => new { BoundColumn = x.COL_Bound_Column, DataSource = x.COL_DataSource, DataSourceType = x.COL_DataSourceType }).ToList();

                // Union drops rows whose bound column, data source and type are all equal. User
                // columns come first, so they win the first-come checks below.
                var columns = userColumns.Union(sysColumns);

                Dictionary<string, string> columnValues = new Dictionary<string, string>();

                foreach (var column in columns)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();

                    // User list entries come before system entries in the union, so a user entry
                    // claims a caption before a system entry with the same caption.
                    var userValues = WCProject.CurrentProject.UserDatabase.Entity.USRLIST.Where(x => x.LIST_Name == column.DataSource).OrderBy(x => x.LIST_SortOrder)
                        .Select(x => new { Item = x.LIST_Item, Caption = x.LIST_Caption, Internal = x.LIST_Internal }).ToList();

                    var systemList = WCProject.CurrentProject.SystemDatabase.Entity.SYSLIST.Where(x => x.LIST_Name == column.DataSource).OrderBy(x => x.LIST_SortOrder)
                        .Select(x => new { Item = x.LIST_Item, Caption = x.LIST_Caption, Internal = x.LIST_Internal }).ToList();

                    foreach (var item in userValues.Union(systemList))
                    {
                        // The stored value depends on the column's list flags. HasInternals is
                        // checked first and picks LIST_Internal. TranslatedList picks the caption.
                        // Otherwise LIST_Item is used. For example, flags holding both HasInternals
                        // and TranslatedList still give the internal value.
                        var value = column.DataSourceType.HasValue && ((ListClassTypeFlag)column.DataSourceType.Value).HasFlag(ListClassTypeFlag.HasInternals) ? item.Internal :
                        column.DataSourceType.HasValue && (((ListClassTypeFlag)column.DataSourceType.Value).HasFlag(ListClassTypeFlag.TranslatedList)) ? item.Caption : item.Item;
                        // An empty chosen value falls back to the caption. For example, a
                        // HasInternals list entry with no internal value stores its caption
                        // instead.
                        if (string.IsNullOrEmpty(value))
                            value = item.Caption;
                        // Only the first entry for each caption is kept. If user and system lists
                        // both hold caption "A" with different items, the user item is stored.
                        if (!values.ContainsKey(item.Caption))
                            values.Add(item.Caption, value);
                    }

                    // A bound column keeps the list name from its first matching row.
                    if (!columnValues.ContainsKey(column.BoundColumn))
                        columnValues.Add(column.BoundColumn, column.DataSource);

                    // Values are built for every column but stored only for the first column using
                    // that list. A later column sharing the list reuses that mapping even if its
                    // type flags differ.
                    if (!dictionaries.ContainsKey(column.DataSource))
                        dictionaries.Add(column.DataSource, values);
                }

                listItems.Add(tableToImport.Key, columnValues);
            }

            // Both properties are assigned only after every table has been processed.
            Dictionaries = dictionaries;
            ListItems = listItems;
        }
    }
}
