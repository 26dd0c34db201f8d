/*
 * Builds fragments of a SQL string for JOB_INV_POS columns by appending a column name to a shared
 * QueryBuilder each time a property is read. Every property getter follows one path: it checks the
 * builder's m_queryType, appends either the bare column name (type 2) or the table-qualified name,
 * and returns a new ComparisonOperator bound to the same builder. The only state is that builder,
 * so its m_sqlString grows in exactly the order the properties are read. Reading a property is
 * therefore a write, and setters do nothing.
 */
#region

using System;

#endregion

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Holds no column data of its own; each of its properties is a stateless step that writes into
	/// the QueryBuilder passed at construction.
	/// </summary>
	public class QJOBINVPOS
	{
		#region Private Member Variables

		/// <summary>
		/// Shared with the ComparisonOperator objects returned by the getters, so text they append
		/// lands in the same m_sqlString as the column names written here.
		/// </summary>
		private QueryBuilder   m_queryBuilder;

		#endregion

		#region Constructor

		/// <summary>
		/// No null check is made on qb, so a null builder only surfaces as a NullReferenceException
		/// on the first property read, when m_queryType is dereferenced.
		/// </summary>
		public QJOBINVPOS(QueryBuilder qb)
		{
			m_queryBuilder = null;
			// The builder is kept by reference, not copied, so several QJOBINVPOS or
			// ComparisonOperator instances built over one QueryBuilder all append to one string.
			m_queryBuilder  = qb;
		}

		#endregion

		#region Public Properties

		#region Camera_REF

		/// <summary>
		/// Reading this property appends text, so evaluating it twice, for example in a debugger
		/// watch, writes the column name twice into the query.
		/// </summary>
		public ComparisonOperator POS_Camera_REF
		{
			get
			{
				// For m_queryType 2 the name goes in unqualified; any other value, including 0 or
				// negative ones, takes the else branch and gets the "JOB_INV_POS." prefix.
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Camera_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Camera_REF";
				// A fresh ComparisonOperator is built on every read, but each one points at the
				// same QueryBuilder, so the chain continues on the shared string.
				return(new ComparisonOperator(m_queryBuilder));
			}
			// The empty setter makes assignments compile but discards the value; nothing about the
			// query changes when this property is set.
			set{}
		}

		#endregion

		#region CostPos_REF

		/// <summary>
		/// No separator is added before the name: with m_sqlString "WHERE " and m_queryType 1, this
		/// getter yields "WHERE JOB_INV_POS.CostPos_REF", so the caller must supply any spacing.
		/// </summary>
		public ComparisonOperator POS_CostPos_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "CostPos_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.CostPos_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Deleted

		/// <summary>
		/// With m_queryType 2 and m_sqlString "SET ", reading this leaves "SET Deleted"; the same
		/// read under type 1 leaves "SET JOB_INV_POS.Deleted".
		/// </summary>
		public ComparisonOperator POS_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Deleted";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Deleted";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Discount1

		/// <summary>
		/// Two reads with nothing appended between them run together, as in
		/// "JOB_INV_POS.Discount1JOB_INV_POS.Discount1", so each read should be followed by
		/// whatever the returned operator adds.
		/// </summary>
		public ComparisonOperator POS_Discount1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Discount1";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Discount1";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Discount2

		public ComparisonOperator POS_Discount2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Discount2";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Discount2";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region ElectricConsumption

		/// <summary>
		/// The column text is a fixed literal chosen only by m_queryType, so the string written
		/// does not depend on any value held in this object.
		/// </summary>
		public ComparisonOperator POS_ElectricConsumption
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ElectricConsumption";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.ElectricConsumption";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Equipment_REF

		public ComparisonOperator POS_Equipment_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Equipment_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Equipment_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region InvPos_REF

		/// <summary>
		/// Like every getter here, the branch runs at read time, so changing m_queryType on the
		/// builder between reads changes whether later names are qualified.
		/// </summary>
		public ComparisonOperator POS_InvPos_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "InvPos_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.InvPos_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}
				
		#endregion		

		#region IsCharged

		public ComparisonOperator POS_IsCharged
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "IsCharged";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.IsCharged";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region ItemNo

		public ComparisonOperator POS_ItemNo
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ItemNo";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.ItemNo";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region JobInvoice_FK

		/// <summary>
		/// The returned ComparisonOperator carries no column information itself; only the appended
		/// text in m_sqlString records which column was chosen.
		/// </summary>
		public ComparisonOperator POS_JobInvoice_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "JobInvoice_FK";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.JobInvoice_FK";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region JobPos_REF

		public ComparisonOperator POS_JobPos_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "JobPos_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.JobPos_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Level

		/// <summary>
		/// The name is appended exactly as written, in the same letter case, for both the qualified
		/// and the unqualified form.
		/// </summary>
		public ComparisonOperator POS_Level
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Level";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Level";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region MethodGroup_REF

		public ComparisonOperator POS_MethodGroup_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "MethodGroup_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.MethodGroup_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Object_REF

		public ComparisonOperator POS_Object_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Object_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Object_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region ObjectType

		/// <summary>
		/// Reads of different properties accumulate in call order: POS_ObjectType then
		/// POS_Object_REF under type 2 produce "ObjectTypeObject_REF" if nothing is written between
		/// them.
		/// </summary>
		public ComparisonOperator POS_ObjectType
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ObjectType";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.ObjectType";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Offers

		public ComparisonOperator POS_Offers
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Offers";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Offers";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Operator_REF

		public ComparisonOperator POS_Operator_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Operator_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Operator_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}				

		#endregion		

		#region PK

		/// <summary>
		/// With m_queryType 2 the text added is the two characters "PK"; otherwise it is the
		/// twelve-character prefix plus "PK", fourteen characters in all.
		/// </summary>
		public ComparisonOperator POS_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "PK";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.PK";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Position

		public ComparisonOperator POS_Position
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Position";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Position";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Present_REF

		public ComparisonOperator POS_Present_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Present_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Present_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion		

		#region Price1

		/// <summary>
		/// Price1 and Price2 differ only in the literal appended; both getters share the same
		/// branch and return path, so a change to one pattern must be repeated in every property.
		/// </summary>
		public ComparisonOperator POS_Price1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Price1";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Price1";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Price2

		public ComparisonOperator POS_Price2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Price2";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Price2";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region ProductGroup

		public ComparisonOperator POS_ProductGroup
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ProductGroup";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.ProductGroup";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Quantity1

		/// <summary>
		/// As with the other getters, reading this property through an object initializer or
		/// reflection-based tool that enumerates properties will also append to the query.
		/// </summary>
		public ComparisonOperator POS_Quantity1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Quantity1";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Quantity1";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Quantity2

		public ComparisonOperator POS_Quantity2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Quantity2";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Quantity2";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Report_REF

		public ComparisonOperator POS_Report_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Report_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Report_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region ReportsTo

		/// <summary>
		/// Each property name is the column name prefixed with "POS_", and the getter drops that
		/// prefix when writing to m_sqlString.
		/// </summary>
		public ComparisonOperator POS_ReportsTo
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ReportsTo";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.ReportsTo";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region RepPos_REF

		public ComparisonOperator POS_RepPos_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "RepPos_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.RepPos_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region SingleMethod_REF

		public ComparisonOperator POS_SingleMethod_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SingleMethod_REF";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.SingleMethod_REF";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region SortOrder

		public ComparisonOperator POS_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SortOrder";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.SortOrder";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region SysData

		/// <summary>
		/// Because the returned operator shares the builder, discarding the return value still
		/// leaves the column name in the string.
		/// </summary>
		public ComparisonOperator POS_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SysData";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.SysData";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Text1

		public ComparisonOperator POS_Text1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Text1";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Text1";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Text2

		public ComparisonOperator POS_Text2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Text2";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Text2";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Text3

		public ComparisonOperator POS_Text3
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Text3";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Text3";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region TimeStamp

		/// <summary>
		/// Under m_queryType 1 and an empty m_sqlString, this read produces "JOB_INV_POS.TimeStamp"
		/// as the entire string so far.
		/// </summary>
		public ComparisonOperator POS_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "TimeStamp";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.TimeStamp";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Total1

		public ComparisonOperator POS_Total1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Total1";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Total1";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Total2

		public ComparisonOperator POS_Total2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Total2";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Total2";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Type

		/// <summary>
		/// The literal here is the bare word Type; under m_queryType 2 nothing qualifies it with
		/// the table name.
		/// </summary>
		public ComparisonOperator POS_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Type";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Type";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region Unit

		public ComparisonOperator POS_Unit
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "Unit";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.Unit";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region VATRate

		public ComparisonOperator POS_VATRate
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "VATRate";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.VATRate";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#region WaterConsumption

		/// <summary>
		/// The last property follows the same rules: one read appends one name, returns one new
		/// operator over the shared builder, and assignments are ignored.
		/// </summary>
		public ComparisonOperator POS_WaterConsumption
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "WaterConsumption";
				else
					m_queryBuilder.m_sqlString += "JOB_INV_POS.WaterConsumption";
				return(new ComparisonOperator(m_queryBuilder));
			}
			set{}
		}

		#endregion

		#endregion
	}
}
