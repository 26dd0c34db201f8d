/*
 * Builds SQL text for a shared QueryBuilder by appending a fixed column-name fragment to its
 * m_sqlString each time one of these properties is read. Each read then returns a new
 * ComparisonOperator built on the same builder, so a caller chains a property read with a
 * comparison to extend one string. The order in which properties are read is the order in which
 * their text appears.
 */
namespace TORLATIX.ValvaRia.Business {
    public class QNODPX {
        /// <summary>
        /// Shared with every ComparisonOperator this class returns, so they all append into this
        /// one builder's m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// No null check is made, so a null qb only fails with a NullReferenceException on the
        /// first property read.
        /// </summary>
        public QNODPX(QueryBuilder qb) {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator OPX_Participant_REF
        {
            get {
                // Both branches append the same text, so the result is the same whether
                // m_queryType is 2 or not. No space or separator is added before the name.
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "OPX_Participant_REF";
                else
                    m_queryBuilder.m_sqlString += "OPX_Participant_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter does nothing, so assigning to any of these properties leaves the SQL
            // string unchanged.
            set { }
        }
        public ComparisonOperator OPX_PK
        {
            get {
                // This fragment ends in a period and is appended as is, with nothing added after
                // it.
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ID_def.";
                else
                    m_queryBuilder.m_sqlString += "ID_def.";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OPX_Record_REF
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NODE_REF";
                else
                    m_queryBuilder.m_sqlString += "NODE_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OPX_TableDir_REF
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "NODETYPE";
                else
                    m_queryBuilder.m_sqlString += "NODETYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OPX_TimeStamp
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TIMESTAMP";
                else
                    m_queryBuilder.m_sqlString += "TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OPX_Type
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TYPE";
                else
                    m_queryBuilder.m_sqlString += "TYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OPX_Visibility
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "IS_PUBLIC";
                else
                    m_queryBuilder.m_sqlString += "IS_PUBLIC";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
