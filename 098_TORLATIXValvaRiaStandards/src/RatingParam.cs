// ==========================================================================
//  ValvaRia ::  Rating Parameter (Bewertung)
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A DataTable whose rows are created as RatingParam objects, so every row it returns can be
    /// cast to RatingParam.
    /// </summary>
    internal class RatingParamTable : DataTable, ICatalogTable {
        public RatingParamTable (string name) : base (name) {}

        protected override DataRow NewRowFromBuilder (DataRowBuilder builder) {
            return new RatingParam (builder);
        }

        protected override Type GetRowType () {
            return typeof (RatingParam);
        }
        public virtual System.Collections.IEnumerator GetEnumerator () {
            return this.Rows.GetEnumerator ();
        }

        /// <summary>
        /// Sets Control to 0 on every row Select returns, writing into each RAP_Control column.
        /// </summary>
        public void ResetControl () {
            foreach (RatingParam t in Select ()) {
                t.Control = 0;
            }
        }
    }


    public class RatingParam : CatalogRow {
        /// <summary>
        /// Holds the property name "Name" as a public static string, which other code can reassign.
        /// </summary>
        public static string ITEM_PROPERTY = "Name";


        public RatingParam (DataRowBuilder builder) : base (builder) {}



        /// <summary>
        /// Default and Special both give RAP_SortOrder, ByCode gives RAP_Key (the column behind
        /// Parameter) and ByItem gives RAP_Name. Undefined and ByCustomText give an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "RAP_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "RAP_Key";
                case CatalogSortOrder.ByItem:
                    return  "RAP_Name";
                case CatalogSortOrder.Special:
                    return "RAP_SortOrder";
               default:
                    return  "";
            }
        }
        /// <summary>
        /// Linear search by Key, read from RAP_PK; returns the first match or null.
        /// </summary>
        public static RatingParam Find (RatingParam[] all, Guid key) {
            foreach (RatingParam r in all) {
                if (r.Key.Equals(key)) {
                    return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Hides object.GetType, so only a RatingParam-typed reference reaches it.
        /// </summary>
        public new System.Type GetType () {
            return typeof (RatingParam);
        }

        [ReadOnly(true)]
        public override Guid Key {
            get {
                // Field<Guid> throws InvalidCastException if RAP_PK holds DBNull.
                return (this.Field<Guid> ("RAP_PK"));
            }
        }

        /// <summary>
        /// Reads RAP_Catalog_FK. The internal setter discards what it receives.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Catalog_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["RAP_Catalog_FK"]);
            }
            internal set {;}
        }
        /// <summary>
        /// Reads column RAP_Key, not a column named after the property. This is also the column the
        /// ByCode sort uses.
        /// </summary>
        [ReadOnly(true)]
        public string Parameter {
            get {
                return CoreLib.ToString (base ["RAP_Key"]);
            }
        }
        [ReadOnly(true)]
        public string Name {
            get {
                return CoreLib.ToString (base ["RAP_Name"]);
            }
        }
        [ReadOnly(true)]
        public string Description {
            get {
                return CoreLib.ToString (base ["RAP_Description"]);
            }
        }
        [ReadOnly(true)]
        public string Reference_ID {
            get {
                return CoreLib.ToString (base ["RAP_Reference_ID"]);
            }
        }
        [ReadOnly(true)]
        public string Formula {
            get {
                return CoreLib.ToString (base ["RAP_Formula"]);
            }
        }
        /// <summary>
        /// Read-only; taken from RAP_SortOrder.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder {
            get {
                return CoreLib.ToInt (base ["RAP_SortOrder"]);
            }
        }
        /// <summary>
        /// The setter stores the value into RAP_SysData.
        /// </summary>
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["RAP_SysData"], 4);
            }
            set {
                base ["RAP_SysData"] = value;
            }
        }
        /// <summary>
        /// Internal; RatingParamTable.ResetControl sets it to 0 on each row.
        /// </summary>
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["RAP_Control"]);
            }
            set {
                base ["RAP_Control"] = value;
            }
        }
    }
}
