using TORLATIX.Core;
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Typed table: both overrides must name CodeType so Select() arrays cast to CodeType[].
    /// </summary>
    [Serializable]
    internal class CodeTypeTable : DataTable, ICatalogTable
    {
        public CodeTypeTable(string name) : base(name) { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CodeType(builder);
        }
        protected override Type GetRowType()
        {
            return typeof(CodeType);
        }
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // The cast relies on GetRowType returning CodeType; deleted rows are not included.
            CodeType[] all = (CodeType[])Select();
            foreach (CodeType row in all)
            {
                row.Control = 0;
            }
        }
    }

    /// <summary>
    /// Catalog row object for table CodeType.
    /// </summary>
    public class CodeType : CatalogRow
    {
        /// <summary>
        /// Constructs a new CodeType
        /// </summary>
        public CodeType(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Gets the sortable field name corresponding to the catalog sort order.
        /// </summary>
        /// <param name="order">The catalog sort order.</param>
        /// <returns>The name of the field in the CodeType object.</returns>
        public static String SortableFieldName(CatalogSortOrder order)
        {
            {
                // ByCode sorts by CT_Code; ByItem sorts by
                // CT_Description.
                switch (order)
                {
                    case CatalogSortOrder.Default:
                        {
                            return "CT_SortOrder";
                        }

                    case CatalogSortOrder.ByCode:
                        {
                            return "CT_Code";
                        }

                    case CatalogSortOrder.ByItem:
                        {
                            return "CT_Description";
                        }

                    default:
                        {
                            return "";
                        }
                }

            }
        }

        /// <summary>
        /// Names the Description property, the member used as this row's item text.
        /// </summary>
        public static String ITEM_PROPERTY = "Description";

        /// <summary>
        /// Finds a CodeType row in an array of CodeType based on the row key.
        /// </summary>
        /// <param name="all">The array of CodeType to be searched.</param>
        /// <param name="key">The row key to be searched.</param>
        /// <returns>The found CodeType row or nothing.</returns>
        public static CodeType Find(CodeType[] all, Guid key)
        {
            // First match wins with duplicate keys; a null array throws NullReferenceException.
            CodeType[] buffer = all;
            foreach (CodeType row in buffer)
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
            return typeof(CodeType);
        }

        /// <summary>
        /// Gets the row key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> throws on DBNull, so every code type row needs CT_PK.
            get { return this.Field<Guid>("CT_PK"); }
        }

        /// <summary>
        /// Gets the Catalog_FK
        /// </summary>
        public override Guid Catalog_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CT_Catalog_FK"]); }
            // The setter never stores the value; debug builds stop at the assert.
            internal set { Debug.Assert(false); }
        }

        /// <summary>
        /// Gets the basic code of this CodeType.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Code
        {
            get
            {
                return CoreLib.ToString(base["CT_Code"]);
            }
        }

        /// <summary>
        /// Gets the level of this CodeType.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public int Level
        {
            get
            {
                return CoreLib.ToInt(base["CT_Level"], 0);
            }
        }

        /// <summary>
        /// Gets the flagging of @EC_Type this CodeType.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public long TypeFlag
        {
            get
            {
                // A null CT_TypeFlag reads as 0, the value that no nonzero mask matches in
                // CheckCodeType.
                return CoreLib.ToLong(base["CT_TypeFlag"], 0);
            }
        }

        /// <summary>
        /// Gets the Description column value of this CodeType.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Description
        {
            get { return CoreLib.ToString(base["CT_Description"]); }
        }

        /// <summary>
        /// Gets the sort order for sortable views of rows.
        /// </summary>   
        [System.ComponentModel.ReadOnly(true)]
        public override int SortOrder
        {
            get { return CoreLib.ToInt(base["CT_SortOrder"], 0); }
        }

        /// <summary>
        /// Gets or sets the sys data as decimal column value of this row.
        /// </summary>
        public override decimal SysData
        {
            get
            {
                return CoreLib.ToDecimal(base["CT_SysData"], 4);
            }
            set
            {
                base["CT_SysData"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the Control column value of this row.
        /// </summary>
        internal override long Control
        {
            get
            {
                return CoreLib.ToLong(base["CT_Control"]);
            }
            set
            {
                base["CT_Control"] = value;
            }
        }

    }

    public static class CodeTypeExtensions
    {
        /// <summary>
        /// Check for a flag code in any bits of the value (Or)
        /// </summary>
        /// <param name="val">Compare code value</param>
        /// <param name="mask">Flag code to compare</param>
        /// <returns>bool</returns>
        public static bool CheckCodeType(this long val, CodeTypeFlag mask)
        {
            // Reads as (mask != 0 || val == 0) ? test : false. A zero mask with a nonzero value is
            // always false; only val 0 with mask 0 reaches BitMaskTest(0, 0).
            return (long)mask != 0 || val == 0 ? CoreLib.BitMaskTest(val, (long)mask) : false;
        }
    }
}
