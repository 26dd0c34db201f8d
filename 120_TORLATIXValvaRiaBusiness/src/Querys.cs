/*
 * Builds SQL text by appending column names to a QueryBuilder that the caller passes in. Each of
 * the three classes wraps one builder, and its properties act as column selectors. Reading a
 * property appends text to the builder's m_sqlString and returns a new ComparisonOperator bound to
 * the same builder, so the query grows as the expression is read left to right. Every getter
 * checks m_queryType first: when it equals 2, it appends only "NEW_" instead of the column name.
 * Because getters change shared state, each read adds text once more, and the order of reads
 * becomes the order of the SQL text.
 */
using TORLATIX.Core.DB;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column selectors whose names start with MMX; every getter follows the same
    /// append-then-return pattern.
    /// </summary>
    public class QMGMGX
    {
        /// <summary>
        /// The builder is shared with every ComparisonOperator the getters return, so all appends
        /// land in one string.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// The builder is not checked, so a null qb only fails later, with a NullReferenceException
        /// on the first property read.
        /// </summary>
        public QMGMGX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Worked example: if m_sqlString is "WHERE " and m_queryType is 1, reading this gives
        /// "WHERE MMX_Child_FK"; with m_queryType 2 it gives "WHERE NEW_".
        /// </summary>
        public ComparisonOperator MMX_Child_FK
		{
			get
			{
                // The type check runs on every read, so changing m_queryType between reads changes
                // what the next property appends.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "MMX_Child_FK";
 
				// A fresh operator is created on each read but wraps the same builder, so nothing
				// is kept per call.
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{

			}
		}
		
		public ComparisonOperator MMX_Parent_FK
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "MMX_Parent_FK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator MMX_PK
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
                    m_queryBuilder.m_sqlString += "MMX_PK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// The appended text here is plain "SortOrder", without the MMX_ prefix that the property
		/// name carries.
		/// </summary>
		public ComparisonOperator MMX_SortOrder
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "SortOrder";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// Like SortOrder, this appends the unprefixed name "TimeStamp".
		/// </summary>
		public ComparisonOperator MMX_TimeStamp
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "TimeStamp";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
    }
}
namespace TORLATIX.ValvaRia.Business
{

    /// <summary>
    /// Column selectors whose names start with MSX; they work the same way as those of QMGMGX over
    /// a shared builder.
    /// </summary>
    public class QMGSMX
    {
        private QueryBuilder m_queryBuilder;

        public QMGSMX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this twice, for example in a watch window, appends the column name twice to the
        /// builder's string.
        /// </summary>
        public ComparisonOperator MSX_MethodGroup_FK
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "MSX_MethodGroup_FK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator MSX_PK
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "MSX_PK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator MSX_SingleMethod_FK
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "MSX_SingleMethod_FK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// The column text is the shared "SortOrder", so the SQL text from this read is the same as
		/// from QMGMGX's sort-order property.
		/// </summary>
		public ComparisonOperator MSX_SortOrder
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "SortOrder";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// Appends the unprefixed "TimeStamp", just as the other classes do.
		/// </summary>
		public ComparisonOperator MSX_TimeStamp
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "TimeStamp";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
    }
}
namespace TORLATIX.ValvaRia.Business
{

    /// <summary>
    /// Column selectors whose names start with DIR; the largest of the three classes, built on the
    /// same pattern.
    /// </summary>
    public class QDIRECTORY
    {
        private QueryBuilder m_queryBuilder;

        public QDIRECTORY(QueryBuilder qb)
        {
            m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// With m_queryType 2 this and every other DIR property append the same "NEW_", so the SQL
        /// text no longer shows which column was read.
        /// </summary>
        public ComparisonOperator DIR_City
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_City";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_Country
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_Country";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_Deleted
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_Deleted";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_Number
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_Number";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_PK
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_PK";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// Appends the unprefixed "SortOrder" rather than a DIR_ name.
		/// </summary>
		public ComparisonOperator DIR_SortOrder
		{
			get
			{
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "SortOrder";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_Street
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_Street";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		public ComparisonOperator DIR_SysData
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_SysData";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// Appends the unprefixed "TimeStamp" rather than a DIR_ name.
		/// </summary>
		public ComparisonOperator DIR_TimeStamp
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "TimeStamp";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}
		
		/// <summary>
		/// Last selector. Like all the others, it leaves the builder's string one column longer and
		/// hands back an operator for the comparison that follows.
		/// </summary>
		public ComparisonOperator DIR_ZipCode
		{
			get
			{

                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NEW_";
                else
				    m_queryBuilder.m_sqlString += "DIR_ZipCode";
			
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
		
			}
		}		
    }
}
