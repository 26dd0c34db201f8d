/*
 * Turns property reads into pieces of SQL text held by a shared QueryBuilder. Each getter on the
 * three column-set classes appends one column name to the builder's m_sqlString and returns a
 * ComparisonOperator built on that same builder. The builder's m_queryType picks the form of the
 * name: table-qualified when it equals 2, bare for any other value. These classes store nothing
 * but the builder reference, so all state lives in the builder and the text grows in exactly the
 * order the properties are read. Reading one property twice appends its name twice.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Exposes the DOCU columns. When m_queryType is 2, a getter writes "DOCU." plus the column
    /// name. For DOC_Key, a builder holding "abc" ends up with "abcDOCU.DOC_Key" when m_queryType
    /// is 2, and with "abcDOC_Key" for any other query type.
    /// </summary>
    public class QDOCU
    {
        /// <summary>
        /// The only state of the class. It is the instance the caller passed in, and every
        /// ComparisonOperator the getters return shares it, so text appended through one of them is
        /// part of the same m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Keeps the given builder without checking it. If qb is null, construction succeeds, but
        /// the first property read throws NullReferenceException when it reads m_queryType.
        /// </summary>
        public QDOCU(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Like every property in these classes, reading it changes the builder. Evaluating it in a
        /// debugger watch, or logging its value, also appends the column name to the query text.
        /// </summary>
        public ComparisonOperator DOC_CreationDate
        {
            get
            {
                // Only the exact value 2 selects the qualified name. No space or separator is
                // written before the name, so the text already at the end of m_sqlString must
                // supply whatever delimiter is needed in front of the column.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_CreationDate";
                else
		            m_queryBuilder.m_sqlString += "DOC_CreationDate";
		        // A new ComparisonOperator is made on each read, but it receives the same builder.
		        // Whatever that object appends therefore lands directly after the column name
		        // written just above.
		        return new ComparisonOperator(m_queryBuilder);}
            // The setter ignores the assigned value and leaves the builder untouched. An
            // assignment to this property compiles but has no effect on the query text.
            set{}
        }
        public ComparisonOperator DOC_CreationTime
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_CreationTime";
                else
		            m_queryBuilder.m_sqlString += "DOC_CreationTime";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Creator
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Creator";
                else
		            m_queryBuilder.m_sqlString += "DOC_Creator";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Deleted";
                else
		            m_queryBuilder.m_sqlString += "DOC_Deleted";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Description";
                else
		            m_queryBuilder.m_sqlString += "DOC_Description";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_FileName
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_FileName";
                else
		            m_queryBuilder.m_sqlString += "DOC_FileName";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_FilePath
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_FilePath";
                else
		            m_queryBuilder.m_sqlString += "DOC_FilePath";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_FileType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_FileType";
                else
		            m_queryBuilder.m_sqlString += "DOC_FileType";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Foreign_REF";
                else
		            m_queryBuilder.m_sqlString += "DOC_Foreign_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_HostDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_HostDir_REF";
                else
		            m_queryBuilder.m_sqlString += "DOC_HostDir_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Key";
                else
		            m_queryBuilder.m_sqlString += "DOC_Key";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Memo";
                else
		            m_queryBuilder.m_sqlString += "DOC_Memo";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_MetaData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_MetaData";
                else
		            m_queryBuilder.m_sqlString += "DOC_MetaData";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        /// <summary>
        /// Reading DOC_PK and then another column with nothing appended between them runs the two
        /// names together, for example "DOC_PKDOC_Key", because no getter inserts a delimiter of
        /// its own.
        /// </summary>
        public ComparisonOperator DOC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_PK";
                else
		            m_queryBuilder.m_sqlString += "DOC_PK";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Preview
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Preview";
                else
		            m_queryBuilder.m_sqlString += "DOC_Preview";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Process
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Process";
                else
		            m_queryBuilder.m_sqlString += "DOC_Process";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Record_REF";
                else
		            m_queryBuilder.m_sqlString += "DOC_Record_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_SortOrder";
                else
		            m_queryBuilder.m_sqlString += "DOC_SortOrder";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Source
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Source";
                else
		            m_queryBuilder.m_sqlString += "DOC_Source";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_State";
                else
		            m_queryBuilder.m_sqlString += "DOC_State";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_SysData";
                else
		            m_queryBuilder.m_sqlString += "DOC_SysData";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_TableDir_REF";
                else
		            m_queryBuilder.m_sqlString += "DOC_TableDir_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_TestJournal
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_TestJournal";
                else
		            m_queryBuilder.m_sqlString += "DOC_TestJournal";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_TimeStamp";
                else
		            m_queryBuilder.m_sqlString += "DOC_TimeStamp";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator DOC_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Type";
                else
		            m_queryBuilder.m_sqlString += "DOC_Type";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        /// <summary>
        /// The qualified and bare spellings are separate string literals in every getter. A change
        /// to a column name has to be made in both branches, or the two query types will produce
        /// different columns.
        /// </summary>
        public ComparisonOperator DOC_Version
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOCU.DOC_Version";
                else
		            m_queryBuilder.m_sqlString += "DOC_Version";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
    }

    /// <summary>
    /// Gives the four SUBUSERX columns the same append-and-return pattern. With m_queryType 2,
    /// reading SUX_User_REF appends "SUBUSERX.SUX_User_REF"; with any other value it appends
    /// "SUX_User_REF".
    /// </summary>
    public class QSUBUSERX
    {
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores the builder unchecked, as QDOCU does. Several column-set objects built on one
        /// builder all append to the same m_sqlString, so one expression can mix columns from
        /// different tables.
        /// </summary>
        public QSUBUSERX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator SUX_PK
        {
            get
            {
                // The table prefix is a literal repeated in each getter of this class, not a
                // shared value. Renaming the table means editing every qualified literal here.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SUBUSERX.SUX_PK";
                else
		            m_queryBuilder.m_sqlString += "SUX_PK";
		        // Returning a ComparisonOperator on the same builder lets the next part of the
		        // expression continue in the text right after this column name.
		        return new ComparisonOperator(m_queryBuilder);}
            // Assigning a value does nothing here either; the query text changes only through the
            // getter.
            set{}
        }
        public ComparisonOperator SUX_Subscription_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SUBUSERX.SUX_Subscription_FK";
                else
		            m_queryBuilder.m_sqlString += "SUX_Subscription_FK";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator SUX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SUBUSERX.SUX_TimeStamp";
                else
		            m_queryBuilder.m_sqlString += "SUX_TimeStamp";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        /// <summary>
        /// Follows the same rule as the other columns. With m_queryType 2, a builder holding "abc"
        /// becomes "abcSUBUSERX.SUX_User_REF"; otherwise it becomes "abcSUX_User_REF".
        /// </summary>
        public ComparisonOperator SUX_User_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SUBUSERX.SUX_User_REF";
                else
		            m_queryBuilder.m_sqlString += "SUX_User_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
    }

    /// <summary>
    /// Exposes seven columns, qualified with "SECUDATAVALUES.". This prefix is taken from the
    /// literal in each getter, not from the class name. With m_queryType 2, reading UDV_Value
    /// appends "SECUDATAVALUES.UDV_Value".
    /// </summary>
    public class QSECUDV
    {
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Holds the builder passed in without a null check. A null builder surfaces only on the
        /// first property read, as a NullReferenceException.
        /// </summary>
        public QSECUDV(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator UDV_Deleted
        {
            get
            {
                // Any query type other than 2 gets the bare name. With a join of two tables that
                // share a column name, a bare name would depend on the SQL engine to resolve it,
                // so the qualified form matters whenever m_queryType is 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_Deleted";
                else
		            m_queryBuilder.m_sqlString += "UDV_Deleted";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator UDV_Field_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_Field_FK";
                else
		            m_queryBuilder.m_sqlString += "UDV_Field_FK";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator UDV_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_PK";
                else
		            m_queryBuilder.m_sqlString += "UDV_PK";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator UDV_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_Record_REF";
                else
		            m_queryBuilder.m_sqlString += "UDV_Record_REF";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator UDV_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_SysData";
                else
		            m_queryBuilder.m_sqlString += "UDV_SysData";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        public ComparisonOperator UDV_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_TimeStamp";
                else
		            m_queryBuilder.m_sqlString += "UDV_TimeStamp";
		        return new ComparisonOperator(m_queryBuilder);}
            set{}
        }
        /// <summary>
        /// With m_queryType not equal to 2 and a builder holding "abc", reading UDV_Value leaves
        /// "abcUDV_Value" in m_sqlString.
        /// </summary>
        public ComparisonOperator UDV_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SECUDATAVALUES.UDV_Value";
                else
		            m_queryBuilder.m_sqlString += "UDV_Value";
		        // As in every getter, the returned object is new on each read but carries the same
		        // builder, so the column just written stays ahead of whatever is appended next.
		        return new ComparisonOperator(m_queryBuilder);}
            // The empty setter keeps the property assignable in syntax only; the stored query text
            // is never affected by an assignment.
            set{}
        }
    }
}
