/*
 * Defines a typed DataTable whose rows are BaseCode objects, and the BaseCode row class, which
 * reads its own BC_ columns and finds related CharExt rows. The related rows come either from a
 * Catalog lookup or by filtering the DataSet's "CHAREXT" table on CE_BaseCode_FK. CharExtCount,
 * ChildCount and CharExtByIndex all share one unsorted, unfiltered CharExts call, so counts and
 * indexes line up. The table's ResetControl writes 0 into each row's BC_Control through the
 * Control setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
	/// Define a typed DataTable.
	/// </summary>
    internal class BaseCodeTable : DataTable, ICatalogTable
    {
        public BaseCodeTable(string name)
            : base(name)
        {
        }

        // Override to create typed rows.
        protected override DataRow NewRowFromBuilder(
            DataRowBuilder builder)
        {
            // Rows made by NewRow or during a load are created here, so every row in this table is
            // a BaseCode; the casts in ResetControl rely on this.
            return new BaseCode(builder);
        }

        // Override to specify row type.
        protected override Type GetRowType()
        {
            // Must agree with NewRowFromBuilder, since DataTable uses this type for the arrays it
            // builds of this table's rows.
            return typeof(BaseCode);
        }

        virtual public IEnumerator GetEnumerator()
        {
            // Walks Rows in collection order; derived tables can override this because it is
            // virtual.
            return Rows.GetEnumerator();
        }

        /// <summary>
        /// Reset Control Field
        /// </summary>
        public void ResetControl()
        {
            // Select() with no arguments returns an array of all rows, so the loop sets Control on
            // that array rather than on the live Rows collection.
            foreach (BaseCode row in Select())
                row.Control = 0;
        }
    }

    public class BaseCode : CatalogRowWithParams
    {
        public BaseCode(DataRowBuilder builder)
            : base(builder)
        {
        }

        public override string ParamX_FK
        {
            get { return "PX_BaseCode_FK"; }
        }

        [ReadOnly(true)]
        public override System.Data.DataTable Child
        {
            // The DataTableCollection indexer yields null when the DataSet has no "CHAREXT" table,
            // and a row whose table is not in a DataSet fails here on the null DataSet.
            get { return this.Table.DataSet.Tables["CHAREXT"]; }   // Table Name vom DataSet
        }

        [ReadOnly(true)]
        public override int ChildCount
        {
            get { return this.CharExtCount; }
        }


        [ReadOnly(true)]
        public int CharExtCount {
            // Passes Undefined order, no construction filter and no catalog, so a code with five
            // matching CHAREXT rows, two of them excluded by construction, still counts 5.
            get { return CharExts(CatalogSortOrder.Undefined, false, null).Length; }
        }

        public CharExt[] CharExts(CatalogSortOrder order = CatalogSortOrder.Default, bool constructionFilter = true, Catalog catalog = null )
        {
            // With a catalog, the lookup is delegated to it and constructionFilter is ignored;
            // only Default order is re-sorted by SortOrder, and a null result is passed back as
            // null.
            if (catalog != null) {
                CharExt[] rows = catalog.CharExt_KeyField_is("CE_BaseCode_FK", this.Key);
                if (rows != null && order == CatalogSortOrder.Default)
                    return rows.OrderBy(x => x.SortOrder).ToArray();
                
                return rows;
            }

            // Key is copied into a local so the filter delegate compares against one fixed value.
            // Field<Guid> throws if a row's CE_BaseCode_FK is DBNull. Only rows with a null
            // CE_CharExt_REF are kept.
            Guid key = this.Key; 
            var filter = new List<Func<System.Data.DataRow, bool>>();
            filter.Add(delegate (System.Data.DataRow datarow) {
                return datarow.Field<Guid>("CE_BaseCode_FK") == key && datarow.IsNull("CE_CharExt_REF");
            });
            // The default is true, so callers that omit the argument also get the CE_Construction
            // predicate; CharExtCount and CharExtByIndex pass false.
            if ( constructionFilter )
                AddConstructionFilter (filter, "CE_Construction");
            
            // The sort column comes from CharExt.SortableFieldName, which is not this class's BC_
            // mapping.
            return Filter_and_Sort<CharExt>( Child, filter, order, CharExt.SortableFieldName(order) );
        }

        public CharExt CharExtByIndex(int index)
        {
            // The empty catch also turns any failure inside CharExts, such as a missing CHAREXT
            // table, into a null result.
            try
            {
                // The index runs over this code's entries in the same set that CharExtCount counts. A
                // negative index ends in the catch and returns null.
                CharExt[] rows = CharExts(CatalogSortOrder.Undefined, false, null);
                if (rows.Length > index)
                    return rows[index];
            }
            catch
            {
            }

            return null;
        }

        public CharExt CharExtByKey(Guid key)
        {
            // Guid text contains no quote characters, so the key goes into the quoted filter
            // literal without escaping.
            return Filter_GetFirst<CharExt>("CE_PK = '" + key + "'");
        }

        public CharExt CharExtByCode(string code)
        {
            // Doubling quotes keeps the literal intact: O'Ring becomes 'O''Ring'. A null code
            // concatenates as empty, giving CE_Code = ''.
            string escaped = code == null ? null : code.Replace("'", "''");
            return Filter_GetFirst<CharExt>("CE_Code = '" + escaped + "'");
        }

        /// <summary>
        /// Maps a sort order to this table's column. Undefined and any other value give "", which
        /// means no sort column.
        /// </summary>
        static public string SortableFieldName(CatalogSortOrder order)
        {
            switch (order)
            {
                case CatalogSortOrder.Default:
                    return "BC_SortOrder";

                case CatalogSortOrder.ByCode:
                    return "BC_Code";

                case CatalogSortOrder.ByItem:
                    return "BC_Item";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Linear search that returns the first row with an equal Key, or null if none match; a
        /// null array throws in the foreach.
        /// </summary>
        static public BaseCode Find (BaseCode[] all, Guid key) {
            foreach (var obj in all)
                if (obj.Key.Equals(key))
                    return obj;
            return null;
        }

        public Type GetType()
        {
            return typeof(BaseCode);
        }

        #region Properties and Fields

        // Safe Key Access
        [ReadOnly(true)]
        public override Guid Key
        {
            // Unlike the other getters, this uses Field<Guid>, which throws InvalidCastException
            // when BC_PK is DBNull.
            get { return this.Field<Guid>("BC_PK"); }
            set { this["BC_PK"] = value; }
        }

        [ReadOnly(true)]
        public Guid Class_FK
        {
            get { return this["BC_Class_FK"].ToGuid_or_Empty(); }
            set { this["BC_Class_FK"] = value; }
        }

        public override Guid Catalog_FK
        {
            get { return this["BC_Catalog_FK"].ToGuid_or_Empty(); }
            internal set { }
        }

        [ReadOnly(true)]
        public long Ordinal
        {
            get { return this["BC_Ordinal"].ToLong(); }
        }

        [ReadOnly(true)]
        public int Level
        {
            get { return this["BC_Level"].ToInt(); }
        }

        [ReadOnly(true)]
        public long TypeFlags
        {
            get { return this["BC_TypeFlags"].ToLong(); }
        }

        [ReadOnly(true)]
        public long Construction
        {
            get { return this["BC_Construction"].ToLong(); }
        }

        [ReadOnly(true)]
        public string Item
        {
            get { return CoreLib.ToString(this["BC_Item"], -1); }
            set { this["BC_Item"] = value; }
        }

        [ReadOnly(true)]
        public string ItemEx
        {
            get {
                string item = CoreLib.ToString(this["BC_Item"], -1);
                return BaseExtensions.AddWithoutNull(item, new object[] { " (", this["BC_Code"], ")" });
            }
        }

        [ReadOnly(true)]
        public string Remarks
        {
            get { return CoreLib.ToString(this["BC_Remarks"], -1); }
        }

        [ReadOnly(true)]
        public string Code
        {
            get { return CoreLib.ToString(this["BC_Code"], -1); }
        }

        [ReadOnly(true)]
        public string AltCode
        {
            get { return CoreLib.ToString(this["BC_AltCode"], -1); }
        }

        [ReadOnly(true)]
        public string MetaCode
        {
            get { return CoreLib.ToString(this["BC_MetaCode"], -1); }
        }

        [ReadOnly(true)]
        public string Follower
        {
            get { return CoreLib.ToString(this["BC_Follower"], -1); }
        }

        [ReadOnly(true)]
        public string ObsText
        {
            get { return CoreLib.ToString(this["BC_ObsText"], -1); }
        }

        [ReadOnly(true)]
        public string ChildCaption
        {
            get { return CoreLib.ToString(this["BC_ChildCaption"], -1); }
        }

        [ReadOnly(true)]
        public string CloseCode
        {
            get { return CoreLib.ToString(this["BC_CloseCode"], -1); }
        }

        [ReadOnly(true)]
        public string Translation_ID
        {
            get { return CoreLib.ToString(this["BC_Translation_ID"], -1); }
        }

        [ReadOnly(true)]
        public bool AutoPicture
        {
            get { return this["BC_AutoPicture"].ToBool(); }
        }

        [ReadOnly(true)]
        public bool IsVirtual
        {
            get { return this["BC_IsVirtual"].ToBool(); }
        }

        [ReadOnly(true)]
        public override int SortOrder
        {
            get { return this["BC_SortOrder"].ToInt(); }
        }

        // catalog
        public override decimal SysData
        {
            get { return this["BC_SysData"].ToDecimal(4); }
            set { this["BC_SysData"] = value; }
        }

        // after use is always reset to 0 
        internal override Int64 Control
        {
            get { return this["BC_Control"].ToLong(); }
            // BaseCodeTable.ResetControl sets this to 0 for every row.
            set { this["BC_Control"] = value; }
        }

        #endregion
    }
}
