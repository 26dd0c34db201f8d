/*
 * Models a list class row in the LC table and the ListItemTable that holds its items in the data
 * set's LIST table. A ListClass finds its items by selecting LIST rows whose LIST_Class_FK equals
 * its key, plus the shared row with LIST_PK set to Guid.Empty that AddEmptyRow inserts. Before
 * returning the items, it stamps its own BaseCode_FK and CharExt_FK onto each one and commits that
 * edit. ListItemTable.ResetControl clears those stamped keys and Control again. Lookups swallow
 * exceptions and return an empty array or null.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	//
	// ================================================
	//	class ListClass
	// ================================================ 
	//
	public class ListClass : CatalogRow
	{
		//
		// ============================================================================
		//	Construction
		// ============================================================================
		//
		public ListClass(DataRowBuilder builder)
			: base(builder)
		{ }



		//
		// ============================================================================
		//	Standards
		// ============================================================================
		//
		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override DataTable Child
		{
			// Resolved by name on each access, so the table must be in a DataSet with a LIST
			// table, or callers get null.
			get { return Table.DataSet.Tables["LIST"]; }
		}
		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override int ChildCount
		{
			// Counts only rows whose class key matches. The shared Guid.Empty row that ListItems
			// adds is not included.
			get { return this.Child.Select("LIST_Class_FK = '" + Key.ToString() + "'").Length; }
		}
		public ListItem[] ListItems()
		{
			try
			{
				// The OR clause pulls in the shared placeholder row, so every class's list starts
				// with it wherever the default sort puts it. A missing LIST table or a cast
				// failure lands in the catch below and yields an empty array.
				ListItem[] items = (ListItem[])Child.Select("(LIST_Class_FK = '" + Key.ToString() +
					"') OR (LIST_PK = '" + Guid.Empty.ToString() + "')", ListItem.SortableFieldName(CatalogSortOrder.Default));

				for (int i = 0; i < items.Length; i++)
				{
					// The placeholder row is shared, so after this loop it carries the keys of
					// whichever class called ListItems last. AcceptChanges then commits all
					// pending changes on each item, not only these two keys.
					items[i].BeginEdit();
					items[i].BaseCode_FK = BaseCode_FK;
					items[i].CharExt_FK = CharExt_FK;
					items[i].EndEdit();
					items[i].AcceptChanges();
				}
				return items;
			}
			catch (System.Exception)
			{
				return new ListItem[0];
			}
		}

		public ListItem[] ListItems(CatalogSortOrder order)
		{
			try
			{
				// Same as the overload above, except the sort expression comes from the caller's
				// order.
				ListItem[] items = (ListItem[])Child.Select("(LIST_Class_FK = '" + Key.ToString() +
					"') OR (LIST_PK = '" + Guid.Empty.ToString() + "')", ListItem.SortableFieldName(order));

				for (int i = 0; i < items.Length; i++)
				{
					items[i].BeginEdit();
					items[i].BaseCode_FK = BaseCode_FK;
					items[i].CharExt_FK = CharExt_FK;
					items[i].EndEdit();
					items[i].AcceptChanges();
				}
				return items;
			}
			catch (System.Exception)
			{
				return new ListItem[0];
			}
		}

		public ListItem ListItemByItem(Object item)
		{
			try
			{
				// Single quotes are doubled for the DataTable expression syntax, so a'b becomes
				// a''b. The AND clause excludes the placeholder row. A null item throws inside the
				// try, so the method returns null.
				ListItem[] items = (ListItem[])Child.Select("(LIST_Class_FK = '" + Key.ToString() +
					"') AND (LIST_Item = '" + item.ToString().Replace("'", "''") + "')");
				// With several matches, the first in Select's unsorted order is returned.
				if (items.Length > 0)
					return items[0];
			}
			catch (System.Exception) { }
			return null;
		}

		public static string SortableFieldName(CatalogSortOrder order)
		{
			switch (order)
			{
				case CatalogSortOrder.Default:
					return "LC_SortOrder";
				case CatalogSortOrder.ByCode:
					return "LC_Class_ID";
				case CatalogSortOrder.ByItem:
					return "LC_Caption";
				default:
					return "";
			}
		}

		public static ListClass Find(ListClass[] all, Guid key)
		{
			foreach (ListClass x in all)
			{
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
			return typeof(ListClass);
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override Guid Key
		{
			get { return this.Field<Guid>("LC_PK"); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public Guid Profile_FK
		{
			get { return CoreLib.ToGuid_or_Empty(this["LC_Profile_FK"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Class_ID
		{
			get { return CoreLib.ToString(this["LC_Class_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public long TypeFlags
		{
			get { return CoreLib.ToLong(this["LC_TypeFlags"], 0L); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Range
		{
			get { return CoreLib.ToString(this["LC_Range"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string FileName
		{
			get { return CoreLib.ToString(this["LC_FileName"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Caption
		{
			get { return CoreLib.ToString(this["LC_Caption"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override int SortOrder
		{
			get { return CoreLib.ToInt(this["LC_SortOrder"], 0); }
		}
		public override decimal SysData
		{
			get { return CoreLib.ToDecimal(this["LC_SysData"], 4, decimal.Zero); }
			set { this["LC_SysData"] = value; }
		}

		/// <summary>
		/// A plain field, not a row column, so its value exists only in this object and is copied
		/// onto items by ListItems.
		/// </summary>
		private Guid m_baseCode_FK = Guid.Empty;
		public Guid BaseCode_FK
		{
			get
			{
				return m_baseCode_FK;
			}
			internal set
			{
				m_baseCode_FK = value;
			}
		}

		private Guid m_charExt_FK = Guid.Empty;
		public Guid CharExt_FK
		{
			get
			{
				return m_charExt_FK;
			}
			internal set
			{
				m_charExt_FK = value;
			}
		}

		public static string ITEM_PROPERTY = "Caption";

		internal override long Control
		{
			get { return CoreLib.ToLong(this["LC_Control"], 0L); }
			set { this["LC_Control"] = value; }
		}
	}



	//
	// ================================================
	//	Table ListItemTable
	// ================================================
	//
	internal class ListItemTable : DataTable, ICatalogTable
	{
		public ListItemTable(string name) : base(name) { }
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ListItem(builder);
		}
		protected override Type GetRowType()
		{
			return typeof(ListItem);
		}
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}

		public void ResetControl()
		{
			// Clears the class keys that ListItems stamped onto every row and zeroes Control,
			// without committing the changes.
			ListItem[] items = (ListItem[])Select();
			for (int i = 0; i < items.Length; i++)
			{
				items[i].BaseCode_FK = Guid.Empty;
				items[i].CharExt_FK = Guid.Empty;
				items[i].Control = 0;
			}
		}

		internal void AddEmptyRow()
		{
			try
			{
				// Builds the shared placeholder: Guid.Empty key and class, an empty item and an
				// encrypted empty caption.
				DataRow row = this.NewRow();
				row["LIST_PK"] = Guid.Empty;
				row["LIST_Class_FK"] = Guid.Empty;
				row["LIST_Item"] = "";
				row["LIST_Caption"] = CatalogCrypto.EnCrypt("");
				row["LIST_SortOrder"] = 0;
				this.Rows.Add(row);
				// Commits every pending change in the table, not only the new row.
				this.AcceptChanges();
			}
			catch (ConstraintException exc)
			{
				// Rows.Add throws ConstraintException if the row breaks a table constraint.
				// RejectChanges then rolls back every uncommitted change in the table before the
				// error is reported with code 1.
				this.RejectChanges();
				ValvaRiaStandards.GenerateError("ListItemTable", "AddEmptyRow", 1, exc);
			}
			catch (CatalogError exc)
			{
				this.RejectChanges();
				ValvaRiaStandards.GenerateError("ListItemTable", "AddEmptyRow", 1, exc);
			}
		}
	}
}
