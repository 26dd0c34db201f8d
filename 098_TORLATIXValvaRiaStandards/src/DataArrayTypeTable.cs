/*
 * Defines a typed DataTable for data array type rows and the DataArrayType row class that reads
 * DAT_ fields such as type, description, table id and collective. Creating rows through
 * NewRowFromBuilder and reporting the row type through GetRowType makes Select hand back
 * DataArrayType arrays, which ResetControl casts directly. ResetControl zeroes Control on every
 * row. The static SortableFieldName and Find helpers give sort expressions and key lookup like the
 * other catalog classes.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	//
	// ================================================
	//	Table DataArrayTypeTable
	// ================================================
	//
	internal class DataArrayTypeTable : DataTable, ICatalogTable
	{
		public DataArrayTypeTable(string name) : base(name) { }
		/// <summary>
		/// Every row this table creates, whether through NewRow or during a load, is built as a
		/// DataArrayType.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new DataArrayType(builder);
		}
		protected override Type GetRowType()
		{
			return typeof(DataArrayType);
		}
		/// <summary>
		/// Lets foreach walk the table itself, enumerating Rows in order. Deleted rows are
		/// included, and reading their fields throws.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}

		public void ResetControl()
		{
			// The cast works only because GetRowType makes Select return a DataArrayType array.
			// Each write marks an Unchanged row Modified, and no AcceptChanges follows.
			foreach (DataArrayType x in (DataArrayType[])Select())
			{
				x.Control = 0;
			}
		}
	}


	//
	// ================================================
	//	class DataArrayType
	// ================================================ 
	//
	public class DataArrayType : CatalogRow
	{
		//
		// ============================================================================
		//	Construction
		// ============================================================================
		//
		public DataArrayType(DataRowBuilder builder)
			: base(builder)
		{ }


		//
		// ============================================================================
		//	Standards
		// ============================================================================
		//
		public static string SortableFieldName(CatalogSortOrder order)
		{
			// Any order other than the three listed gives an empty string rather than a sort
			// expression.
			switch (order)
			{
				case CatalogSortOrder.Default:
					return "DAT_SortOrder";
				case CatalogSortOrder.ByCode:
					return "DAT_Type";
				case CatalogSortOrder.ByItem:
					return "DAT_Description";
				default:
					return "";
			}
		}

		public static DataArrayType Find(DataArrayType[] all, Guid key)
		{
			foreach (DataArrayType x in all)
			{
				// First match in array order wins; null when nothing matches.
				if (x.Key.Equals(key))
					return x;
			}
			return null;
		}


		//
		// ============================================================================
		//	Standard items
		// ============================================================================
		//
		public Type GetType()
		{
			return typeof(DataArrayType);
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override Guid Key
		{
			// Throws InvalidCastException when DAT_PK is DBNull, unlike the other getters, which
			// go through CoreLib.
			get { return this.Field<Guid>("DAT_PK"); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public Guid Profile_FK
		{
			get { return CoreLib.ToGuid_or_Empty(this["DAT_Profile_FK"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int Type
		{
			get { return CoreLib.ToInt(this["DAT_Type"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Description
		{
			get { return CoreLib.ToString(this["DAT_Description"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Table_ID
		{
			get { return CoreLib.ToString(this["DAT_Table_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Collective
		{
			get { return CoreLib.ToString(this["DAT_Collective"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override int SortOrder
		{
			get { return CoreLib.ToInt(this["DAT_SortOrder"], 0); }
		}

		public override decimal SysData
		{
			get { return CoreLib.ToDecimal(this["DAT_SysData"], 4, decimal.Zero); }
			set { this["DAT_SysData"] = value; }
		}

		public static string ITEM_PROPERTY = "Description";

		internal override long Control
		{
			get { return CoreLib.ToLong(this["DAT_Control"], 0L); }
			set { this["DAT_Control"] = value; }
		}
	}
}
