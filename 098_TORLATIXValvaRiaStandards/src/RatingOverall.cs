// ==========================================================================
//  ValvaRia ::  Rating Overall (Bewertung)
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A DataTable whose rows are created as RatingOverall objects. Loaded and new rows are
    /// therefore of that type, and the cast in ResetControl holds.
    /// </summary>
    internal class RatingOverallTable : DataTable, ICatalogTable {
        public RatingOverallTable (string name) : base (name) {}

        protected override DataRow NewRowFromBuilder (DataRowBuilder builder) {
            return new RatingOverall (builder);
        }

        protected override Type GetRowType () {
            return typeof (RatingOverall);
        }
        public virtual System.Collections.IEnumerator GetEnumerator () {
            return this.Rows.GetEnumerator ();
        }

        /// <summary>
        /// Sets Control to 0 on every row Select returns, which writes 0 into RAV_Control.
        /// </summary>
        public void ResetControl () {
            foreach (RatingOverall t in Select ()) {
                t.Control = 0;
            }
        }
    }


    public class RatingOverall : CatalogRow {
        /// <summary>
        /// Holds the property name "Formula" as a public static string, the same value RatingObject
        /// uses; other code can reassign it.
        /// </summary>
        public static string ITEM_PROPERTY = "Formula";


        public RatingOverall (DataRowBuilder builder) : base (builder) {}



        /// <summary>
        /// ByCode and ByItem both give RAV_Formula, and Special gives RAV_SortOrder just as Default
        /// does. Undefined and ByCustomText give an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "RAV_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "RAV_Formula";
                case CatalogSortOrder.ByItem:
                    return  "RAV_Formula";
                case CatalogSortOrder.Special:
                    return  "RAV_SortOrder";
               default:
                    return  "";
            }
        }
        /// <summary>
        /// Linear search by Key, read from RAV_PK; returns the first match or null.
        /// </summary>
        public static RatingOverall Find (RatingOverall[] all, Guid key) {
            foreach (RatingOverall r in all) {
                if (r.Key.Equals(key)) {
                    return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Hides object.GetType, so only a RatingOverall-typed reference reaches it.
        /// </summary>
        public new System.Type GetType () {
            return typeof (RatingOverall);
        }

        /// <summary>
        /// Field&lt;Guid&gt; throws InvalidCastException if RAV_PK holds DBNull.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Key {
            get {
                return (this.Field<Guid> ("RAV_PK"));
            }
        }

        /// <summary>
        /// Reads RAV_Catalog_FK. The internal setter ignores its value, so the key cannot be
        /// changed through this property.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Catalog_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["RAV_Catalog_FK"]);
            }
            internal set {;}
        }
        /// <summary>
        /// The only text column here beyond those RatingObject also has, read from RAV_Description.
        /// </summary>
        [ReadOnly(true)]
        public string Description {
            get {
                return CoreLib.ToString (base ["RAV_Description"]);
            }
        }
        [ReadOnly(true)]
        public string Reference_ID {
            get {
                return CoreLib.ToString (base ["RAV_Reference_ID"]);
            }
        }
        [ReadOnly(true)]
        public string Target_ID {
            get {
                return CoreLib.ToString (base ["RAV_Target_ID"]);
            }
        }

        [ReadOnly(true)]
        public string TargetType {
            get {
                return CoreLib.ToString (base ["RAV_TargetType"]);
            }
        }
        [ReadOnly(true)]
        public string Formula {
            get {
                return CoreLib.ToString (base ["RAV_Formula"]);
            }
        }
        /// <summary>
        /// Read-only; RAV_SortOrder backs both the Default and Special sorts.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder {
            get {
                return CoreLib.ToInt (base ["RAV_SortOrder"]);
            }
        }
        /// <summary>
        /// The setter writes the value into RAV_SysData.
        /// </summary>
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["RAV_SysData"], 4);
            }
            set {
                base ["RAV_SysData"] = value;
            }
        }
        /// <summary>
        /// Internal; RatingOverallTable.ResetControl sets it to 0 on each row.
        /// </summary>
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["RAV_Control"]);
            }
            set {
                base ["RAV_Control"] = value;
            }
        }
    }
}
