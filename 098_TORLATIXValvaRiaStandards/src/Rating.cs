// ==========================================================================
//  Rating (Bewertung)
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A DataTable whose rows are created as Rating objects. NewRow, loaded rows and the casts in
    /// ResetControl therefore all see Rating.
    /// </summary>
    internal class RatingTable : DataTable, ICatalogTable {
        public RatingTable (string name) : base (name) {}

        protected override DataRow NewRowFromBuilder (DataRowBuilder builder) {
            return new Rating (builder);
        }

        protected override Type GetRowType () {
            return typeof (Rating);
        }
        public virtual System.Collections.IEnumerator GetEnumerator () {
            return this.Rows.GetEnumerator ();
        }

        /// <summary>
        /// Sets Control to 0 on every row Select returns, writing 0 into each RAT_Control column.
        /// </summary>
        public void ResetControl () {
            foreach (Rating t in Select ()) {
                t.Control = 0;
            }
        }
    }


    public class Rating : CatalogRow {
        /// <summary>
        /// Holds the property name "CodeMask" as a public static string, which other code can
        /// reassign.
        /// </summary>
        public static string ITEM_PROPERTY = "CodeMask";


        public Rating (DataRowBuilder builder) : base (builder) {}



        /// <summary>
        /// Default gives RAT_SortOrder, ByCode gives RAT_CodeMask and ByItem gives RAT_Grade.
        /// Special returns two columns, "RAT_CodeClass, RAT_SortOrder", so the caller must accept a
        /// comma-separated sort list; rows then group by code class and follow sort order within
        /// each class. Undefined and ByCustomText give an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "RAT_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "RAT_CodeMask";
                case CatalogSortOrder.ByItem:
                    return  "RAT_Grade";
                case CatalogSortOrder.Special:
                    return "RAT_CodeClass, RAT_SortOrder";
               default:
                    return  "";
            }
        }
        /// <summary>
        /// Linear search by Key, read from RAT_PK; returns the first match or null.
        /// </summary>
        public static Rating Find (Rating[] all, Guid key) {
            foreach (Rating r in all) {
                if (r.Key.Equals(key)) {
                    return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Hides object.GetType, so only a Rating-typed reference reaches it.
        /// </summary>
        public new System.Type GetType () {
            return typeof (Rating);
        }

        /// <summary>
        /// Field&lt;Guid&gt; throws InvalidCastException when RAT_PK holds DBNull.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Key {
            get {
                return (this.Field<Guid> ("RAT_PK"));
            }
        }

        /// <summary>
        /// Reads RAT_Catalog_FK. The internal setter ignores whatever it is given.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Catalog_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["RAT_Catalog_FK"]);
            }
            internal set {;}
        }
        /// <summary>
        /// The same pair of keys Param carries, read here from RAT_BaseCode_FK and RAT_CharExt_FK.
        /// </summary>
        [ReadOnly(true)]
        public Guid BaseCode_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["RAT_BaseCode_FK"]);
            }
        }
        [ReadOnly(true)]
        public Guid CharExt_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base["RAT_CharExt_FK"]);
            }
        }
        [ReadOnly(true)]
        public string Reference_ID {
            get {
                return CoreLib.ToString (base ["RAT_Reference_ID"]);
            }
        }
        /// <summary>
        /// RAT_CodeClass is also the first column of the Special sort.
        /// </summary>
        [ReadOnly(true)]
        public string CodeClass {
            get {
                return CoreLib.ToString (base ["RAT_CodeClass"]);
            }
        }
        [ReadOnly(true)]
        public string CodeMask {
            get {
                return CoreLib.ToString (base ["RAT_CodeMask"]);
            }
        }
        [ReadOnly(true)]
        public string CodeExtension {
            get {
                return CoreLib.ToString (base ["RAT_CodeExtension"]);
            }
        }
        [ReadOnly(true)]
        public string Part {
            get {
                return CoreLib.ToString (base ["RAT_Part"]);
            }
        }
        /// <summary>
        /// Apart from Control, the only long-valued column in this row.
        /// </summary>
        [ReadOnly(true)]
        public long Construction {
            get {
                return CoreLib.ToLong (base ["RAT_Construction"]);
            }
        }
        [ReadOnly(true)]
        public string Operator {
            get {
                return CoreLib.ToString (base ["RAT_Operator"]);
            }
        }
        [ReadOnly(true)]
        public string Quantification {
            get {
                return CoreLib.ToString (base ["RAT_Quantification"]);
            }
        }
        [ReadOnly(true)]
        public string Grade {
            get {
                return CoreLib.ToString (base ["RAT_Grade"]);
            }
        }
        [ReadOnly(true)]
        public string Score {
            get {
                return CoreLib.ToString (base ["RAT_Score"]);
            }
        }
        /// <summary>
        /// Read-only; comes from RAT_SortOrder, the column behind the Default sort.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder {
            get {
                return CoreLib.ToInt (base ["RAT_SortOrder"]);
            }
        }
        /// <summary>
        /// Writable: the setter stores the value into RAT_SysData.
        /// </summary>
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["RAT_SysData"], 4);
            }
            set {
                base ["RAT_SysData"] = value;
            }
        }
        /// <summary>
        /// Internal; ResetControl on RatingTable sets it to 0 for every current row.
        /// </summary>
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["RAT_Control"]);
            }
            set {
                base ["RAT_Control"] = value;
            }
        }
    }
}
