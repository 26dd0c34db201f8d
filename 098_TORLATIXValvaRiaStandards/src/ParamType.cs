// ==========================================================================
//  Parameter Type
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A DataTable whose rows are ParamType objects. Through NewRowFromBuilder and GetRowType,
    /// NewRow and loaded rows come back as ParamType, which lets ResetControl cast every selected
    /// row.
    /// </summary>
    internal class ParamTypeTable : DataTable, ICatalogTable {
        public ParamTypeTable (string name) : base (name) {}

        protected override DataRow NewRowFromBuilder (DataRowBuilder builder) {
            return new ParamType (builder);
        }

        protected override Type GetRowType () {
            return typeof (ParamType);
        }
        /// <summary>
        /// Enumerates the Rows collection directly instead of going through a view or a Select.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator () {
            return this.Rows.GetEnumerator ();
        }

        /// <summary>
        /// Select with no filter returns the current rows. Setting each one's Control to 0 writes 0
        /// into its PT_Control column.
        /// </summary>
        public void ResetControl () {
            foreach (ParamType t in Select ()) {
                t.Control = 0;
            }
        }
    }


    public class ParamType : CatalogRow {
        /// <summary>
        /// Holds the property name "Description" as a public static string, which other code can
        /// reassign.
        /// </summary>
        public static string ITEM_PROPERTY = "Description";


        public ParamType (DataRowBuilder builder) : base (builder) {}



        /// <summary>
        /// Default gives PT_SortOrder, ByCode gives PT_TypeFlag and ByItem gives PT_Description.
        /// Every other choice gives an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "PT_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "PT_TypeFlag";
                case CatalogSortOrder.ByItem:
                    return  "PT_Description";
               default:
                    return  "";
            }
        }
        /// <summary>
        /// Linear search by Key, read from PT_PK; returns the first match or null.
        /// </summary>
        public static ParamType Find (ParamType[] all, Guid key) {
            foreach (ParamType t in all) {
                if (t.Key.Equals(key)) {
                    return t;
                }
            }
            return null;
        }


        public new System.Type GetType () {
            return typeof (ParamType);
        }

        [ReadOnly(true)]
        public override Guid Key {
            get {
                return (this.Field<Guid> ("PT_PK"));
            }
        }

        /// <summary>
        /// Read from PT_Catalog_FK. The internal setter discards its value, so assignments have no
        /// effect.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Catalog_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["PT_Catalog_FK"]);
            }
            internal set {;}
        }

        [ReadOnly(true)]
        public long TypeFlag {
            get {
                return CoreLib.ToLong (base ["PT_TypeFlag"]);
            }
        }
        [ReadOnly(true)]
        public string Description {
            get {
                return CoreLib.ToString (base ["PT_Description"]);
            }
        }
        /// <summary>
        /// Read-only here, unlike Param, whose SortOrder has an internal setter.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder {
            get {
                return CoreLib.ToInt (base ["PT_SortOrder"]);
            }
        }
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["PT_SysData"], 4);
            }
            set {
                base ["PT_SysData"] = value;
            }
        }
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["PT_Control"]);
            }
            set {
                base ["PT_Control"] = value;
            }
        }
    }
}
