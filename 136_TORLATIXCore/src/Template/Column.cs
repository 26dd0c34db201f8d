/*
 * Turns one metadata record into a column description for a view, or makes a hidden Guid key
 * column. Values are read by name from a parallel list of field names. The record factory copies
 * the caption, bound field, tooltip, flags, width, colors and data type, and derives a numeric
 * display format when none is given. It then looks up schema.table.FIELD in WCView's shared static
 * lookup dictionary. On a match it attaches a per-column clone of that lookup and drops the
 * column's value list from the view. Record columns keep a back reference to their view; key
 * columns start with none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TORLATIX.Core.Template {
    public class Column {
        public enum KeyTypes {
            None = 0,
            RecordKey = 1,
            ParentKey = 2
        }
        /// <summary>
        /// record and fieldNames are parallel, so each value sits at fieldNames.IndexOf(name).
        /// Every name used here must be in the list, since IndexOf gives -1 for a missing name and
        /// record[-1] throws. DBNull.Value.ToString() is empty, so the != "" tests leave defaults
        /// in place for null values. Otherwise the casts expect boxed bool or int values of exactly
        /// that type.
        /// </summary>
        public static Column CreateFromWCSYS_SYSCOLRecord(WCView view, object[] record, List<string> fieldNames) {
            Column col = new Column(view);

            string lookupField = "";
            string avlName = record[fieldNames.IndexOf("COL_DATASOURCE")].ToString();
            // The list name is kept only when the source-type value has the bit of value 2 set;
            // otherwise AssociatedValueListName stays "" from the constructor.
            if (avlName != "" && ((Int32)record[fieldNames.IndexOf("COL_DATASOURCETYPE")] & 2) == 2) {
                col.AssociatedValueListName = avlName;
            }

            col.Caption = record[fieldNames.IndexOf("COL_CAPTION")].ToString();
            col.Field = record[fieldNames.IndexOf("COL_BOUND_COLUMN")].ToString();
            // A dotted bound column is split at its first dot: "A.B.C" gives Field "A" and
            // lookupField "B.C", which later becomes the lookup's display field.
            if (col.Field.Contains(".")) {
                lookupField = col.Field.Substring(col.Field.IndexOf(".") + 1);
                col.Field = col.Field.Substring(0, col.Field.IndexOf("."));
            }

            // Concatenation turns a null or DBNull tooltip into "", so an empty tooltip still
            // yields "(FIELD)" after Trim.
            col.ToolTip = (record[fieldNames.IndexOf("COL_TOOLTIP")] + " (" + col.Field + ")").Trim();
            if (record[fieldNames.IndexOf("COL_MANDATORY")].ToString() != "") {
                col.Mandatory = (bool)record[fieldNames.IndexOf("COL_MANDATORY")];
            }
            if (record[fieldNames.IndexOf("COL_VISIBLE")].ToString() != "") {
                col.Visible = (bool)record[fieldNames.IndexOf("COL_VISIBLE")];
            }
            if (record[fieldNames.IndexOf("COL_WIDTH")].ToString() != "") {
                col.Width = (int)record[fieldNames.IndexOf("COL_WIDTH")];
            }

            if (record[fieldNames.IndexOf("COL_FORECOLOR")].ToString() != "") {
                col.ForeColor = (int)record[fieldNames.IndexOf("COL_FORECOLOR")];
            }
            if (record[fieldNames.IndexOf("COL_BACKCOLOR")].ToString() != "") {
                col.BackColor = (int)record[fieldNames.IndexOf("COL_BACKCOLOR")];
            }

            // An unlisted type code leaves Type null, so the display-format defaults below do not
            // apply.
            switch (record[fieldNames.IndexOf("COL_DATATYPE")].ToString()) {
                case "TXT": col.Type = typeof(System.String); break;
                case "INT": col.Type = typeof(System.Int32); break;
                case "DEC": col.Type = typeof(System.Decimal); break;
                case "DAT": col.Type = typeof(System.DateTime); break;
                case "BOL": col.Type = typeof(System.Boolean); break;
                case "GUI": col.Type = typeof(System.Guid); break;
            }

            // With no stored format, a Decimal gets "0." plus COL_PRECISION zeros (precision 3
            // gives "0.000", precision 0 gives "0.") or "0.00" when precision is DBNull. An Int32
            // gets "0", and any other type keeps "".
            string dispfmt = record[fieldNames.IndexOf("COL_DISPLAYFMT")].ToString();
            if (dispfmt == null || dispfmt == "") {
                if (col.Type == typeof(System.Decimal)) {
                    if (record[fieldNames.IndexOf("COL_PRECISION")] != DBNull.Value) {
                        dispfmt = "0." + string.Empty.PadRight((Int32)record[fieldNames.IndexOf("COL_PRECISION")], '0');
                    }
                    else {
                        dispfmt = "0.00";
                    }
                }
                else if (col.Type == typeof(System.Int32)) {
                    dispfmt = "0";
                }
            }
            col.DisplayFormat = dispfmt;

            //is it a predefined lookup field?
            if (WCView.PredefinedLookupFields.ContainsKey(view.DatasourceSchema + "." + view.DatasourceTable + "." + col.Field.ToUpperInvariant())) {
                // The shared entry is cloned so that the schema split, display field and attached
                // column set below stay on this column's copy. Clone also clears AttachedColumn.
                Lookup lu_af = (Lookup)(WCView.PredefinedLookupFields[view.DatasourceSchema + "." + view.DatasourceTable + "." + col.Field.ToUpperInvariant()] as ICloneable).Clone();
                // Without a dotted part, the display field defaults by lookup table for three
                // table names; any other table leaves it "".
                if (lookupField == "") {
                    switch (lu_af.TableName) {
                        case "WCUSER.NODE":
                            lookupField = "OBJ_Key";
                            break;
                        case "WCUSER.LOCATION":
                            lookupField = "LOC_Key";
                            break;
                        case "WCUSER.POINT":
                            lookupField = "POINT_Key";
                            break;
                    }
                }
                // TableName is expected as "SCHEMA.TABLE". Without a dot, IndexOf returns -1 and
                // Substring(0, -1) throws.
                lu_af.TableSchema = lu_af.TableName.Substring(0, lu_af.TableName.IndexOf("."));
                lu_af.TableName = lu_af.TableName.Substring(lu_af.TableName.IndexOf(".") + 1);
                lu_af.DisplayField = lookupField;
                lu_af.AttachedColumn = col;
                // A lookup takes the place of a value list, so the list is removed from the view
                // and the column's list name cleared.
                if (col.AssociatedValueListName != "") {
                    view.RemoveAssociatedValueList(col.AssociatedValueListName);
                }
                col.AssociatedValueListName = "";
                col.Lookup = lu_af;
            }
            else if (lookupField != "" && record[fieldNames.IndexOf("COL_BOUND_TABLEDIR_REF")].ToString() != "") {
                Guid tdir = (Guid)record[fieldNames.IndexOf("COL_BOUND_TABLEDIR_REF")];
            }

            return col;
        }
        /// <summary>
        /// Key columns have no view, are hidden and typed as Guid; KeyField and Field are the same
        /// name, and parentTable defaults to "".
        /// </summary>
        public static Column CreateKeyColumn(KeyTypes type, string field, string parentTable = "") {
            Column col = new Column(null) {
                m_IsKey = true,
                m_KeyType = type,
                m_KeyField = field,
                m_KeyParentTable = parentTable,
                Visible = false,
                Type = typeof(Guid),
                Field = field
            };
            return col;
        }

        private bool m_IsKey = false;
        private string m_KeyField = "";
        private KeyTypes m_KeyType = KeyTypes.None;
        private string m_KeyParentTable = "";
        private WCView m_View = null;
        /// <summary>
        /// The list name starts as "" so the != "" comparisons in the factory hold for columns
        /// without a list.
        /// </summary>
        public Column(WCView view) {
            AssociatedValueListName = "";
            m_View = view;
        }
        public bool IsKey { get { return m_IsKey; } }
        public string KeyField { get { return m_KeyField; } }
        public KeyTypes KeyType { get { return m_KeyType; } }
        public string KeyParentTable { get { return m_KeyParentTable; } }
        public string Caption { get; set; }
        public string Field { get; set; }
        public Type Type { get; set; }
        public string ToolTip { get; set; }
        public bool Mandatory { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Null means no color was stored; the factory sets these only for non-null values.
        /// </summary>
        public Int32? ForeColor { get; set; }
        public Int32? BackColor { get; set; }
        public Int32 Width { get; set; }
        public string AssociatedValueListName { get; set; }
        public string DisplayFormat { get; set; }
        public Lookup Lookup { get; set; }
        public WCView View { get { return m_View; } set { m_View = value; } }
    }
}
