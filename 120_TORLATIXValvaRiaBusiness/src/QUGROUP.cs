/*
 * Builds column references for the UT_UseGroups_Icons table into the SQL text of a QueryBuilder
 * that other code also uses. Reading any property appends that column's name to the builder's
 * m_sqlString and returns a ComparisonOperator bound to the same builder, so the caller can
 * continue the expression. The name is written bare when m_queryType is 2 and as a bracketed,
 * table-qualified name in every other case. Because the getters write as they run, columns appear
 * in the SQL in the order the properties are read, and every read adds text, including repeated
 * reads.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps no state beyond the builder reference. Every property follows the same
    /// append-then-return pattern, so adding a column means copying one property and changing both
    /// name strings.
    /// </summary>
    public class QUGROUP
    {
        /// <summary>
        /// The builder whose m_queryType each getter reads and whose m_sqlString each getter
        /// extends. Each ComparisonOperator returned receives this same value.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// qb is stored without any check. A null builder is not caught here; it only fails later,
        /// with a NullReferenceException on m_queryType, when a property is first read.
        /// </summary>
        public QUGROUP(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// The setter is empty, so an assignment such as UG_Deleted = x compiles but has no effect.
        /// Only the getter changes anything.
        /// </summary>
        public ComparisonOperator UG_Deleted
        {
            get
            {
                // Only the value 2 selects the bare name; any other value, including 0 or a
                // negative number, selects the qualified form. For example, with m_sqlString
                // holding WHERE and a trailing space, and mode 1, a read leaves WHERE
                // [UT_UseGroups_Icons].[UG_Deleted].
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Deleted";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Deleted]";

                // A new ComparisonOperator is created on every read and is given only the builder,
                // not the column name. The column is known only through the text already appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Description";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Description]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Disabled
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Disabled";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Disabled]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read appends again. Reading UG_Icon_ID twice, including an evaluation in a debugger
        /// watch window, puts the name into m_sqlString twice.
        /// </summary>
        public ComparisonOperator UG_Icon_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Icon_ID";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Icon_ID]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Icon_Image
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Icon_Image";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Icon_Image]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_IsSystem
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_IsSystem";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_IsSystem]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// In mode 2 a read adds just UG_Key. Any other mode adds the name wrapped in brackets
        /// behind the bracketed table name, separated by a dot.
        /// </summary>
        public ComparisonOperator UG_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Key";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Key]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Lang_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Lang_REF";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Lang_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Level
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Level";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Level]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The same branch and return as the other columns. The primary key column has no special
        /// handling here.
        /// </summary>
        public ComparisonOperator UG_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_PK";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_SortOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_SysData";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_Timeout
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_Timeout";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_Timeout]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UG_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_TimeStamp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getters do not depend on each other, so the order of the properties in this class
        /// has no effect on the SQL produced.
        /// </summary>
        public ComparisonOperator UG_WebAccess
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UG_WebAccess";
                else
                    m_queryBuilder.m_sqlString += "[UT_UseGroups_Icons].[UG_WebAccess]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
