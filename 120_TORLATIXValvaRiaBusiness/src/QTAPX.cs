/*
 * Each property getter writes one column of the CDLABX_Tapx table into the shared query builder's
 * SQL text and hands back a ComparisonOperator over that builder, so the caller can keep extending
 * the same statement. The query type decides the form: select queries get the name qualified with
 * "CDLABX_Tapx.", all other types get the bare column name. The class keeps no state beyond its
 * builder reference. Reading a property is therefore not free of side effects, and reading it
 * twice writes the column twice.
 */
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
    public class QTAPX
    {
        /// <summary>
        /// Shared builder that holds the query type and the SQL text being built; this class
        /// appends to it and never resets it.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// The builder is kept by reference, so text appended here shows up in every other holder
        /// of qb.
        /// </summary>
        public QTAPX(QueryBuilder qb)
        {
            /* Class Constructor */
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator TAPX_Participant_REF
        {
            get
            {
                // Under a Select query TAPX_Participant_REF appends
                // "CDLABX_Tapx.TAPX_Participant_REF", otherwise just "TAPX_Participant_REF".
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Tapx.TAPX_Participant_REF";
                else
                    m_queryBuilder.m_sqlString += "TAPX_Participant_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are silently ignored, so setting the property leaves the SQL unchanged.
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator TAPX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Tapx.TAPX_PK";
                else
                    m_queryBuilder.m_sqlString += "TAPX_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator TAPX_TechAsst_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Tapx.TAPX_TechAsst_FK";
                else
                    m_queryBuilder.m_sqlString += "TAPX_TechAsst_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator TAPX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Tapx.TAPX_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "TAPX_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator TAPX_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Tapx.TAPX_Type";
                else
                    m_queryBuilder.m_sqlString += "TAPX_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
    }
}
