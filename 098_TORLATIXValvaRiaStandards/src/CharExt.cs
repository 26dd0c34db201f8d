using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Typed table: NewRowFromBuilder and GetRowType must both name CharExt, or rows and arrays
    /// from this table stop casting to CharExt.
    /// </summary>
    [Serializable]
    internal class CharExtTable : DataTable, ICatalogTable, System.Collections.IEnumerable
    {
        public CharExtTable(string name) : base(name) { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CharExt(builder);
        }
        protected override Type GetRowType()
        {
            return typeof(CharExt);
        }
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // Select() with no filter returns only current rows, so deleted rows keep their
            // Control. The cast relies on GetRowType returning CharExt.
            CharExt[] all = (CharExt[])Select();
            foreach (CharExt row in all)
            {
                row.Control = 0;
            }
        }
    }

    /// <summary>
    /// Catalog row object for tables BaseCode, CharExt
    /// </summary>
    public class CharExt : CatalogRowWithParams
    {
        /// <summary>
        /// coonstructs a new row object for the data row
        /// </summary>
        public CharExt(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Overrides field name of user text columns table (e.g. ParamX).
        /// </summary>
        public override String ParamX_FK { get { return "PX_CharExt_FK"; } }

        [System.ComponentModel.ReadOnly(true)]
        public override DataTable Child
        {
            // Children live in the same CHAREXT table as this row, linked through CE_CharExt_REF.
            get { return Table.DataSet.Tables["CHAREXT"]; }
        }

        [System.ComponentModel.ReadOnly(true)]
        public override int ChildCount
        {
            // Counts rows whose CE_CharExt_REF equals this key. No
            // construction filter is applied, so the count need not equal CharExts().Length.
            get { return this.Filter_and_Sort<CharExt>("(CE_CharExt_REF = '" + this.Key.ToString() + "') AND (CE_CharExt_REF Not Is Null)").Length; }
        }

        public CharExt[] CharExts(CatalogSortOrder order = CatalogSortOrder.Default, Catalog catalog = null)
        {
            // With a catalog the lookup goes through it. Only the Default order is re-sorted by
            // SortOrder; other orders keep the catalog's order, and a null result is returned as
            // is.
            if (catalog != null)
            {
                CharExt[] tmp = catalog.CharExt_KeyField_is("CE_CharExt_REF", this.Key);
                if (tmp != null && order == CatalogSortOrder.Default)
                {
                    return tmp.OrderBy(x => x.SortOrder).ToArray();
                }
                return tmp;
            }

            // Key is read once here; the filter compares every row against this copy.
            Guid key = this.Key;
            List<Func<DataRow, bool>> filters = new List<Func<DataRow, bool>>();
            filters.Add((datarow) => {
                // IsNull is checked first because Field<Guid> throws on DBNull; rows without a
                // reference are skipped instead.
                return !datarow.IsNull("CE_CharExt_REF")
                                && datarow.Field<Guid>("CE_CharExt_REF") == key;
            });
            AddConstructionFilter(filters, "CE_Construction");

            return this.Filter_and_Sort<CharExt>(this.Child, filters, order, SortableFieldName(order));
        }

        /// <summary>
        /// The index counts over this row's children, the set that ChildCount counts.
        /// </summary>
        public CharExt CharExtByIndex(int index)
        {
            try
            {
                // Only the upper bound is checked; a negative index throws and the catch turns
                // that into null.
                CharExt[] rows = this.Filter_and_Sort<CharExt>("CE_CharExt_REF = '" + this.Key.ToString() + "'");
                if (rows.Length > index)
                {
                    return rows[index];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public CharExt CharExtByKey(Guid key)
        {
            // Guid.ToString gives the hyphenated form, which the filter compares against the CE_PK
            // column.
            return this.Filter_GetFirst<CharExt>("CE_PK = '" + key.ToString() + "'");
        }

        public CharExt CharExtByCode(String code)
        {
            // A null code is treated as empty, and single quotes are doubled so a code with an
            // apostrophe still forms a valid filter literal.
            return this.Filter_GetFirst<CharExt>("CE_Code = '" + (code ?? "").Replace("'", "''") + "'");
        }

        /// <summary>
        /// Gets the sortable field name corresponding to the catalog sort order.
        /// </summary>
        /// <param name="order">The catalog sort order.</param>
        /// <returns>The name of the field in the CharExt object.</returns>
        public static String SortableFieldName(CatalogSortOrder order)
        {
            {
                // Unknown orders return an empty field name, which leaves the rows unsorted by
                // field.
                switch (order)
                {
                    case CatalogSortOrder.Default:
                        {
                            return "CE_SortOrder";
                        }

                    case CatalogSortOrder.ByCode:
                        {
                            return "CE_Code";
                        }

                    case CatalogSortOrder.ByItem:
                        {
                            return "CE_Item";
                        }

                    default:
                        {
                            return "";
                        }
                }

            }
        }

        /// <summary>
        /// Finds a CharExt row in an array of CharExt based on the row key.
        /// </summary>
        /// <param name="all">The array of rows to be searched.</param>
        /// <param name="key">The row key to be searched.</param>
        /// <returns>The found CharExt row or nothing.</returns>
        public static CharExt Find(CharExt[] all, Guid key)
        {
            // Linear scan that returns the first match, so with duplicate keys the earlier row
            // wins. A null array throws NullReferenceException.
            CharExt[] buffer = all;
            foreach (CharExt row in buffer)
            {
                if (row.Key.Equals(key))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a type of the object of this class.
        /// </summary>
        /// <returns>The type of the object of this class.</returns>
        public new Type GetType()
        {
            // "new" hides Object.GetType rather than overriding it; a call through a base-typed
            // reference still runs the runtime GetType.
            return typeof(CharExt);
        }

        /// <summary>
        /// Gets the row key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> throws on DBNull here, unlike the foreign keys below, which fall back to
            // Guid.Empty.
            get { return this.Field<Guid>("CE_PK"); }
        }

        /// <summary>
        /// Gets the BaseCode key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public Guid BaseCode_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CE_BaseCode_FK"]); }
        }

        [System.ComponentModel.ReadOnly(true)]
        public Guid CharExt_REF
        {
            // Guid.Empty means no parent CharExt; CodeExtender uses that to tell list rows from
            // sublist rows.
            get { return CoreLib.ToGuid_or_Empty(base["CE_CharExt_REF"]); }
        }

        /// <summary>
        /// Gets the Catalog_FK
        /// </summary>
        public override Guid Catalog_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CE_Catalog_FK"]); }
            // The setter never stores the value; debug builds stop at the assert.
            internal set { Debug.Assert(false); }
        }

        /// <summary>
        /// Gets the Ordinal column value.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public long Ordinal
        {
            get { return CoreLib.ToLong(base["CE_Ordinal"], 0); }
        }

        /// <summary>
        /// Gets the level of this row (0-9).
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public int Level
        {
            get
            {
                return CoreLib.ToInt(base["CE_Level"], 0);
            }
        }

        /// <summary>
        /// Gets the type flag of this charext. See CodeType for details.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public long TypeFlags
        {
            get
            {
                return CoreLib.ToLong(base["CE_TypeFlags"], 0);
            }
        }

        /// <summary>
        /// Gets the the Cconstruction flag of this row.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public long Construction
        {
            get
            {
                return CoreLib.ToLong(base["CE_Construction"], 0);
            }
        }

        /// <summary>
        /// Gets the item text of this CharExt..
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Item
        {
            get
            {
                return CoreLib.ToString(base["CE_Item"]);
            }
        }

        /// <summary>
        /// Gets the exceptional item text of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String ItemEx
        {
            get
            {
                return CoreLib.ToString(base["CE_Item"]).AddWithoutNull(" (", base["CE_Code"], ")");
            }
        }

        /// <summary>
        /// Gets the remarks text of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Remarks
        {
            get
            {
                return CoreLib.ToString(base["CE_Remarks"]);
            }
        }

        /// <summary>
        /// Gets the basic code of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Code
        {
            get
            {
                return CoreLib.ToString(base["CE_Code"]);
            }
        }

        /// <summary>
        /// Gets the alternate code of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String AltCode
        {
            get
            {
                return CoreLib.ToString(base["CE_AltCode"]);
            }
        }

        /// <summary>
        /// Gets the meta cde of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String MetaCode
        {
            get
            {
                return CoreLib.ToString(base["CE_MetaCode"]);
            }
        }

        /// <summary>
        /// Gets the follower code of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Follower
        {
            get
            {
                return CoreLib.ToString(base["CE_Follower"]);
            }
        }

        /// <summary>
        /// Gets the observatio text of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String ObsText
        {
            get
            {
                return CoreLib.ToString(base["CE_ObsText"]);
            }
        }

        /// <summary>
        /// Gets the child caption of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String ChildCaption
        {
            get
            {
                return CoreLib.ToString(base["CE_ChildCaption"]);
            }
        }


        /// <summary>
        /// Gets the close code of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String CloseCode
        {
            get
            {
                return CoreLib.ToString(base["CE_CloseCode"]);
            }
        }

        /// <summary>
        /// Gets the translation id of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Translation_ID
        {
            get
            {
                return CoreLib.ToString(base["CE_Translation_ID"]);
            }
        }

        /// <summary>
        /// Gets the auto picture flag of this CharExt.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public bool AutoPicture
        {
            get
            {
                return CoreLib.ToBool(base["CE_AutoPicture"]);
            }
        }

        /// <summary>
        /// Gets if the row is virtual.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public virtual bool IsVirtual
        {
            get
            {
                // Always false for this class; derived row types can override it.
                return false;
            }
        }

        /// <summary>
        /// Gets the sort order for sortable views of rows.
        /// </summary>   
        [System.ComponentModel.ReadOnly(true)]
        public override int SortOrder
        {
            get { return CoreLib.ToInt(base["CE_SortOrder"], 0); }
        }

        /// <summary>
        /// Gets or sets the sys data as decimal column value of this row.
        /// </summary>
        override public decimal SysData
        {
            get
            {
                return CoreLib.ToDecimal(base["CE_SysData"], 4);
            }
            set
            {
                base["CE_SysData"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the Control column value of this row.
        /// </summary>
        internal override long Control
        {
            get
            {
                return CoreLib.ToLong(base["CE_Control"]);
            }
            set
            {
                // ResetControl in the table sets this to 0 for every current row.
                base["CE_Control"] = value;
            }
        }
    }
}
