/*
 * Exposes the REP_ columns as properties for a fluent query builder. Reading any property appends
 * that column's name to the shared QueryBuilder's m_sqlString, then returns a new
 * ComparisonOperator bound to the same builder so the caller can continue with a comparison. When
 * the builder's m_queryType is 2, the bare column name is appended; otherwise the text comes from
 * cQB.CUSTOM_ applied to the matching ColumnStrings entry. The getters therefore have side
 * effects, and the order in which properties are read is the order in which text lands in the SQL
 * string. Setters accept and discard any value.
 */
using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.Business {
	/// <summary>
	/// Holds no state of its own beyond the builder reference, so several QNODREP objects made on
	/// the same builder all write into the one string.
	/// </summary>
	public class QNODREP {

		/// <summary>
		/// Shared with every ComparisonOperator the getters return; all SQL text is appended to
		/// this builder, never kept here.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		#region ################ Konstruktor / Destruktor ###################

		/// <summary>
		/// Stores the builder as given; a null qb is accepted here but makes the first property
		/// read throw NullReferenceException when m_queryBuilder.m_queryType is accessed.
		/// </summary>
		public QNODREP(QueryBuilder qb) {
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}


		#endregion

		/// <summary>
		/// Reading this property twice appends the column twice, since nothing checks what
		/// m_sqlString already holds; a debugger watch or logging that evaluates it writes to the
		/// query too.
		/// </summary>
		public ComparisonOperator REP_Budget {
			get {
				// No separator is added: with m_queryType 2, reading REP_Budget and then REP_Date
				// with nothing in between appends "REP_BudgetREP_Date", so spacing and operators
				// must come from the surrounding builder calls.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Budget";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Budget);
				
				// A fresh ComparisonOperator is created on each read, but it wraps the same
				// builder, so whatever it writes lands after the column name.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assigning to the property does nothing and does not run the getter, so no SQL text
			// is appended.
			set { }
		}
		public ComparisonOperator REP_Date {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Date";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Date);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Deleted {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Deleted";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Deleted);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Equipment_REF {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Equipment_REF";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Equipment_REF);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Job_REF {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Job_REF";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Job_REF);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Key {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Key";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Key);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Material {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Material";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Material);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_MaterialGroup {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_MaterialGroup";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_MaterialGroup);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Memo {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Memo";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Memo);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Method {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Method";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Method);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_MethodCode {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_MethodCode";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_MethodCode);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_MethodGroup {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_MethodGroup";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_MethodGroup);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Node_REF {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Node_REF";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Node_REF);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Operator_REF {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Operator_REF";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Operator_REF);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		/// <summary>
		/// Unlike most columns here, both branches append the bare name "REP_PK", so m_queryType
		/// does not change the output and cQB.CUSTOM_ is not called.
		/// </summary>
		public ComparisonOperator REP_PK {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_PK";
				else
				m_queryBuilder.m_sqlString += "REP_PK";
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		/// <summary>
		/// The choice between bare name and cQB.CUSTOM_ is made fresh on every read from the
		/// current m_queryType, so changing it between reads changes the form of later columns
		/// only.
		/// </summary>
		public ComparisonOperator REP_SludgeAmount {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_SludgeAmount";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_SludgeAmount);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_SortOrder {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_SortOrder";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_SortOrder);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		/// <summary>
		/// Like REP_PK, both branches append the bare "REP_State" regardless of m_queryType;
		/// ColumnStrings is not consulted.
		/// </summary>
		public ComparisonOperator REP_State {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_State";
				else
				m_queryBuilder.m_sqlString += "REP_State";
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_StateDate {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_StateDate";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_StateDate);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_SysData {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_SysData";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_SysData);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_System {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_System";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_System);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_TechAsst_REF {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_TechAsst_REF";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_TechAsst_REF);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Time {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Time";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Time);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_TimeStamp {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_TimeStamp";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_TimeStamp);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_TimeUsed {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_TimeUsed";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_TimeUsed);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Type {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Type";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Type);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator REP_Warranty {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_Warranty";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_Warranty);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		/// <summary>
		/// A column added to this class must append its text in both branches and return a
		/// ComparisonOperator on m_queryBuilder, or a chain built on it loses its column or its
		/// builder.
		/// </summary>
		public ComparisonOperator REP_WaterConsumption {
			get {
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "REP_WaterConsumption";
				else
				m_queryBuilder.m_sqlString += cQB.CUSTOM_(ColumnStrings.REP_WaterConsumption);
				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

	}
}
