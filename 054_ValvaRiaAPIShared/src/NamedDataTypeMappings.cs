/*
 * Keeps a fixed table that maps named data types to CLR types. The table is filled once into a
 * static dictionary on the first lookup. Callers can resolve a name to its mapping, or a type to
 * every name that uses it. Failures come back as an unsuccessful APICallResult instead of being
 * thrown. A returned NamedDataTypeMapping classifies its type (numeric, boolean, date, Guid and so
 * on) by comparing it with fixed lists of plain and nullable types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// Contains all valvaria legacy named custom type mappings
	/// </summary>
	public struct NamedDataTypeMapping
	{
		public String Name;
		public Type DataType;

		/// <summary>
		/// Numeric means any of the integer, decimal or floating types below; String, Guid,
		/// DateTime and byte[] mappings return false.
		/// </summary>
		public Boolean IsNumericType()
		{
			return IsIntegerType() || IsDecimalType() || IsDoubleType();
		}
		public Boolean IsBooleanType()
		{
			return
				DataType == typeof(Boolean) ||
				DataType == typeof(Boolean?);
		}
		public Boolean IsDateTimeType()
		{
			return
				DataType == typeof(DateTime) ||
				DataType == typeof(DateTime?);
		}
		public Boolean IsGuidType()
		{
			return
				DataType == typeof(Guid) ||
				DataType == typeof(Guid?);
		}
		/// <summary>
		/// Only byte, short, int and long count, each with its nullable form; sbyte and the
		/// unsigned types return false.
		/// </summary>
		public Boolean IsIntegerType()
		{
			return
				DataType == typeof(byte) ||
				DataType == typeof(short) ||
				DataType == typeof(int) ||
				DataType == typeof(long) ||
				DataType == typeof(byte?) ||
				DataType == typeof(short?) ||
				DataType == typeof(int?) ||
				DataType == typeof(long?);
		}
		public Boolean IsDecimalType()
		{
			return DataType == typeof(decimal) || DataType == typeof(decimal?);
		}
		public Boolean IsDoubleType()
		{
			// Single-precision float is grouped with double here.
			return DataType == typeof(float) || DataType == typeof(double) ||
				DataType == typeof(float?) || DataType == typeof(double?);
		}
	}
	
	/// <summary>
	/// Describes the valvaria named mappings
	/// </summary>
	public class NamedDataTypeMappings
	{
		/// <summary>
		/// Uses the default case-sensitive string comparer, so "int" and "INT" are separate keys
		/// and "INTEGER" finds nothing.
		/// </summary>
		private static readonly Dictionary<String, NamedDataTypeMapping> _mappings = new Dictionary<string, NamedDataTypeMapping>();

		private static void EnsureInitialized()
		{
			// An empty dictionary signals that the table has not been filled yet; the entries
			// added below are its only content.
			if (_mappings.Count == 0)
			{
				// Several names share one type: Int32 is reached through Integer, INT, int and
				// SORT_TYPE, and both Date and Time map to DateTime, so a type cannot be turned
				// back into a single name.
				_mappings.Add("Text", new NamedDataTypeMapping() { Name = "Text", DataType = typeof(String) });
				_mappings.Add("Integer", new NamedDataTypeMapping() { Name = "Integer", DataType = typeof(Int32) });
				_mappings.Add("Decimal", new NamedDataTypeMapping() { Name = "Decimal", DataType = typeof(decimal) });
				_mappings.Add("Date", new NamedDataTypeMapping() { Name = "Date", DataType = typeof(DateTime) });
				_mappings.Add("Time", new NamedDataTypeMapping() { Name = "Time", DataType = typeof(DateTime) });
				_mappings.Add("Boolean", new NamedDataTypeMapping() { Name = "Boolean", DataType = typeof(Boolean) });
				_mappings.Add("Guid", new NamedDataTypeMapping() { Name = "Guid", DataType = typeof(Guid) });
				_mappings.Add("TXT", new NamedDataTypeMapping() { Name = "TXT", DataType = typeof(String) });
				_mappings.Add("DEC", new NamedDataTypeMapping() { Name = "DEC", DataType = typeof(decimal) });
				_mappings.Add("INT", new NamedDataTypeMapping() { Name = "INT", DataType = typeof(Int32) });
				_mappings.Add("BOL", new NamedDataTypeMapping() { Name = "BOL", DataType = typeof(Boolean) });
				_mappings.Add("DAT", new NamedDataTypeMapping() { Name = "DAT", DataType = typeof(DateTime) });
				_mappings.Add("TIM", new NamedDataTypeMapping() { Name = "TIM", DataType = typeof(DateTime) });
				_mappings.Add("GUI", new NamedDataTypeMapping() { Name = "GUI", DataType = typeof(Guid) });
				_mappings.Add("SYS", new NamedDataTypeMapping() { Name = "SYS", DataType = typeof(decimal) });
				_mappings.Add("bigint", new NamedDataTypeMapping() { Name = "bigint", DataType = typeof(Int64) });
				_mappings.Add("bit", new NamedDataTypeMapping() { Name = "bit", DataType = typeof(Boolean) });
				_mappings.Add("CODE_TYPE", new NamedDataTypeMapping() { Name = "CODE_TYPE", DataType = typeof(String) });
				_mappings.Add("DECIMAL_TYPE", new NamedDataTypeMapping() { Name = "DECIMAL_TYPE", DataType = typeof(decimal) });
				_mappings.Add("float", new NamedDataTypeMapping() { Name = "float", DataType = typeof(Double) });
				_mappings.Add("int", new NamedDataTypeMapping() { Name = "int", DataType = typeof(Int32) });
				_mappings.Add("ntext", new NamedDataTypeMapping() { Name = "ntext", DataType = typeof(String) });
				_mappings.Add("nvarchar", new NamedDataTypeMapping() { Name = "nvarchar", DataType = typeof(String) });
				_mappings.Add("REC_GUID", new NamedDataTypeMapping() { Name = "REC_GUID", DataType = typeof(Guid) });
				_mappings.Add("SHAPE_TYPE", new NamedDataTypeMapping() { Name = "SHAPE_TYPE", DataType = typeof(String) });
				_mappings.Add("smalldatetime", new NamedDataTypeMapping() { Name = "smalldatetime", DataType = typeof(DateTime) });
				_mappings.Add("SORT_TYPE", new NamedDataTypeMapping() { Name = "SORT_TYPE", DataType = typeof(Int32) });
				_mappings.Add("SYS_TYPE", new NamedDataTypeMapping() { Name = "SYS_TYPE", DataType = typeof(decimal) });
				_mappings.Add("varbinary", new NamedDataTypeMapping() { Name = "varbinary", DataType = typeof(byte[]) });
			}
		}

		public static APICallResult<NamedDataTypeMapping> Get(String name)
		{
			// Lookup is by exact key. A null name is reported through ValvaRiaAPIException.New,
			// which also logs it, instead of being thrown.
			EnsureInitialized();
			if (name == null)
			{
				return new APICallResult<NamedDataTypeMapping>(false, ValvaRiaAPIException.New(new ArgumentNullException(nameof(name))));
            }

			if (_mappings.TryGetValue(name, out var item))
			{
				return new APICallResult<NamedDataTypeMapping>(true, item);
			}

			return new APICallResult<NamedDataTypeMapping>(false, "No data type mapping found for name \"" + name + "\"");
		}

		public static APICallResult<NamedDataTypeMapping[]> Get(Type type)
		{
			EnsureInitialized();
			if (type == null)
            {
				return new APICallResult<NamedDataTypeMapping[]>(false, ValvaRiaAPIException.New(new ArgumentNullException(nameof(type))));
            }

			// Types are compared exactly, so typeof(int?) matches no entry and yields the failure
			// result, while typeof(decimal) returns Decimal, DEC, SYS, DECIMAL_TYPE and SYS_TYPE.
			var tmp = _mappings.Values.Where(t => t.DataType == type).ToArray();

			if (tmp.Length > 0)
			{
				return new APICallResult<NamedDataTypeMapping[]>(true, tmp);
			}

			return new APICallResult<NamedDataTypeMapping[]>(false, "No mapping found for type \"" + type.Name + "\"");
		}
	}
}
