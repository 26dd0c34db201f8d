using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Typed table: both overrides must name CLX so Select() arrays cast to CLX[].
    /// </summary>
    [Serializable]
    internal class CLXTable : DataTable, ICatalogTable
    {
        public CLXTable(string name) : base(name) { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CLX(builder);
        }
        protected override Type GetRowType()
        {
            return typeof(CLX);
        }
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // The cast relies on GetRowType returning CLX; deleted rows are not included and keep
            // their Control.
            CLX[] all = (CLX[])Select();
            foreach (CLX row in all)
            {
                row.Control = 0;
            }
        }
    }

    /// <summary>
    /// Catalog conditions for a column. Usually a list of BaseCodes.
    /// </summary>
    public class CLX : CatalogRow
    {
        /// <summary>
        /// construcs a new row object for the data row
        /// </summary>
        public CLX(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Gets the sortable field name corresponding to the catalog sort order.
        /// </summary>
        /// <param name="order">The catalog sort order.</param>
        /// <returns>The name of the field in the CLX object.</returns>
        public static String SortableFieldName(CatalogSortOrder order)
        {
            {
                // All three orders sort by CLX_SortOrder, since a condition row has no code or
                // item column to sort by. Unknown orders return an empty name.
                switch (order)
                {
                    case CatalogSortOrder.Default:
                        {
                            return "CLX_SortOrder";
                        }

                    case CatalogSortOrder.ByCode:
                        {
                            return "CLX_SortOrder";
                        }

                    case CatalogSortOrder.ByItem:
                        {
                            return "CLX_SortOrder";
                        }

                    default:
                        {
                            return "";
                        }
                }

            }
        }

        /// <summary>
        /// Names the Include property, the member used as this row's item text.
        /// </summary>
        public static String ITEM_PROPERTY = "Include";

        /// <summary>
        /// Finds a CLX row in an array of CLX based on the row key.
        /// </summary>
        /// <param name="all">The array of rows to be searched.</param>
        /// <param name="key">The row key to be searched.</param>
        /// <returns>The found CLX row or nothing.</returns>
        public static CLX Find(CLX[] all, Guid key)
        {
            // First match wins with duplicate keys; a null array throws NullReferenceException.
            CLX[] buffer = all;
            foreach (CLX row in buffer)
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
            return typeof(CLX);
        }

        /// <summary>
        /// Gets the row key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> throws on DBNull, so every CLX row needs CLX_PK.
            get { return this.Field<Guid>("CLX_PK"); }
        }
        /// <summary>
        /// Gets the table key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public Guid Column_FK
        {
            // Guid.Empty when the column is null, so callers cannot tell a missing link from an
            // empty key.
            get { return CoreLib.ToGuid_or_Empty(base["CLX_Column_FK"]); }
        }
        /// <summary>
        /// Gets the BaseCode key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public Guid BaseCode_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CLX_BaseCode_FK"]); }
        }

        /// <summary>
        /// Gets the CharExt key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public Guid CharExt_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CLX_CharExt_FK"]); }
        }
        /// <summary>
        /// Gets the List key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        private Guid ListItem_FK
        {
            // The property name and column name differ: this reads CLX_List_FK.
            get { return CoreLib.ToGuid_or_Empty(base["CLX_List_FK"]); }
        }
        /// <summary>
        /// Gets including condition in an overall definition.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public bool Include
        {
            // Whether this condition adds to or removes from the column's overall definition.
            get { return CoreLib.ToBool(base["CLX_Include"]); }
        }
        /// <summary>
        /// Gets the sort order for sortable views of rows.
        /// </summary>   
        [System.ComponentModel.ReadOnly(true)]
        public override int SortOrder
        {
            get { return CoreLib.ToInt(base["CLX_SortOrder"], 0); }
        }

        /// <summary>
        /// Gets or sets the sys data as decimal column value of this row.
        /// </summary>
        public override decimal SysData
        {
            get
            {
                return CoreLib.ToDecimal(base["CLX_SysData"], 4);
            }
            set
            {
                base["CLX_SysData"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the Control column value of this row.
        /// </summary>
        internal override long Control
        {
            get
            {
                return CoreLib.ToLong(base["CLX_Control"]);
            }
            set
            {
                base["CLX_Control"] = value;
            }
        }

    }
}
