/*
 * Wraps each row of a column catalog table as a Column whose read-only properties each read one
 * COL_ field of the underlying DataRow through CoreLib conversions. Alongside it, ColumnException
 * records a problem found on one column. A Column resolves its list class by taking its
 * COL_ListClass_REF key and searching the data set's LC table for the row whose LC_PK matches.
 * Only SysData and Control write back into the row, while HasExceptions lives in the object.
 * Static helpers give the sort expression for each catalog order and a linear lookup by key.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	//
	// ================================================
	//	class Column
	// ================================================ 
	//
	public class Column : CatalogRow
	{
		/// <summary>
		/// Kept in a plain field rather than a row column, so the flag is not part of the row's
		/// data and is untouched by AcceptChanges, RejectChanges or row versioning.
		/// </summary>
		private bool m_hasExceptions;

		//
		// ============================================================================
		//	Construction
		// ============================================================================
		//
		public Column(DataRowBuilder builder)
			: base(builder)
		{ }


		//
		// ============================================================================
		//	Standards
		// ============================================================================
		//
		public ListClass ListClass()
		{
			Guid keyRef = ListClass_REF;
			// Guid.Empty means no list class is assigned, so this returns null without touching
			// the LC table.
			if (keyRef == Guid.Empty)
				return null;
			// Needs this row's table to belong to a DataSet that holds an LC table. The key was
			// copied into a local above, so the predicate compares every LC row against one fixed
			// value.
			return this.Filter_GetFirst<ListClass>(Table.DataSet.Tables["LC"], dr => dr.Field<Guid>("LC_PK") == keyRef);
		}

		/// <summary>
		/// Maps a catalog order to a sort expression for DataTable.Select. ByCode and ByItem both
		/// sort first by COL_DataArrayType, which groups columns by data array type before their
		/// code or caption. Any other order yields an empty string.
		/// </summary>
		public static string SortableFieldName(CatalogSortOrder order)
		{
			switch (order)
			{
				case CatalogSortOrder.Default:
					return "COL_SortOrder";
				case CatalogSortOrder.ByCode:
					return "COL_DataArrayType, COL_Column_ID";
				case CatalogSortOrder.ByItem:
					return "COL_DataArrayType, COL_Caption";
				default:
					return "";
			}
		}

		/// <summary>
		/// Scans the array in order: with duplicate keys the first match wins, no match returns
		/// null, and a null array throws as the loop starts.
		/// </summary>
		public static Column Find(Column[] all, Guid key)
		{
			foreach (Column x in all)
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
			// Declared without override, this hides Object.GetType: a call through a Column-typed
			// reference gets typeof(Column), while a call through object or a base type still gets
			// the runtime type.
			return typeof(Column);
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override Guid Key
		{
			// Field<Guid> throws InvalidCastException when COL_PK is DBNull, so every Column is
			// expected to carry a primary key.
			get { return this.Field<Guid>("COL_PK"); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public Guid Profile_FK
		{
			get { return CoreLib.ToGuid_or_Empty(this["COL_Profile_FK"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public Guid TableDir_REF
		{
			get { return CoreLib.ToGuid_or_Empty(this["COL_TableDir_REF"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int DataArrayType
		{
			get { return CoreLib.ToInt(this["COL_DataArrayType"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Column_ID
		{
			get { return CoreLib.ToString(this["COL_Column_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Export_ID
		{
			get { return CoreLib.ToString(this["COL_Export_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Caption
		{
			get { return CoreLib.ToString(this["COL_Caption"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int RefDataArryType
		{
			get { return CoreLib.ToInt(this["COL_RefDataArrayType"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string RefColumn_ID
		{
			get { return CoreLib.ToString(this["COL_RefColumn_ID"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public bool Transport
		{
			get { return CoreLib.ToBool(this["COL_Transport"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public bool Virtual
		{
			get { return CoreLib.ToBool(this["COL_Virtual"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public bool Visible
		{
			get { return CoreLib.ToBool(this["COL_Visible"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public bool ReadOnly
		{
			get { return CoreLib.ToBool(this["COL_ReadOnly"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public bool Mandatory
		{
			get { return CoreLib.ToBool(this["COL_Mandatory"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public long TypeFlags
		{
			get { return CoreLib.ToLong(this["COL_TypeFlags"], 0L); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string DataType
		{
			get { return CoreLib.ToString(this["COL_DataType"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int Length
		{
			get { return CoreLib.ToInt(this["COL_Length"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public decimal RangeFrom
		{
			get { return CoreLib.ToDecimal(this["COL_RangeFrom"], 4, decimal.Zero); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public decimal RangeTo
		{
			get { return CoreLib.ToDecimal(this["COL_RangeTo"], 4, decimal.Zero); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public decimal Steps
		{
			get { return CoreLib.ToDecimal(this["COL_Steps"], 4, decimal.Zero); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public int Precision
		{
			get { return CoreLib.ToInt(this["COL_Precision"], 0); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Unit
		{
			get { return CoreLib.ToString(this["COL_Unit"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public double Internal
		{
			get { return CoreLib.ToDouble(this["COL_Internal"], 4, 0d); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string Default
		{
			get { return CoreLib.ToString(this["COL_Default"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string InputFmt
		{
			get { return CoreLib.ToString(this["COL_InputFmt"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string DisplayFmt
		{
			get { return CoreLib.ToString(this["COL_DisplayFmt"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		private Guid ListClass_REF
		{
			// Private, so callers reach the list class only through ListClass(), which resolves
			// this key against the LC table.
			get { return CoreLib.ToGuid_or_Empty(this["COL_ListClass_REF"]); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public string ToolTip
		{
			get { return CoreLib.ToString(this["COL_ToolTip"], -1); }
		}

		[System.ComponentModel.ReadOnlyAttribute(true)]
		public override int SortOrder
		{
			get { return CoreLib.ToInt(this["COL_SortOrder"], 0); }
		}

		public override decimal SysData
		{
			get { return CoreLib.ToDecimal(this["COL_SysData"], 4, decimal.Zero); }
			// Writes straight into COL_SysData. Outside BeginEdit, an Unchanged row becomes
			// Modified at once.
			set { this["COL_SysData"] = value; }
		}

		internal override long Control
		{
			get { return CoreLib.ToLong(this["COL_Control"], 0L); }
			set { this["COL_Control"] = value; }
		}

		public bool HasExceptions
		{
			get
			{
				return m_hasExceptions;
			}
			internal set
			{
				m_hasExceptions = value;
			}
		}

		/// <summary>
		/// Holds the name of the Caption property as text. Nothing ties the two at compile time, so
		/// a rename of Caption must be mirrored here.
		/// </summary>
		public static string ITEM_PROPERTY = "Caption";
	}



	//
	// ================================================
	//	class ColumnException
	// ================================================ 
	//
	public class ColumnException
	{
		private Column m_column;
		private ColumnExceptionType m_type;
		private object m_value;
		/// <summary>
		/// The constructor leaves this unset, so it stays null until code in this assembly assigns
		/// OldValue.
		/// </summary>
		private object m_oldValue;
		/// <summary>
		/// The only constructor assigns message unconditionally, so this initial text is replaced
		/// on every construction, even by null.
		/// </summary>
		private string m_message = "Unknown column exception!";

		public ColumnException(Column column, ColumnExceptionType type, object value, string message)
		{
			m_column = column;
			m_type = type;
			m_value = value;
			m_message = message;
		}

		/// <summary>
		/// _Column, Type, Value and OldValue have internal setters, so outside this assembly only
		/// Message can be changed.
		/// </summary>
		public Column _Column
		{
			get
			{
				return m_column;
			}
			internal set
			{
				m_column = value;
			}
		}

		public ColumnExceptionType Type
		{
			get
			{
				return m_type;
			}
			internal set
			{
				m_type = value;
			}
		}

		public object Value
		{
			get
			{
				return m_value;
			}
			internal set
			{
				m_value = value;
			}
		}

		public object OldValue
		{
			get
			{
				return m_oldValue;
			}
			internal set
			{
				m_oldValue = value;
			}
		}

		/// <summary>
		/// Virtual, with a public setter, so a subclass can compute the text and any caller can
		/// replace it.
		/// </summary>
		public virtual string Message
		{
			get
			{
				return m_message;
			}
			set
			{
				m_message = value;
			}
		}
	}
}
