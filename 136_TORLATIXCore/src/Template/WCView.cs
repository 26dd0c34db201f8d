/*
 * Holds a view's data source (schema, table, filter, sort order), its columns and its named value
 * lists, each a string-to-string dictionary. It also holds one static, process-wide table of
 * predefined lookups keyed by upper-case "TABLE.FIELD". Column's record factory reads that table,
 * clones the entries it uses, and removes a value list from the view when a lookup replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.Template {
    public class WCView {
        public static Dictionary<string, Lookup> PredefinedLookupFields = new Dictionary<string, Lookup>();
        /// <summary>
        /// An existing key returns the stored entry unchanged, so a later call with a different
        /// lookup table or key field does not overwrite it. The key is built from table and field,
        /// then upper-cased as a whole.
        /// </summary>
        public static Lookup GetOrCreatePredefinedLookupField(string table, string field, string lookupTable, string lookupPkField, Type lookupPkFieldType = null) {
            Lookup lu = null;
            string predefLU_table_field = string.Format("{0}.{1}", table, field).ToUpperInvariant();
            if (PredefinedLookupFields.ContainsKey(predefLU_table_field)) {
                lu = PredefinedLookupFields[predefLU_table_field];
            }
            else {
                lu = new Lookup();
                lu.TableName = lookupTable;
                lu.PkField = lookupPkField;
                lu.PkFieldType = lookupPkFieldType;
                PredefinedLookupFields.Add(predefLU_table_field, lu);
            }
            return lu;
        }

        Dictionary<string, Dictionary<string, string>> m_AssocValueLists = new Dictionary<string, Dictionary<string, string>>();
        List<Column> m_Columns = new List<Column>();
        /// <summary>
        /// DatasourceSchema is not set here and stays null until assigned.
        /// </summary>
        public WCView() {
            DatasourceTable = "";
            DatasourceFilter = "";
            DatasourceSortOrder = "";
        }

        public string DatasourceSchema { get; set; }
        public string DatasourceTable { get; set; }
        public string DatasourceFilter { get; set; }
        public string DatasourceSortOrder { get; set; }
        public void RemoveAssociatedValueList(string name) {
            if (m_AssocValueLists.ContainsKey(name)) {
                m_AssocValueLists.Remove(name);
            }
        }
        /// <summary>
        /// The returned dictionary is the stored instance, so callers fill it in place; repeated
        /// calls with one name share it.
        /// </summary>
        public Dictionary<string, string> GetOrCreateAssociatedValueList(string name) {
            Dictionary<string, string> avl = null;
            if (m_AssocValueLists.ContainsKey(name)) {
                avl = m_AssocValueLists[name];
            }
            else {
                avl = new Dictionary<string, string>();
                m_AssocValueLists.Add(name, avl);
            }
            return avl;
        }

        /// <summary>
        /// Returns the internal dictionary itself, so changes made through it act on the view.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> AllAssociatedValueList {
            get {
                return m_AssocValueLists;
            }
        }
        public void AddColumn(Column column) {
            m_Columns.Add(column);
        }
        public List<Column> Columns {
            get {
                return m_Columns;
            }
        }
    }
}
