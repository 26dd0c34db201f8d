// ==========================================================================
//  Parameter
// ==========================================================================
using System;
using System.Data;
using System.ComponentModel;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// A catalog parameter row that keeps two kinds of storage. Identity, text and ordering values
    /// (Param_ID, Caption, TypeFlags, SortOrder, Param_FK, Catalog_FK and others) live in private
    /// fields set through internal setters. The remaining properties read DataRow columns prefixed
    /// "PX_" on every access. The field-backed values are never written to a row column, so they
    /// exist only on this object.
    /// </summary>
    public class Param : CatalogRow, IComparable {
        public Param (DataRowBuilder builder) : base (builder) {}

        /// <summary>
        /// All of these start empty (null, 0 or Guid.Empty). They change only through the internal
        /// setters below, and nothing in this class loads them from the row.
        /// </summary>
        private string         m_Param_ID   = null;
        private string         m_DataType   = null;
        private string         m_Placeholder = null;
        private string         m_Caption     = null;
        private string         m_Prefix      = null;
        private string         m_Suffix      = null;
        private string         m_Unit        = null;
        private long           m_TypeFlags   = 0;
        private string         m_ToolTip     = null;
        private int            m_SortOrder   = 0;
        private Guid           m_Param_FK    = Guid.Empty;
        private Guid           m_Catalog_FK  = Guid.Empty;


        /// <summary>
        /// Returns null without any lookup when PX_ListClass_ID is null or empty. Otherwise it
        /// passes the tag "LC", the profile key under "LC_Profile_FK" and the class ID under
        /// "LC_Class_ID" to keyField_is_and_strField_is, and returns what that yields. A null
        /// profile throws NullReferenceException, but only once a class ID is present.
        /// </summary>
        public ListClass ListClass (CatalogProfile profile) {
        string classID = this.ListClass_ID;
            if (string.IsNullOrEmpty (classID)) {
                return null;
            }
        Guid profileFk = profile.Profile_FK;
        ListClass lc = keyField_is_and_strField_is<ListClass> ("LC", "LC_Profile_FK", profileFk, "LC_Class_ID", classID);

            if (lc != null) {
                // The found list class is given this parameter's base code and char ext keys, so
                // the caller gets it already carrying this row's context.
                lc.BaseCode_FK = this.BaseCode_FK;
                lc.CharExt_FK  = this.CharExt_FK;
            }
            return lc;
        }


        /// <summary>
        /// Orders by SortOrder through subtraction. For example, 3 against 7 gives -4, so the first
        /// sorts earlier, and equal orders give 0. An argument that is not a Param throws
        /// InvalidCastException at the cast, and null throws NullReferenceException.
        /// </summary>
        public int CompareTo (object compareWith) {
            return (this.SortOrder - ( (Param)compareWith).SortOrder);
        }


        /// <summary>
        /// Maps a sort choice to a column name. Default, and BySortOrder since it shares value 1,
        /// give PARAM_SortOrder; ByCode gives PARAM_Placeholder; ByItem gives PARAM_Caption.
        /// Undefined, Special and ByCustomText give an empty string.
        /// </summary>
        public static string SortableFieldName (CatalogSortOrder order) {
            switch (order) {
                case CatalogSortOrder.Default:
                    return  "PARAM_SortOrder";
                case CatalogSortOrder.ByCode:
                    return  "PARAM_Placeholder";
                case CatalogSortOrder.ByItem:
                    return  "PARAM_Caption";
               default:
                    return  "";
            }
        }


        /// <summary>
        /// Filters by bitmask in two passes. The first pass counts matches so the result array is
        /// sized exactly, and the second copies them in their original order. A Param matches when
        /// its TypeFlags shares any bit with ptf: flags 6 with ptf 2 match, while ptf 0 matches
        /// nothing and yields an empty array.
        /// </summary>
        public static Param[] Parameters (Param[] all, ParamTypeFlag ptf) {
        int count = 0;

            foreach (Param dr in all) {
                if ((dr.TypeFlags & (long)ptf) != 0) {
                    count++;
                }
            }

        Param[] resultTable = new Param[count];
        int     target = 0;

            for (int source = 0; source < all.Length; source++) {
                if ((all[source].TypeFlags & (long)ptf) != 0) {
                    // Copies one element, the same Param reference, into the next free slot, then
                    // advances target.
                    Array.Copy ( all, source, resultTable, target++, 1);
                }
            }
            return resultTable;
        }


        /// <summary>
        /// Linear search on the field-backed Param_FK, returning the first match or null. Unlike
        /// FindLinkTo, it ignores the row key in PX_PK.
        /// </summary>
        public static Param Find (Param[] all, Guid key) {
            foreach (Param p in all) {
                if (p.Param_FK.Equals(key)) {
                    return p;
                }
            }
            return null;
        }


        /// <summary>
        /// Compares ordinally and ignores case, so "abc" finds "ABC". A Param whose Param_ID is
        /// still null throws NullReferenceException, while a null id simply matches nothing.
        /// </summary>
        public static Param FindByParamID (Param[] all, string id) {
            foreach (Param p in all) {
                if (p.Param_ID.Equals(id, StringComparison.OrdinalIgnoreCase)) {
                    return p;
                }
            }
            return null;
        }


        /// <summary>
        /// Matches on Key, which is read from column PX_PK, and returns the first hit or null.
        /// </summary>
        public static Param FindLinkTo (Param[] all, Guid key) {
            foreach (Param p in all) {
                if (p.Key.Equals(key)) {
                    return p;
                }
            }
            return null;
        }


        /// <summary>
        /// Hides object.GetType with new, so it runs only through a Param-typed reference. Through
        /// an object reference the runtime type is returned instead.
        /// </summary>
        public new System.Type GetType () {
            return typeof (Param);
        }

        /// <summary>
        /// Field&lt;Guid&gt; throws InvalidCastException if PX_PK holds DBNull, since a Guid cannot
        /// be null.
        /// </summary>
        [ReadOnly(true)]
        public override Guid Key {
            get {
                return (this.Field<Guid> ("PX_PK"));
            }
        }

        [ReadOnly(true)]
        public Guid BaseCode_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base ["PX_BaseCode_FK"]);
            }
        }

        [ReadOnly(true)]
        public Guid CharExt_FK {
            get {
                return CoreLib.ToGuid_or_Empty (base["PX_CharExt_FK"]);
            }
        }

        public Guid Param_FK {
            get {
                return this.m_Param_FK;
            }
            internal set {
                this.m_Param_FK = value;
            }
        }
        /// <summary>
        /// The other catalog rows read Catalog_FK from a column and discard writes. Param instead
        /// keeps it in a field that the internal setter really changes.
        /// </summary>
        public override Guid Catalog_FK {
            get {
                return this.m_Catalog_FK;
            }
            internal set {
                this.m_Catalog_FK = value;
            }
        }

        public string Param_ID {
            get {
                return this.m_Param_ID;
            }
            internal set {
                this.m_Param_ID = value;
            }
        }
        public string DataType {
            get {
                return this.m_DataType;
            }
            internal set {
                this.m_DataType = value;
            }
        }
        public string Placeholder {
            get {
                return this.m_Placeholder;
            }
            internal set {
                this.m_Placeholder = value;
            }
        }
        public string Caption {
            get {
                return this.m_Caption;
            }
            internal set {
                this.m_Caption = value;
            }
        }
        public string Prefix {
            get {
                return this.m_Prefix;
            }
            internal set {
                this.m_Prefix = value;
            }
        }
        public string Suffix {
            get {
                return this.m_Suffix;
            }
            internal set {
                this.m_Suffix = value;
            }
        }
        public string Unit {
            get {
                return this.m_Unit;
            }
            internal set {
                this.m_Unit = value;
            }
        }
        /// <summary>
        /// The bitmask that Parameters tests against a ParamTypeFlag value.
        /// </summary>
        public long TypeFlags {
            get {
                return this.m_TypeFlags;
            }
            internal set {
                this.m_TypeFlags = value;
            }
        }
        public string ToolTip {
            get {
                return this.m_ToolTip;
            }
            internal set {
                this.m_ToolTip = value;
            }
        }
        /// <summary>
        /// Returns true both for DBNull and for any exception while reading or converting. A
        /// missing PX_Visible column therefore also reads as visible.
        /// </summary>
        [ReadOnly(true)]
        public bool Visible {
            get {
                try {
                object value = base ["PX_Visible"];

                    if (Convert.IsDBNull (value)) {
                        return true;
                    }
                    return CoreLib.ToBool (value);
                } catch {
                    return true;
                }
            }
        }
        /// <summary>
        /// Has no such guard, so a missing PX_Mandatory column makes the DataRow indexer throw.
        /// </summary>
        [ReadOnly(true)]
        public bool Mandatory {
            get {
                return CoreLib.ToBool (base ["PX_Mandatory"]);
            }
        }
        [ReadOnly(true)]
        public int Length {
            get {
                return CoreLib.ToInt (base ["PX_Length"]);
            }
        }
        [ReadOnly(true)]
        public decimal RangeFrom {
            get {
                return CoreLib.ToDecimal (base ["PX_RangeFrom"], 4);
            }
        }
        [ReadOnly(true)]
        public decimal RangeTo {
            get {
                return CoreLib.ToDecimal (base ["PX_RangeTo"], 4);
            }
        }
        [ReadOnly(true)]
        public decimal Steps {
            get {
                return CoreLib.ToDecimal (base ["PX_Steps"], 4);
            }
        }
        [ReadOnly(true)]
        public int Precision {
            get {
                return CoreLib.ToInt (base ["PX_Precision"]);
            }
        }
        [ReadOnly(true)]
        public string Default {
            get {
                return CoreLib.ToString (base ["PX_Default"]);
            }
        }
        [ReadOnly(true)]
        public string InputFmt {
            get {
                return CoreLib.ToString (base ["PX_InputFmt"]);
            }
        }
        [ReadOnly(true)]
        public string DisplayFmt {
            get {
                return CoreLib.ToString (base ["PX_DisplayFmt"]);
            }
        }
        public int ClockType {
            get {
                return CoreLib.ToInt (base["PX_ClockType"]);
            }
        }
        [ReadOnly(true)]
        public string Column_ID {
            get {
                return CoreLib.ToString (base ["PX_Column_ID"]);
            }
        }
        [ReadOnly(true)]
        public string ListClass_ID {
            get {
                return CoreLib.ToString (base ["PX_ListClass_ID"]);
            }
        }
        [ReadOnly(true)]
        public Guid LinkedTo_REF {
            get {
                return CoreLib.ToGuid_or_Empty (base["PX_LinkedTo_REF"]);
            }
        }

        /// <summary>
        /// The value CompareTo subtracts. It comes from the field, not from a row column.
        /// </summary>
        public int SortOrder {
            get {
                return this.m_SortOrder;
            }
            internal set {
                this.m_SortOrder = value;
            }
        }
        /// <summary>
        /// Unlike the read-only column properties, this one writes back, storing the value in
        /// PX_SysData.
        /// </summary>
        public override decimal SysData {
            get {
                return CoreLib.ToDecimal (base ["PX_SysData"], 4);
            }
            set {
                base ["PX_SysData"] = value;
            }
        }
        /// <summary>
        /// Gives internal read and write access to PX_Control. The same property is what
        /// ResetControl on the row tables in this document sets to 0.
        /// </summary>
        internal override long Control {
            get {
                return CoreLib.ToLong (base ["PX_Control"]);
            }
            set {
                base ["PX_Control"] = value;
            }
        }
    }
}
