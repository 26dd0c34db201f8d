/*
 * Supplies the table and column choices shown when shape data is mapped onto ValvaRia tables.
 * Callers first load a section template and a node template, either by id or from the default TVI
 * job of a user database. GetVxTableItems then lists the mappable tables, and GetVxFields lists a
 * table's non-key columns with captions taken from the matching view of the loaded template.
 * Without loaded templates, or when a view or column is not found, fields fall back to their raw
 * column names. The input directory and the preset mapping relations are only stored here for
 * other code to read.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport {

    public class ShapeImportTemplateHelper {

        public Guid SectionTemplateId;
        public Guid NodeTemplateId;
        /// <summary>
        /// Null until one of the LoadTemplateColumns overloads has run; the caption lookup treats a
        /// null template as having no columns.
        /// </summary>
        public WCTemplate sectionTemplate;
        public WCTemplate nodeTemplate;
        public bool ImportFromGeoDB;

        public string InputSourceDirectory {
            get;
            private set;
        }

        public FileMappingRelation PresetMappingRelation { get; set; }

        public GeoTableMappingRelation PresetGeoTableMappingRelation { get; set; }

        public ShapeImportTemplateHelper(string inputSourceDirectory) {
            this.InputSourceDirectory = inputSourceDirectory;
        }
        public void LoadTemplateColumns(Guid sectionTemplateId, Guid nodeTemplateId) {

            SectionTemplateId = sectionTemplateId;
            NodeTemplateId = nodeTemplateId;
            sectionTemplate = TemplateCatalogProvider.GetWCTemplate(sectionTemplateId);
            // Equal ids share one template object, so the catalog is asked only once.
            nodeTemplate = sectionTemplateId == nodeTemplateId ? sectionTemplate : TemplateCatalogProvider.GetWCTemplate(nodeTemplateId);
        }

        public List<MappingTypeItem> GetVxTableItems() {
            string[] requiredTables = new string[] {"JOB", "NODE", "NODENTRY", "NODINSP", "NODOBS","NODOBSMM" , "NODPART", "PROJECT", "SECINSP", "SECOBS","SECOBSMM", "SECTION", "SECSTAT", "EQUIPMENT", "OPERATOR", "NODSTAT"};
            
            // Only tables in the WCUSER or WCMETA schema whose names appear in the list are
            // offered. Sorting the schema in descending order puts WCUSER entries before WCMETA
            // ones, and names then run alphabetically. A table with description D shows as NAME
            // (D), and one without a description shows as just NAME.
            return DataDescriptor.Instance.EntityObjects
                .Where(eo => (eo.Schema == "WCUSER" || eo.Schema == "WCMETA") && requiredTables.Contains(eo.Name))
                .OrderByDescending(eo => eo.Schema).ThenBy(eo => eo.Name)
                .Select(f => new MappingTypeItem() {
                    Item = new MappingTableItem() { Pk = f.CompatibleObjectId, Key = f.Name, Prefix = f.PropertyNamePrefix, Schema = f.Schema },
                    Text = f.Name + (string.IsNullOrEmpty(f.Description) ? "" : " (" + f.Description + ")")
                }).ToList();
        }

        internal List<KeyValuePair<string,string>> GetVxFields(MappingTableItem tableItem) {

            // A missing table selection yields an empty field list rather than an error.
            if (tableItem == null)
                return new List<KeyValuePair<string, string>>();

            // Geometry text columns are hidden except the Z variant: a name containing _Shape_WKT
            // is dropped unless it ends in _Shape_WKT_Z.
            var columns = DataDescriptor.Instance.GetSchemaProperties(tableItem.Key)
                .Where(prop => prop.IsPrimaryKey == false)
                .Where(prop => !prop.Name.Contains("_Shape_WKT") || prop.Name.EndsWith("_Shape_WKT_Z"))
                .Select(prop => prop.Name);

            // The table name, not its schema, selects the template view.
            var templateColumns = GetTemplateColumns(tableItem.Key);
            return columns.Select(colKey => new KeyValuePair<string, string>(colKey, GetColumnCaption(templateColumns, colKey))).ToList();
        }

        private string GetColumnCaption(List<TemplateColumn> templateColumns, string colKey) {

            // Only the first column bound to the key counts, and a found column with no caption
            // items still yields the raw key.
            var tplColumn = templateColumns.FirstOrDefault(col => (string)col.BoundProperty == colKey);
            if (tplColumn == null)
                return colKey;

            // With caption text Length for column X, the result reads Length [X], so the raw name
            // stays visible next to the caption.
            if (tplColumn.Caption.Items.Count > 0) {
                return tplColumn.Caption.Items[0].Value + " [" + colKey + "]";
            }

            return colKey;
        }

        /// <summary>
        /// Maps each table name to one fixed view of the section or node template; JOB, PROJECT,
        /// EQUIPMENT and OPERATOR also read from the section template. Listed tables without a
        /// case, such as NODOBSMM and SECOBSMM, get an empty list and so show raw names.
        /// </summary>
        private List<TemplateColumn> GetTemplateColumns(string schema) {

            switch (schema) {
                case "SECTION":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_s")?.Columns ?? new List<TemplateColumn>();
                case "SECINSP":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_s_inspection")?.Columns ?? new List<TemplateColumn>();
                case "SECOBS":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "grid_so")?.Columns ?? new List<TemplateColumn>();
                case "SECSTAT":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_s_statistic")?.Columns ?? new List<TemplateColumn>();

                case "NODE":
                    // As in the section cases, a null nodeTemplate yields an empty list, so node
                    // columns keep raw names.
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "detail_n")?.Columns ?? new List<TemplateColumn>();
                case "NODENTRY":
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "detail_n_entry")?.Columns ?? new List<TemplateColumn>();
                case "NODINSP":
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "detail_n_inspection")?.Columns ?? new List<TemplateColumn>();
                case "NODOBS":
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "grid_no")?.Columns ?? new List<TemplateColumn>();
                case "NODPART":
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "detail_n_part")?.Columns ?? new List<TemplateColumn>();
                case "NODSTAT":
                    return nodeTemplate?.Views?.FirstOrDefault(x => x.Name == "detail_n_statistic")?.Columns ?? new List<TemplateColumn>();

                case "JOB":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_job")?.Columns ?? new List<TemplateColumn>();
                case "PROJECT":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_p")?.Columns ?? new List<TemplateColumn>();
                case "EQUIPMENT":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_equipment")?.Columns ?? new List<TemplateColumn>();
                case "OPERATOR":
                    return sectionTemplate?.Views.FirstOrDefault(x => x.Name == "detail_participant")?.Columns ?? new List<TemplateColumn>();

                default:
                    return new List<TemplateColumn>();
            }
        }

        public void LoadTemplateColumns(DbConnectionProperties currentConnectionProperties) {

            // The connection is opened on the WCUSER schema and disposed when the using block
            // ends, after the template ids have been read.
            using (var db = new UserDatabase(new DataConnector(new DataConnector(currentConnectionProperties.GetUserConnectorInfo()), "WCUSER", true), false)) {

                // Only the default job of type TVI supplies template ids; with no such job, the
                // templates loaded earlier stay unchanged.
                var tviJob = db.Entity.JOB.FirstOrDefault(x => x.JOB_Type == "TVI" && x.JOB_IsDefault == true);
                if (tviJob != null) {
                    // A missing template reference becomes Guid.Empty, which is passed to the
                    // catalog lookup as is.
                    LoadTemplateColumns(tviJob.JOB_DefSectionTpl_REF ?? Guid.Empty, tviJob.JOB_DefNodeTpl_REF ?? Guid.Empty);
                }
            }
        }
    }
}
