using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Typed table: both overrides must name CodeClass so Select() arrays cast to CodeClass[].
    /// </summary>
    [Serializable]
    internal class CodeClassTable : DataTable, ICatalogTable, System.Collections.IEnumerable
    {
        public CodeClassTable(string name) : base(name) { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CodeClass(builder);
        }
        protected override Type GetRowType()
        {
            return typeof(CodeClass);
        }
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // The cast relies on GetRowType returning CodeClass; deleted rows are not included.
            CodeClass[] all = (CodeClass[])Select();
            foreach (CodeClass row in all)
            {
                row.Control = 0;
            }
        }
    }

    /// <summary>
    /// Catalog row object for table CodeClass
    /// </summary>
    public class CodeClass : CatalogRow
    {
        public CodeClass(DataRowBuilder builder) : base(builder) { }

        [ReadOnly(true)]
        public override DataTable Child
        {
            // Children are rows of the separate BASECODE table, linked by BC_Class_FK.
            get { return Table.DataSet.Tables["BASECODE"]; }
        }

        [ReadOnly(true)]
        public override int ChildCount
        {
            // Counts every base code of this class, virtual or not and without the construction
            // filter, so it can exceed BaseCodes(true).Length.
            get { return this.Filter_and_Sort<BaseCode>("BC_Class_FK = '" + this.Key.ToString() + "'").Length; }
        }
        public BaseCode[] BaseCodes(bool nonVirtual = false, CatalogSortOrder order = CatalogSortOrder.Default)
        {
            Guid key = this.Key;
            List<Func<DataRow, bool>> filters = new List<Func<DataRow, bool>>();
            filters.Add((datarow) => {
                // Field<Guid> throws on DBNull, so a BASECODE row with a null BC_Class_FK makes
                // this filter throw.
                return datarow.Field<Guid>("BC_Class_FK") == key;
            });
            if (nonVirtual)
            {
                // Virtual base codes are dropped only when nonVirtual is true; by default they are
                // included.
                filters.Add(getNonVirtualFilter("BC_IsVirtual"));
            }
            AddConstructionFilter(filters, "BC_Construction");
            // The sort field comes from BaseCode because the returned rows are base codes, not
            // classes.
            return this.Filter_and_Sort<BaseCode>(this.Child, filters, order, BaseCode.SortableFieldName(order));
        }

        /// <summary>
        /// Gets a BasicCode by index.
        /// </summary>
        /// <param name="index">The index of the BasicCode object.</param>
        /// <returns>The found BasicCode object or null.</returns>
        public BaseCode BaseCodeByIndex(int index)
        {
            // The index counts over this class's codes, the set that ChildCount counts.
            try
            {
                // Only the upper bound is checked; a negative index throws and the catch returns
                // null.
                BaseCode[] rows = this.Filter_and_Sort<BaseCode>("BC_Class_FK = '" + this.Key.ToString() + "'");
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
        public BaseCode BaseCodeByKey(Guid key)
        {
            return this.Filter_GetFirst<BaseCode>("BC_PK = '" + key.ToString() + "'");
        }

        public BaseCode BaseCodeByCode(String code)
        {
            // A null code becomes empty, and single quotes are doubled so the filter literal stays
            // valid.
            return this.Filter_GetFirst<BaseCode>("BC_Code = '" + (code ?? "").Replace("'", "''") + "'");
        }

        public static String SortableFieldName(CatalogSortOrder order)
        {
            {
                // ByCode and ByItem both sort by CLASS_Item. Unknown orders return an empty name.
                switch (order)
                {
                    case CatalogSortOrder.Default:
                        {
                            return "CLASS_SortOrder";
                        }

                    case CatalogSortOrder.ByCode:
                        {
                            return "CLASS_Item";
                        }

                    case CatalogSortOrder.ByItem:
                        {
                            return "CLASS_Item";
                        }

                    default:
                        {
                            return "";
                        }
                }

            }
        }

        /// <summary>
        /// Finds a CodeClass row in an array of CodeClass based on the row key.
        /// </summary>
        /// <param name="all">The array of rows to be searched.</param>
        /// <param name="key">The row key to be searched.</param>
        /// <returns>The found CodeClass row or nothing.</returns>
        public static CodeClass Find(CodeClass[] all, Guid key)
        {
            // First match wins with duplicate keys; a null array throws NullReferenceException.
            CodeClass[] buffer = all;
            foreach (CodeClass row in buffer)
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
            return typeof(CodeClass);
        }

        /// <summary>
        /// Gets the row key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> throws on DBNull, so every class row needs CLASS_PK.
            get { return this.Field<Guid>("CLASS_PK"); }
        }

        /// <summary>
        /// Gets the Catalog_FK
        /// </summary>
        public override Guid Catalog_FK
        {
            get { return CoreLib.ToGuid_or_Empty(base["CLASS_Catalog_FK"]); }
            // The setter never stores the value; debug builds stop at the assert.
            internal set { Debug.Assert(false); }
        }

        /// <summary>
        /// Gets the level of this row (0-9).
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public int Level
        {
            get
            {
                return CoreLib.ToInt(base["CLASS_Level"], 0);
            }
        }

        /// <summary>
        /// Gets the item text of this CodeClass..
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Item
        {
            get
            {
                return CoreLib.ToString(base["CLASS_Item"]);
            }
        }

        /// <summary>
        /// Gets the remarks text of this CodeClass.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Remarks
        {
            get
            {
                return CoreLib.ToString(base["CLASS_Remarks"]);
            }
        }

        /// <summary>
        /// Gets the child caption of this CodeClass.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String ChildCaption
        {
            get
            {
                return CoreLib.ToString(base["CLASS_ChildCaption"]);
            }
        }


        /// <summary>
        /// Gets the virtual flag of this CodeClass.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public bool IsVirtual
        {
            get
            {
                return CoreLib.ToBool(base["CLASS_IsVirtual"]);
            }
        }

        /// <summary>
        /// Gets the translation id of this CodeClass.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Translation_ID
        {
            get
            {
                return CoreLib.ToString(base["CLASS_Translation_ID"]);
            }
        }

        /// <summary>
        /// Gets the icon id of icon name of this CodeClass.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public String Icon_ID
        {
            get
            {
                return CoreLib.ToString(base["CLASS_Icon_ID"]);
            }
        }

        /// <summary>
        /// Gets the sort order for sortable views of rows.
        /// </summary>   
        [System.ComponentModel.ReadOnly(true)]
        public override int SortOrder
        {
            get { return CoreLib.ToInt(base["CLASS_SortOrder"], 0); }
        }


        /// <summary>
        /// Gets or sets the sys data as decimal column value of this row.
        /// </summary>
        public override decimal SysData
        {
            get
            {
                return CoreLib.ToDecimal(base["CLASS_SysData"], 4);
            }
            set
            {
                base["CLASS_SysData"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the Control column; ResetControl in the table sets it to 0.
        /// </summary>
        internal override long Control
        {
            get
            {
                return CoreLib.ToLong(base["CLASS_Control"]);
            }
            set
            {
                base["CLASS_Control"] = value;
            }
        }

        /// <summary>
        /// Fixed icon ids that can be compared with Icon_ID; the strings themselves are the values.
        /// </summary>
        public static class IconConsts
        {
            public const String Struct = "CLS_ICO_STRUCT";
            public const String Oper = "CLS_ICO_OPER";
            public const String Constr = "CLS_ICO_CONSTR";
            public const String Misc = "CLS_ICO_MISC";
        }
    }
}
