/*
 * Builds column names into SQL text for a job-variable table by appending to a shared
 * QueryBuilder. Each property getter writes one column name into the builder's m_sqlString and
 * returns a ComparisonOperator over that same builder, so a caller reads a column and then chains
 * a comparison onto it. Every read changes the shared string. The order in which properties are
 * read therefore sets the order of the text, and reading one property twice appends its name
 * twice. The builder's m_queryType decides whether the bare name or the JV_-prefixed name is
 * written.
 */
namespace TORLATIX.ValvaRia.Business {
	#region JOBVAR-TABLE-CLASS
	public class QJOBVAR {
		/// <summary>
		/// Set once by the constructor and used by every getter, both to choose the name form and
		/// to pass to each returned ComparisonOperator.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		public QJOBVAR(QueryBuilder qb) {
			m_queryBuilder = qb;
		}
		public ComparisonOperator JV_Budget {
			get {
                // A qSelect query gets the bare column name, and any other query type gets the
                // JV_-prefixed one. No separator is added, so if m_sqlString is "A" it becomes
                // "ABudget" or "AJV_Budget", and the caller must supply spacing.
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Budget";
                else
                    m_queryBuilder.m_sqlString += "JV_Budget";

				// A fresh ComparisonOperator is made on every read, bound to the same builder, so
				// anything it appends lands after this column name.
				return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_Cost {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Cost";
                else
                    m_queryBuilder.m_sqlString += "JV_Cost";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_Date {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Date";
                else
                    m_queryBuilder.m_sqlString += "JV_Date";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_Deleted {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Deleted";
                else
                    m_queryBuilder.m_sqlString += "JV_Deleted";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_Description {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Description";
                else
                    m_queryBuilder.m_sqlString += "JV_Description";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_Job_FK {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Job_FK";
                else
                    m_queryBuilder.m_sqlString += "JV_Job_FK";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		/// <summary>
		/// JV_Key and JV_PK write different names ("Key" versus "PK"), so pick the property that
		/// matches the column meant.
		/// </summary>
		public ComparisonOperator JV_Key {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Key";
                else
                    m_queryBuilder.m_sqlString += "JV_Key";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_PK {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "PK";
                else
                    m_queryBuilder.m_sqlString += "JV_PK";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_SortOrder {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "SortOrder";
                else
                    m_queryBuilder.m_sqlString += "JV_SortOrder";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_SysData {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "SysData";
                else
                    m_queryBuilder.m_sqlString += "JV_SysData";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		public ComparisonOperator JV_TimeStamp {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "JV_TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
		/// <summary>
		/// Every getter repeats the same two-branch pattern. A new column needs both its bare name
		/// and its JV_ name written here in the same way.
		/// </summary>
		public ComparisonOperator JV_Type {
			get {
                if (m_queryBuilder.m_queryType == QueryType.qSelect)
                    m_queryBuilder.m_sqlString += "Type";
                else
                    m_queryBuilder.m_sqlString += "JV_Type";

                return new ComparisonOperator(m_queryBuilder);
			}
			set {
			}
		}
	}
	#endregion
}
