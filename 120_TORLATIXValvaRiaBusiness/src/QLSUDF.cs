/*
 * Appends column names to a shared query builder's SQL text as one step of a fluent chain. Each
 * property getter reads m_queryType on the QueryBuilder given to the constructor. It then appends
 * to the end of m_sqlString either the plain column name or that name prefixed with "Target_".
 * Finally it returns a new ComparisonOperator over the same builder so the caller can carry on the
 * expression. Column names come from UDFOpformwindowcolumns, except V_UDF_Source, which uses
 * VOpFormWindowColumns. Reading a property changes the builder, so the order of reads fixes the
 * order of names in the SQL.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no SQL of its own; every change lands in the wrapped QueryBuilder, so this object and
    /// each ComparisonOperator it returns all write into that one builder's m_sqlString.
    /// </summary>
    public class QLSUDF
    {
        /// <summary>
        /// Read by every getter and passed to every ComparisonOperator returned below; the class
        /// never replaces it after construction.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /*************************************************************************/
        public QLSUDF(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // Stored as given with no null check, so a null builder only fails later, with a
            // NullReferenceException, when a getter touches m_queryType.
            m_queryBuilder = qb;
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Caption
        {
            get
            {
                // Only a query type of exactly 2 selects the prefixed name; any other value,
                // including 0 or a negative number, takes the plain branch. Example: with
                // m_sqlString ending in "WHERE " and m_queryType 2, reading this property leaves
                // it ending in "WHERE Target_" followed by the value of FieldNameCaption.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameCaption;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameCaption;

                // A fresh ComparisonOperator is made on every read, but each one is given this
                // same builder, so it continues the same SQL string rather than starting a new
                // one.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and discarded; the property exists only for its getter's
            // side effect on the builder.
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Class_FK
        {
            get
            {
                // Nothing is inserted before the name, so any space, comma or keyword that must
                // separate it from earlier text has to be at the end of m_sqlString already.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameClass_Fk;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameClass_Fk;

                // Same pattern as UDF_Caption; only the constant taken from UDFOpformwindowcolumns
                // differs.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Column_ID
        {
            get
            {
                // "Target_" is joined to the name with no separator, so the prefixed column is a
                // single identifier such as "Target_" plus FieldNameColumnId.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameColumnId;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameColumnId;

                // The returned operator sees the builder with this column name already appended.
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_DataSource
        {
            get
            {
                // The getter is not idempotent: reading UDF_DataSource twice, even from a debugger
                // watch, appends the name twice.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameDatasource;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameDatasource;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_DataType
        {
            get
            {
                // m_queryType is read fresh on each access, so changing it between two reads makes
                // one name prefixed and the other plain within the same SQL string.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameDatatype;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameDatatype;

                return new ComparisonOperator(m_queryBuilder);
            }
            // Discards any value assigned, as with every other setter here.
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Default
        {
            get
            {
                // With a query type other than 2, FieldNameDefault is appended unchanged.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameDefault;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameDefault;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Deleted
        {
            get
            {
                // Only the column name is written here; whatever follows it in the SQL is left to
                // the returned ComparisonOperator.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameDeleted;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameDeleted;

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Format
        {
            get
            {
                // Appends FieldNameFormat, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameFormat;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameFormat;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Length
        {
            get
            {
                // Appends FieldNameLength, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameLength;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameLength;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Mandatory
        {
            get
            {
                // Appends FieldNameMandatory, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameMandatory;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameMandatory;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Mask
        {
            get
            {
                // Appends FieldNameMask, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameMask;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameMask;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_PK
        {
            get
            {
                // Appends FieldNamePk, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNamePk;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNamePk;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_RangeFrom
        {
            get
            {
                // Appends FieldNameRangefrom; a range test on both bounds needs two separate
                // reads, this one and UDF_RangeTo, each adding its own name.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameRangefrom;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameRangefrom;

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_RangeTo
        {
            get
            {
                // Appends FieldNameRangeto, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameRangeto;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameRangeto;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_ReadOnly
        {
            get
            {
                // Appends FieldNameReadonly, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameReadonly;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameReadonly;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_SortOrder
        {
            get
            {
                // Appends FieldNameSortorder, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameSortorder;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameSortorder;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Steps
        {
            get
            {
                // Appends FieldNameSteps, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameSteps;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameSteps;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_SysData
        {
            get
            {
                // Appends FieldNameSysdata, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameSysdata;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameSysdata;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_TableDir_REF
        {
            get
            {
                // Appends FieldNameTableDirRef, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameTableDirRef;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameTableDirRef;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_TimeStamp
        {
            get
            {
                // Appends FieldNameTimestamp, prefixed only when m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameTimestamp;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameTimestamp;

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /*************************************************************************/
        public ComparisonOperator UDF_Visible
        {
            get
            {
                // Appends FieldNameVisible; this is the last property that draws on
                // UDFOpformwindowcolumns.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + UDFOpformwindowcolumns.FieldNameVisible;
                else
                    m_queryBuilder.m_sqlString += UDFOpformwindowcolumns.FieldNameVisible;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /*************************************************************************/
        // VIEW FIELDS
        /*************************************************************************/
        public ComparisonOperator V_UDF_Source
        {
            get
            {
                // Same branching as the properties above, but the name comes from
                // VOpFormWindowColumns, so with m_queryType 2 the appended text is "Target_"
                // followed by that class's FieldNameSource.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Target_" + VOpFormWindowColumns.FieldNameSource;
                else
                    m_queryBuilder.m_sqlString += VOpFormWindowColumns.FieldNameSource;

                // Like the other getters, it passes on the same builder, so view and table column
                // names can be mixed within one chain.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Discards any value assigned, like every other setter in the class.
            set { }
        }
    }
}
