/*
 * Appends column names for one table into a QueryBuilder's shared SQL text as a side effect of
 * reading properties, so a condition can be built by chaining calls. Each getter adds its column,
 * with the literal QEQINTX. prefix only when the builder's m_queryType is 2. It then returns a new
 * ComparisonOperator handed the same builder, so later calls keep writing to that text. Reading a
 * property twice appends the name twice, so each read must belong to the expression being built.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// 查询类
    /// </summary>
    public class QEQINTX
    {
        QueryBuilder m_queryBuilder;

        public QEQINTX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // The builder is held by reference, not copied; a null one makes every getter throw
            // NullReferenceException on first access.
            m_queryBuilder = qb;
        }

        public ComparisonOperator EIX_Equipment_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QEQINTX.EIX_Equipment_FK ";
                else
                    m_queryBuilder.m_sqlString += " EIX_Equipment_FK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter discards any assigned value and leaves the builder untouched.
            set
            {
            }
        }

        public ComparisonOperator EIX_Interface_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QEQINTX.EIX_Interface_FK ";
                else
                    m_queryBuilder.m_sqlString += " EIX_Interface_FK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator EIX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QEQINTX.EIX_PK ";
                else
                    m_queryBuilder.m_sqlString += " EIX_PK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator EIX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QEQINTX.EIX_TimeStamp ";
                else
                    m_queryBuilder.m_sqlString += " EIX_TimeStamp ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

    }
}
