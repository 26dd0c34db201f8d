/*
 * A typed DataRow for catalog profile rows, exposed to COM. Most values come from CPX_ columns,
 * while Control and CatDir_REF read PRO_ columns. Format, ExportType and SortOrder are kept in
 * fields outside the row, so they are not stored in the table. Child ListClass and Column rows are
 * found in the LC and COL tables of the same DataSet by matching their profile foreign key against
 * Profile_FK.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	[Guid("B78C7146-C0DC-474f-88C5-DB2B86C79204")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CatalogProfile : CatalogRow, ICatalogProfile, IComparable
	{
        /// <summary>
        /// Text names of the export formats; they are ordinary static fields, so they can be
        /// reassigned.
        /// </summary>
        public static class ExportTypes
        {
			public static string TEXT = "Text";
			public static string TEXT_TAG = "Text (taggged)";
			public static string XML = "XML";
			public static string XML_2006 = "XML-2006";
        }
		public static string ITEM_PROPERTY = "Format";
        //
        private string m_Format;
        private string m_ExportType;
        /// <summary>
        /// Backing field for SortOrder. It starts at 0 and is only set in code, never read from the
        /// row.
        /// </summary>
        public int m_SortOrder;
        public CatalogProfile(DataRowBuilder builder) : base(builder)
		{}

        #region define sub-classes ...
        public ListClass[] ListClasses(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            // Children are linked by Profile_FK, not by this row's Key.
            Guid key = Profile_FK;
            return keyField_is<ListClass>("LC", "LC_Profile_FK", key, order, ListClass.SortableFieldName(order));
        }

        public ListClass ListClassByClassID(string classID)
        {
            Guid key = Profile_FK;
            return keyField_is_and_strField_is<ListClass>("LC", "LC_Profile_FK", key, "LC_Class_ID", classID);
        }

        public Column[] Columns(CatalogSortOrder order = CatalogSortOrder.Default)
        {
			Guid key = Profile_FK;
			return keyField_is<Column>("COL", "COL_Profile_FK", key, order, Column.SortableFieldName(order));
        }

        public Column ColumnByColumnID(string columnID)
        {
            Guid key = Profile_FK;
            return keyField_is_and_strField_is<Column>("COL", "COL_Profile_FK", key, "COL_Column_ID", columnID);
        }

        /// <summary>
        /// Orders profiles by SortOrder ascending. It throws InvalidCastException for an argument
        /// that is not a profile and NullReferenceException for null.
        /// </summary>
        public int CompareTo(object compareWith)
        {
            return this.SortOrder - ((CatalogProfile)compareWith).SortOrder;
        }

        /// <summary>
        /// Return the field name used for sorting in the specified order.
        /// </summary>
        public static string SortableFieldName(CatalogSortOrder order)
        {
            // Maps a sort order to the PRO_ column used to sort profile rows; for example, ByCode
            // gives PRO_ExportType.
            switch (order) {
                case CatalogSortOrder.Default:
                  return "PRO_SortOrder";
                case CatalogSortOrder.ByCode:
                  return "PRO_ExportType";
                case CatalogSortOrder.ByItem:
                  return "PRO_Format";
            }
            // Any other order gives an empty name, which Filter_and_Sort treats as no sorting.
            return "";
        }

        public static CatalogProfile Find(CatalogProfile[] all, Guid key)
        {
            // Linear search that returns the first profile whose Profile_FK equals key, or null
            // when none does.
            foreach (CatalogProfile pro in all) {
                if (pro.Profile_FK.Equals(key) == true) {
                    return pro;
                }
            }
            return null;
        }

        /// <summary>
        /// Hides object.GetType rather than overriding it, so this version runs only when called
        /// through a CatalogProfile variable.
        /// </summary>
        public Type GetType()
        {
            return typeof(CatalogProfile);
        }
        #endregion

        #region define properties ...
        [ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> throws InvalidCastException when CPX_PK is null.
            get { return DataRowExtensions.Field<Guid>(this,"CPX_PK"); }
        }
        public override Guid Catalog_FK
        {
            get
            {
                return base["CPX_Catalog_FK"].ToGuid_or_Empty();
            }
            // The setter discards the value, so the foreign key can only change through the
            // column.
            internal set { }
        }
        [ReadOnly(true)]
        public Guid Profile_FK
        {
            get{ return base["CPX_Profile_FK"].ToGuid_or_Empty();}
        }
        [ReadOnly(true)]
        public bool IsStart
        {
            get
            {
                return base["CPX_IsStart"].ToBool();
            }
        }
        [ReadOnly(true)]
        public bool IsValvaria
        {
            get
            {
                return base["CPX_IsValvaRia"].ToBool();
            }
        }

        [ReadOnly(true)]
        private Guid CatDir_REF
        {
            get{ return base["PRO_CatDir_REF"].ToGuid_or_Empty();}
        }

		public string Format
		{
			get {
                return m_Format;
			}
            internal set {
                m_Format = value;
			}
		}

		public string ExportType
		{
			get {
                return m_ExportType;
			}
            internal set {
                m_ExportType = value;
			}
		}

        public int SortOrder
        {
            get
            {
                return m_SortOrder;
            }
            internal set
            {
                m_SortOrder = value;
            }
        }
        public override decimal SysData
        {
            get {
                return base["CPX_SysData"].ToDecimal(4, 0.0M);
            }
            set {
                base["CPX_SysData"] = value;
            }
		}
        internal override long Control
        {
            get { return base["PRO_Control"].ToLong(); }
            // The profile tables' ResetControl writes 0 through this property, so those tables
            // need a PRO_Control column.
            set { base["PRO_Control"] = value; }
        }
        #endregion
    }
}
