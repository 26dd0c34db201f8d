/*
 * Defines a typed DataTable whose rows are ColumnType objects, plus the ColumnType row class that
 * exposes COLT_ fields as read-only properties. The table overrides NewRowFromBuilder and
 * GetRowType, so the rows it creates and the arrays Select returns are typed as ColumnType; the
 * cast in ResetControl depends on that. ResetControl zeroes Control on every row.
 * SortableFieldName and Find provide sort expressions and key lookup in the same shape as the
 * other catalog rows.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	//
	// ================================================
	//	Table ColumnTypeTable
	// ================================================
	//
	internal class ColumnTypeTable : DataTable, ICatalogTable
	{
		public ColumnTypeTable(string name) : base(name) { }
		/// <summary>
		/// DataTable calls this whenever it creates a row, from NewRow as well as during loading,
		/// so this table holds ColumnType rows.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ColumnType(builder);
		}
		protected override Type GetRowType()
		{
			return typeof(ColumnType);
		}
		/// <summary>
		/// DataTable itself has no public GetEnumerator, so this lets foreach run over the table
		/// directly. It walks Rows in collection order, deleted rows included.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}

		public void ResetControl()
		{
			// Each assignment writes COLT_Control, so rows that were Unchanged become Modified. No
			// AcceptChanges follows.
			foreach (ColumnType x in (ColumnType[])Select())
			{
				x.Control = 0;
			}
		}
	}


	//
	// ================================================
	//	class ColumnType
	// ================================================ 
	//
	public class ColumnType : CatalogRow
	{
		//
		// ============================================================================
		//	Construction
		// ============================================================================
		//
		public ColumnType(DataRowBuilder builder)
			: base(builder)
		{ }


		//
		// ============================================================================
		//	Standards
		// ============================================================================
		//
		public static string SortableFieldName(CatalogSortOrder order)
		{
			switch (order)
			{
				case CatalogSortOrder.Default:
					return "COLT_SortOrder";
				case CatalogSortOrder.ByCode:
					return "COLT_Type";
				case CatalogSortOrder.ByItem:
					return "COLT_Description";
				default:
					return "";
			}
		}

		public static ColumnType Find(ColumnType[] all, Guid key)
		{
			foreach (ColumnType x in all)
			{
				// Returns the first row whose key matches, or null after a full scan with no
				// match.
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
			// Hides Object.GetType only for calls made through a ColumnType-typed reference.
			return typeof(ColumnType);
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override Guid Key
		{
			// Throws InvalidCastException when COLT_PK is DBNull.
			get { return this.Field<Guid>("COLT_PK"); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public Guid Profile_FK
		{
			get { return CoreLib.ToGuid_or_Empty(this["COLT_Profile_FK"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int Type
		{
			get { return CoreLib.ToInt(this["COLT_Type"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Description
		{
			get { return CoreLib.ToString(this["COLT_Description"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Icon_ID
		{
			get { return CoreLib.ToString(this["COLT_Icon_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override int SortOrder
		{
			get { return CoreLib.ToInt(this["COLT_SortOrder"], 0); }
		}

		public override decimal SysData
		{
			get { return CoreLib.ToDecimal(this["COLT_SysData"], 4, decimal.Zero); }
			set { this["COLT_SysData"] = value; }
		}

		internal override long Control
		{
			get { return CoreLib.ToLong(this["COLT_Control"], 0L); }
			set { this["COLT_Control"] = value; }
		}

		public static string ITEM_PROPERTY = "Description";
	}
}
