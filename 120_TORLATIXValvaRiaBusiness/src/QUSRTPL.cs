/*
 * Exposes table columns as properties whose getters write a column fragment straight into a shared
 * QueryBuilder and then hand that builder on. Reading a property is therefore a write: the
 * fragment is appended to m_sqlString at the moment of the read, so the order of property reads is
 * the order of the fragments in the text. Which fragment is written depends on the builder's
 * m_queryType, read fresh on each access, so changing it between reads affects only later
 * fragments. Every getter ends by wrapping the same builder in a new ComparisonOperator, which is
 * how a caller moves from naming a column to the next step of the chain.
 */
using System;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Holds no state of its own beyond the builder reference, so any number of instances can point
	/// at one builder and all of them append to the same string.
	/// </summary>
	public class QUSRTPL
	{
		/// <summary>
		/// The builder whose m_queryType is read and whose m_sqlString is extended by every getter;
		/// it starts null and only the constructor sets it, so an instance built with null throws
		/// NullReferenceException on the first property read.
		/// </summary>
		private QueryBuilder m_queryBuilder = null;

		/// <summary>
		/// Only stores the builder and makes no check on qb; nothing is written to the builder
		/// until a property is read.
		/// </summary>
		public QUSRTPL(QueryBuilder qb)
		{
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// Reading this property appends one fragment and returns; nothing separates the fragment
		/// from the text already in the builder, so any comma, space or keyword needed before it
		/// must already be there. Example: with m_sqlString "SELECT " and query type 2 the read
		/// leaves "SELECT [TPL] as [TPL_BasedOn_REF]"; with any other type it leaves "SELECT
		/// [BasedOn_REF]".
		/// </summary>
		public ComparisonOperator TPL_BasedOn_REF
		{
			get
			{
				// Only the exact value 2 selects the aliased form; every other value, zero and
				// negatives included, falls to the bare bracketed column name with no table
				// prefix.
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_BasedOn_REF]";
				else
					m_queryBuilder.m_sqlString += "[BasedOn_REF]";

				// A fresh ComparisonOperator is made on each read and given the same builder, so
				// two reads of one property give two objects and two appended fragments; the
				// returned object is the way to continue the expression.
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Catalog_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Catalog_REF]";
				else
					m_queryBuilder.m_sqlString += "[Catalog_REF]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// The Lat, Nod and Sec groups that follow each have the same six members, ClassField,
		/// ClassName, ColorField, RehabField, RehabName and SymbolField, and differ only in the
		/// infix used in both the column name and the alias.
		/// </summary>
		public ComparisonOperator TPL_DefaultLatClassField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatClassField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatClassField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultLatClassName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatClassName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatClassName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultLatColorField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatColorField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatColorField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultLatRehabField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatRehabField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatRehabField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultLatRehabName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatRehabName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatRehabName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultLatSymbolField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultLatSymbolField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultLatSymbolField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Same shape as the Lat group above; in the non-2 form this writes [DefaultNodClassField]
		/// with no table prefix, so the column name alone must identify it within the query.
		/// </summary>
		public ComparisonOperator TPL_DefaultNodClassField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodClassField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodClassField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultNodClassName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodClassName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodClassName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultNodColorField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodColorField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodColorField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultNodRehabField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodRehabField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodRehabField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultNodRehabName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodRehabName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodRehabName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultNodSymbolField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultNodSymbolField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultNodSymbolField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultOSD
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultOSD]";
				else
					m_queryBuilder.m_sqlString += "[DefaultOSD]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Example: reading TPL_DefaultResourcePath and then TPL_DefaultSymbolPath with query type
		/// 2 on an empty string leaves "[TPL] as [TPL_DefaultResourcePath][TPL] as
		/// [TPL_DefaultSymbolPath]", since neither getter inserts a comma.
		/// </summary>
		public ComparisonOperator TPL_DefaultResourcePath
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultResourcePath]";
				else
					m_queryBuilder.m_sqlString += "[DefaultResourcePath]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecClassField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecClassField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecClassField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecClassName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecClassName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecClassName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecColorField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecColorField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecColorField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecRehabField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecRehabField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecRehabField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecRehabName
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecRehabName]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecRehabName]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSecSymbolField
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSecSymbolField]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSecSymbolField]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_DefaultSymbolPath
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_DefaultSymbolPath]";
				else
					m_queryBuilder.m_sqlString += "[DefaultSymbolPath]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Example with a type other than 2: reading TPL_Deleted then TPL_Description on an empty
		/// m_sqlString leaves "[Deleted][Description]", again with no separator from either getter.
		/// </summary>
		public ComparisonOperator TPL_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Deleted]";
				else
					m_queryBuilder.m_sqlString += "[Deleted]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Description
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Description]";
				else
					m_queryBuilder.m_sqlString += "[Description]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Editable
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Editable]";
				else
					m_queryBuilder.m_sqlString += "[Editable]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_ExportMap
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_ExportMap]";
				else
					m_queryBuilder.m_sqlString += "[ExportMap]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_ImportMap
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_ImportMap]";
				else
					m_queryBuilder.m_sqlString += "[ImportMap]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_InstallDate
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_InstallDate]";
				else
					m_queryBuilder.m_sqlString += "[InstallDate]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_InstallUser
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_InstallUser]";
				else
					m_queryBuilder.m_sqlString += "[InstallUser]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Square brackets are T-SQL delimited identifiers, which lets names such as Key, Type and
		/// Version be written the same way as the other columns even where a word is reserved.
		/// </summary>
		public ComparisonOperator TPL_Key
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Key]";
				else
					m_queryBuilder.m_sqlString += "[Key]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_ListNamePrefix
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_ListNamePrefix]";
				else
					m_queryBuilder.m_sqlString += "[ListNamePrefix]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// The name a reader of the results sees depends on the query type: with type 2 the alias
		/// makes it TPL_PK, otherwise the column keeps its own name PK.
		/// </summary>
		public ComparisonOperator TPL_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_PK]";
				else
					m_queryBuilder.m_sqlString += "[PK]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_SortOrder]";
				else
					m_queryBuilder.m_sqlString += "[SortOrder]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_SysData]";
				else
					m_queryBuilder.m_sqlString += "[SysData]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_TimeStamp]";
				else
					m_queryBuilder.m_sqlString += "[TimeStamp]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Type]";
				else
					m_queryBuilder.m_sqlString += "[Type]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Unit
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Unit]";
				else
					m_queryBuilder.m_sqlString += "[Unit]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_Updatable
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Updatable]";
				else
					m_queryBuilder.m_sqlString += "[Updatable]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_UpdateDate
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_UpdateDate]";
				else
					m_queryBuilder.m_sqlString += "[UpdateDate]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_UpdateUser
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_UpdateUser]";
				else
					m_queryBuilder.m_sqlString += "[UpdateUser]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		public ComparisonOperator TPL_VariantNamePrefix
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_VariantNamePrefix]";
				else
					m_queryBuilder.m_sqlString += "[VariantNamePrefix]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Last of the TPL_ properties; in query type 2 each of them writes [TPL] as the selected
		/// expression, and only the alias after "as" tells them apart.
		/// </summary>
		public ComparisonOperator TPL_Version
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[TPL] as [TPL_Version]";
				else
					m_queryBuilder.m_sqlString += "[Version]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Unlike the TPL_ properties, this one qualifies the column with [V_TPL] in both forms, so
		/// the table name appears whatever the query type, and type 2 only adds the alias.
		/// </summary>
		public ComparisonOperator V_TPL_Source
		{
			get
			{
				// Example: on "SELECT " with query type 2 the read leaves "SELECT [V_TPL].[Source]
				// as [V_TPL_Source]"; with type 1 it leaves "SELECT [V_TPL].[Source]", so the
				// result column keeps the name Source.
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "[V_TPL].[Source] as [V_TPL_Source]";
				else
					m_queryBuilder.m_sqlString += "[V_TPL].[Source]";

				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
	}
}
