/*
 * Builds SQL text one column at a time for columns that carry the CE_ prefix. Each property read
 * appends that column's bracketed name to the shared QueryBuilder's m_sqlString. It then returns a
 * ComparisonOperator bound to the same builder, so a column read chains straight into whatever
 * that operator adds. The name is qualified with the alias "C." unless the builder's m_queryType
 * is 2, in which case the bare bracketed name is written. All state lives in the builder, so the
 * order in which properties are read is the order the names appear in the SQL.
 */
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary >
    /// 属性の拡張属性
    /// <para/>クエリ子
    /// </summary >
    public class QCHAREXT
    {
        /// <summary>
        /// The builder passed to the constructor. Every getter writes into its m_sqlString and
        /// reads its m_queryType, so this object and every ComparisonOperator it returns act on one
        /// growing string.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary >
        /// Constructor
        /// </summary >
        /// <param  name="qb">queryBuilder</param >
        public QCHAREXT(QueryBuilder qb)
        {
            // Stores the reference as given, with no null check; a null builder only fails, with a
            // null reference, on the first property read.
            this.m_queryBuilder = qb;
        }

        /// <summary >CE_AltCode</summary >
        public ComparisonOperator CE_AltCode
        {
            // Assigning to any of these properties does nothing: the setters neither store a value
            // nor append text, so only reads change the query.
            set{}
            // Each read appends text, so reading the property twice, including from a debugger
            // watch, writes the column name twice.
            get
            {
                // With m_queryType 2 the column is written unqualified; any other value, including
                // 0 or a negative number, takes the else branch and adds the C alias. Both forms
                // have a leading and a trailing space, so the name never fuses with the text
                // around it.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_AltCode] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_AltCode] ";

                // Each read creates a new ComparisonOperator around the same builder instance, so
                // whatever it appends lands directly after the column name.
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_AutoPicture</summary >
        public ComparisonOperator CE_AutoPicture
        {
            set{}
            get
            {
                // Worked example: if m_sqlString is "WHERE" and m_queryType is 2, it becomes
                // "WHERE [CE_AutoPicture] "; with m_queryType 1 it becomes "WHERE
                // C.[CE_AutoPicture] ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_AutoPicture] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_AutoPicture] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_BaseCode_FK</summary >
        public ComparisonOperator CE_BaseCode_FK
        {
            set{}
            get
            {
                // The two literals differ only by the "C." prefix, so renaming the column means
                // editing both branches, or one query mode will refer to the old name.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_BaseCode_FK] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_BaseCode_FK] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Catalog_FK</summary >
        public ComparisonOperator CE_Catalog_FK
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Catalog_FK] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Catalog_FK] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_CharExt_REF</summary >
        public ComparisonOperator CE_CharExt_REF
        {
            set{}
            get
            {
                // The getters share one pattern and differ only in their column literal, so
                // CE_CharExt_REF behaves exactly like CE_AltCode apart from the text written.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_CharExt_REF] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_CharExt_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_ChildCaption</summary >
        public ComparisonOperator CE_ChildCaption
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_ChildCaption] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_ChildCaption] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_CloseCode</summary >
        public ComparisonOperator CE_CloseCode
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_CloseCode] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_CloseCode] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Code</summary >
        public ComparisonOperator CE_Code
        {
            set{}
            get
            {
                // Reading CE_Catalog_FK and then CE_Code with nothing in between yields "
                // C.[CE_Catalog_FK]  C.[CE_Code] ", with two spaces between the names because a
                // trailing space meets a leading one.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Code] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Code] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_CodeClass</summary >
        public ComparisonOperator CE_CodeClass
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_CodeClass] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_CodeClass] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Construction</summary >
        public ComparisonOperator CE_Construction
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Construction] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Construction] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Deleted</summary >
        public ComparisonOperator CE_Deleted
        {
            set{}
            get
            {
                // The text is appended as soon as the getter runs, so a read whose returned
                // operator is discarded still leaves " [CE_Deleted] " or " C.[CE_Deleted] " in the
                // string.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Deleted] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Deleted] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Follower</summary >
        public ComparisonOperator CE_Follower
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Follower] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Follower] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Item</summary >
        public ComparisonOperator CE_Item
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Item] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Item] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Level</summary >
        public ComparisonOperator CE_Level
        {
            set{}
            get
            {
                // m_queryType is checked on every read, not stored here, so changing it on the
                // builder between two reads switches the qualification for the later read only.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Level] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Level] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_ObsText</summary >
        public ComparisonOperator CE_ObsText
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_ObsText] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_ObsText] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_ObsText2</summary >
        public ComparisonOperator CE_ObsText2
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_ObsText2] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_ObsText2] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Ordinal</summary >
        public ComparisonOperator CE_Ordinal
        {
            set{}
            get
            {
                // The check is an exact equality with 2; values such as 3 or 20 fall to the
                // qualified form just as 0 does.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Ordinal] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Ordinal] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_PK</summary >
        public ComparisonOperator CE_PK
        {
            set{}
            get
            {
                // Worked example: starting from an empty m_sqlString with m_queryType 0, this read
                // leaves " C.[CE_PK] ", eleven characters including both padding spaces.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_PK] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_PK] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Remarks</summary >
        public ComparisonOperator CE_Remarks
        {
            set{}
            get
            {
                // No escaping is needed because the bracketed name is a fixed literal; nothing
                // from the caller enters the text at this step.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Remarks] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Remarks] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_SortOrder</summary >
        public ComparisonOperator CE_SortOrder
        {
            set{}
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_SortOrder] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_SortOrder] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_SysData</summary >
        public ComparisonOperator CE_SysData
        {
            set{}
            get
            {
                // As with every column here, the returned operator shares the builder, so chaining
                // further reads onto the result keeps extending this same m_sqlString.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_SysData] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_SysData] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_TimeStamp</summary >
        public ComparisonOperator CE_TimeStamp
        {
            set{}
            get
            {
                // With m_queryType 2 and m_sqlString "SELECT", this read gives "SELECT
                // [CE_TimeStamp] "; the returned operator then continues from that text.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_TimeStamp] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_TimeStamp] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_Translation_ID</summary >
        public ComparisonOperator CE_Translation_ID
        {
            set{}
            get
            {
                // The square brackets around each name are kept in both branches, so the written
                // column text is the same bracketed identifier whether or not the alias precedes
                // it.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_Translation_ID] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_Translation_ID] ";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary >CE_TypeFlags</summary >
        public ComparisonOperator CE_TypeFlags
        {
            set{}
            get
            {
                // To add a column, copy this getter and change the literal in both branches,
                // leaving the padding spaces and the returned ComparisonOperator unchanged, so
                // that mixed reads stay spaced and chainable.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " [CE_TypeFlags] ";
                else
                    m_queryBuilder.m_sqlString += " C.[CE_TypeFlags] ";

                // Returns a new operator even though nothing else in the class keeps it; the
                // builder reference inside it is what carries the query forward.
                return new ComparisonOperator(m_queryBuilder);
            }
        }
    }
}
