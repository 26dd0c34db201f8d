/*
 * Maps the columns of the SYS_CTX table onto properties that append column names to a shared
 * QueryBuilder's m_sqlString. Each getter checks the builder's m_queryType at read time. It
 * appends the bare name, such as "CTX_PK", for Select queries, or the table-qualified name, such
 * as "SYS_CTX.CTX_PK", otherwise, and then returns a new ComparisonOperator constructed from the
 * same builder. Every read appends again, so properties must be read in the order the column names
 * should appear, and the setters ignore assigned values.
 */
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Business.BusinessObjects;
namespace TORLATIX.ValvaRia.Business
{
	#region Datenbank-Objektmapping

    /// <summary>
    /// Seven SYS_CTX columns are mapped, in alphabetical order. The qualifying prefix is the table
    /// name SYS_CTX, which differs from the CTX_ column prefix.
    /// </summary>
    public class QSYSCTX
	{
        private QueryBuilder m_queryBuilder;

		/// <summary>
		/// No null check: a null qb is stored, and the first getter read throws a
		/// NullReferenceException.
		/// </summary>
		public QSYSCTX(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		#region TORLATIX.ValvaRia.Business.BusinessObjects.SYS_CTX

            /// <summary>
            /// CatalogDir_FK Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_CatalogDir_FK
            {
                get
                {
                    // For example, if m_sqlString ends in "WHERE " and m_queryType is not Select,
                    // this read leaves it ending in "WHERE SYS_CTX.CTX_CatalogDir_FK". No
                    // separator is added, so the caller must supply one beforehand.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_CatalogDir_FK";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_CatalogDir_FK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Deleted Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_Deleted
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_Deleted";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_Deleted";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// IsStart Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_IsStart
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_IsStart";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_IsStart";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// PK Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_PK
            {
                get
                {
                    // The primary-key column gets no special handling and is emitted by the same
                    // two-form rule as every other column.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_PK";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_PK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// SysData Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_SysData
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_SysData";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_SysData";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Template_FK Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_Template_FK
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_Template_FK";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_Template_FK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// TimeStamp Mapping for DB Table:SYS_CTX
            /// </summary>
            public ComparisonOperator CTX_TimeStamp
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "CTX_TimeStamp";
                    else
                        m_queryBuilder.m_sqlString += "SYS_CTX.CTX_TimeStamp";

                    return new ComparisonOperator(m_queryBuilder);
                }
                // As in every setter of this class, assigned values are discarded; only reads
                // affect the query.
                set { }
            }


		#endregion
	}
	#endregion
}
