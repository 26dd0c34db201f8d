/*
 * Reads template and table metadata for the mapping editor from TemplateCatalogProvider and the
 * system database's TABLEDIR. Each template method reloads its template into the shared _template
 * field, so the field holds whichever template the most recent call loaded. LoadColumns and
 * LoadTableNames supply the two lookups MappingService uses to complete table information.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public class TemplateService : ITemplateService
    {
        /// <summary>
        /// Schema whose tables are hidden from template column lists but still returned by
        /// LoadTableNames.
        /// </summary>
        private const string META_SCHEMA = "WCMETA";

        private WCTemplate _template;

        public List<TemplateInfo> LoadTemplateListForCatalog(Guid catalog)
        {
            return TemplateCatalogProvider.GetEntriesForACatalog(catalog, false).Select(t => new TemplateInfo { Name = t.TemplateTitle, Pk = t.TemplateId }).ToList();
        }

	    /// <summary>
	    /// Lists a template's columns as TemplateFields, leaving out any column whose property, or
	    /// the property it refers to, belongs to a WCMETA table or starts with a listed prefix. It
	    /// then keeps one field per caption and COL_Bound_TableDir pair and sorts by table, then
	    /// caption.
	    /// </summary>
	    public List<TemplateField> LoadTempateColumns(Guid templateId)
	    {
	        var wcsysEntity = Application.Environment.SystemDatabase.Entity;
	        var metaTables = wcsysEntity.TABLEDIR.Where(x => x.TDIR_Schema == META_SCHEMA).Select(x => x.TDIR_Key).ToList();

	        _template = TemplateCatalogProvider.GetWCTemplate(templateId);
            return _template.Views.SelectMany(view => view.Columns.Where(col =>
	        {
                var property = ((global::ValvaRia.Core.Models.Conditions.BoundProperty)col.BoundProperty)?.RefersTo ?? col.BoundProperty;
                // Hides columns whose property name starts with a listed prefix; a name shorter
                // than three characters is compared whole.
                if (m_metaReferenceColumnsSuffix.Contains(property?.PropertyName.Substring(0, Math.Min(3, property.PropertyName.Length))))
                {
                    return false;
                }
                return !metaTables.Contains(property?.ObjectName);
	        })).Select(col => new TemplateField(col)).DistinctBy(field => new Tuple<string, string>(field.Caption, field.COL_Bound_TableDir)).OrderBy(x => x.COL_Bound_TableDir).ThenBy(x => x.Caption).ToList();
	    }

	    public List<TABLEDIR> LoadTableNames()
	    {
	        var wcsysEntity = Application.Environment.SystemDatabase.Entity;
	        // Returns tables from both the WCMETA schema and the WCUSER schema.
	        var tables = wcsysEntity.TABLEDIR.Where(x => x.TDIR_Schema == META_SCHEMA || x.TDIR_Schema == "WCUSER");
	        return tables.ToList();
	    }

        public List<TemplateColumn> LoadColumns(Guid templateId)
        {
            _template = TemplateCatalogProvider.GetWCTemplate(templateId);
            // Keeps one column per property name, preferring the name of the referred-to property;
            // the first column seen in view order wins.
            var columns = _template.Views.SelectMany(x => x.Columns).DistinctBy(col => ((global::ValvaRia.Core.Models.Conditions.BoundProperty)col.BoundProperty).RefersTo?.PropertyName ?? ((global::ValvaRia.Core.Models.Conditions.BoundProperty)col.BoundProperty).PropertyName);
            return columns.ToList();
        }

        public string[] LoadColumnsWithInternalValueList(Guid templateId)
        {
            _template = TemplateCatalogProvider.GetWCTemplate(templateId);
            var columns = _template.ValueLists.Select(x => x.Name);
            return columns.ToArray();
        }

        public Dictionary<string, string> LoadInternalValueList(string name, Guid templateId)
        {
            _template = TemplateCatalogProvider.GetWCTemplate(templateId);
            // Maps each item key to the value of the first entry in that item's own Items, or to
            // null when those Items are null or empty.
            return _template.ValueLists.FirstOrDefault(x => x.Name == name).Items.ToDictionary(x => x.Key, x => x.Value.Items?.FirstOrDefault()?.Value);
        }

        /// <summary>
        /// Prefixes compared with the first three characters of property names in
        /// LoadTempateColumns.
        /// </summary>
        readonly HashSet<string> m_metaReferenceColumnsSuffix = new HashSet<string> {"JPX"};
    }
}
