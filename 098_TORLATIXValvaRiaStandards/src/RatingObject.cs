// ==========================================================================
//  ValvaRia ::  Rating Objects (Bewertung)
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A DataTable whose rows are created as RatingObject instances. This is what lets ResetControl
    /// cast each selected row.
    /// </summary>
    internal class RatingObjectTable : DataTable, ICatalogTable {
        public RatingObjectTable (string name) : base (name) {}

        protected override DataRow NewRowFromBuilder (DataRowBuilder builder) {
            return new RatingObject (builder);
        }

        protected override Type GetRowType () {
            return typeof (RatingObject);
        }
        public virtual System.Collections.IEnumerator GetEnumerator () {
            return this.Rows.GetEnumerator ();
        }

        /// <summary>
        /// Sets Control to 0 on every row Select returns, writing into each RAO_Control column.
        /// </summary>
        public void ResetControl () {
            foreach (RatingObject t in Select ()) {
                t.Control = 0;
            }
        }
    }


    public class RatingObject : CatalogRow {
        /// <summary>
        /// Holds the property name "Formula" as a public static string, which other code can
        /// reassign.
        /// </summary>
        public static string ITEM_PROPERTY = "Formula";


        public RatingObject (DataRowBuilder builder) : base (builder) {}



        /// <summary>
        /// ByCode and ByItem both sort by RAO_Formula, and Special sorts like Default by
        /// RAO_SortOrder. Only two distinct columns ever come out, and Undefined and ByCustomText
        /// give an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "RAO_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "RAO_Formula";
                case CatalogSortOrder.ByItem:
                    return  "RAO_Formula";
                case CatalogSortOrder.Special:
                    return  "RAO_SortOrder";
               default:
                    return  "";
            }
        }
        /// <summary>
        /// Linear search by Key, read from RAO_PK; returns the first match or null.
        /// </summary>
        public static RatingObject Find (RatingObject[] all, Guid key) {
            foreach (RatingObject r in all) {
                if (r.Key.Equals(key)) {
                    return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Hides object.GetType, so only a RatingObject-typed reference reaches it.
        /// </summary>
        public new System.Type GetType () {
            return typeof (RatingObject);
        }

        [ReadOnly(true)]
        public override Guid Key {
            get {
                return (this.Field<Guid> ("RAO_PK"));
            }
        }

        /// <summary>
        /// Reads RAO_Catalog_FK. The internal setter discards its value.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Catalog_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["RAO_Catalog_FK"]);
            }
            internal set {;}
        }
        [ReadOnly(true)]
        public string Reference_ID {
            get {
                return CoreLib.ToString (base ["RAO_Reference_ID"]);
            }
        }
        /// <summary>
        /// Target_ID and TargetType are plain strings read from RAO_Target_ID and RAO_TargetType,
        /// with no check of one against the other.
        /// </summary>
        [ReadOnly(true)]
        public string Target_ID {
            get {
                return CoreLib.ToString (base ["RAO_Target_ID"]);
            }
        }

        [ReadOnly(true)]
        public string TargetType {
            get {
                return CoreLib.ToString (base ["RAO_TargetType"]);
            }
        }
        [ReadOnly(true)]
        public string Formula {
            get {
                return CoreLib.ToString (base ["RAO_Formula"]);
            }
        }
        /// <summary>
        /// Read-only; RAO_SortOrder also backs both the Default and Special sorts.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder {
            get {
                return CoreLib.ToInt (base ["RAO_SortOrder"]);
            }
        }
        /// <summary>
        /// The setter writes the value straight into RAO_SysData.
        /// </summary>
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["RAO_SysData"], 4);
            }
            set {
                base ["RAO_SysData"] = value;
            }
        }
        /// <summary>
        /// Internal; RatingObjectTable.ResetControl sets it to 0 on each row.
        /// </summary>
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["RAO_Control"]);
            }
            set {
                base ["RAO_Control"] = value;
            }
        }
    }
}
