/*
 * Builds SQL text for a shared QueryBuilder by appending a column name to its m_sqlString each
 * time a property is read, then returning a new ComparisonOperator on the same builder for the
 * next step of the chain. When the builder's m_queryType is 2 the name takes an S_ prefix, and
 * otherwise an H_ prefix. H_PK is the one exception and keeps its H_ name in both cases. Reads
 * have side effects, so text accumulates in the order the properties are accessed.
 */
namespace TORLATIX.ValvaRia.Business {
    public class QPROJHIST {
        /// <summary>
        /// The only state this class holds. All output goes into this builder, which the returned
        /// ComparisonOperator objects also share.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// qb is stored without a check, so a null builder only surfaces as a
        /// NullReferenceException on the first getter call.
        /// </summary>
        public QPROJHIST(QueryBuilder qb) {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator H_Concerning
        {
            get {
                // Only the exact value 2 selects the S_ name. Any other value, including 0, 1 or a
                // negative number, falls through to the H_ name. For example, with m_queryType 2
                // reading H_Concerning appends "S_Concerning", and with 1 it appends
                // "H_Concerning".
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Concerning";
                else
                    m_queryBuilder.m_sqlString += "H_Concerning";
                // A new ComparisonOperator is created on every read, and every read appends again,
                // so reading the same property twice puts its name into m_sqlString twice.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignment is accepted but ignored, and unlike the getter it does not touch the SQL
            // string.
            set { }
        }
        public ComparisonOperator H_Contact_REF
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Contact_REF";
                else
                    m_queryBuilder.m_sqlString += "H_Contact_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Deleted
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Deleted";
                else
                    m_queryBuilder.m_sqlString += "H_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_EnteringDate
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_EnteringDate";
                else
                    m_queryBuilder.m_sqlString += "H_EnteringDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Memo
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Memo";
                else
                    m_queryBuilder.m_sqlString += "H_Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_PersonEntering
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_PersonEntering";
                else
                    m_queryBuilder.m_sqlString += "H_PersonEntering";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_PK
        {
            get {
                // Both branches append "H_PK", so this column name does not change with the query
                // type.
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "H_PK";
                else
                    m_queryBuilder.m_sqlString += "H_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Project_FK
        {
            get {
                // Nothing separates consecutive fragments. Reading H_Project_FK and then H_Status
                // with m_queryType 2, without a comparison in between, leaves
                // "S_Project_FKS_Status" at the end of m_sqlString.
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Project_FK";
                else
                    m_queryBuilder.m_sqlString += "H_Project_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Responsible
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Responsible";
                else
                    m_queryBuilder.m_sqlString += "H_Responsible";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_ShortText
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_ShortText";
                else
                    m_queryBuilder.m_sqlString += "H_ShortText";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_SortOrder
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "H_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Status
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Status";
                else
                    m_queryBuilder.m_sqlString += "H_Status";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_SysData
        {
            get {
                // m_queryType is read on every access rather than captured in the constructor. If
                // it changes on the builder between reads, later fragments switch prefix while
                // text already appended stays as it was.
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_SysData";
                else
                    m_queryBuilder.m_sqlString += "H_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_TechAsst_REF
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_TechAsst_REF";
                else
                    m_queryBuilder.m_sqlString += "H_TechAsst_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_TimeStamp
        {
            get {
                // Only the prefix differs between the branches: with m_queryType 2 this appends
                // "S_TimeStamp", and otherwise "H_TimeStamp".
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "H_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_Type
        {
            get {
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_Type";
                else
                    m_queryBuilder.m_sqlString += "H_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator H_ValidThrough
        {
            get {
                // The last mapping follows the same rule. With m_queryType 2 reading
                // H_ValidThrough appends "S_ValidThrough", and with any other value it appends
                // "H_ValidThrough".
                if(m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "S_ValidThrough";
                else
                    m_queryBuilder.m_sqlString += "H_ValidThrough";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
