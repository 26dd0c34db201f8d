using System;
using System.Data.SqlClient;

using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sql creator implemantation for Document
    /// </summary>
    public class QMDOCU
    {

        /// <summary>
        /// Shared with every other accessor built on the same QueryBuilder, so each property read
        /// here appends to the one query string held by that builder.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qb">Global query string
        /// and table list</param>
        public QMDOCU(QueryBuilder qb)
        {
            // The null assignment is replaced at once by the next line, so the field ends up
            // holding exactly the builder passed in, and a null qb is stored without a check. In
            // that case the first column accessor that is read throws a NullReferenceException.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Add's column CreationDate to the query
        /// </summary>
        public ComparisonOperator DOC_CreationDate
        {
            // Reading this getter changes the query text: it appends the column name every time it
            // runs, so a debugger watch, a logging call or a second read adds the column again. In
            // select mode the text gets a trailing space, so a select condition reads as
            // "DOC.[CreationDate] " followed by the operator, while other query types get
            // "[CreationDate]" with no space after it.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[CreationDate] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[CreationDate]";

                // A new ComparisonOperator is made on every read and is handed the same builder,
                // so the condition it writes lands directly after the column name just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter does nothing, so an assignment to this property compiles and runs but
            // leaves the query unchanged.
            set { }
        }

        /// <summary>
        /// Add's column CreationTime to the query
        /// </summary>
        public ComparisonOperator DOC_CreationTime
        {
            // A query type of 2 is the only value that gets the DOC alias prefix and the trailing
            // space; every other value takes the bare bracketed name, as in the CreationDate
            // accessor.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[CreationTime] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[CreationTime]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Creator to the query
        /// </summary>
        public ComparisonOperator DOC_Creator
        {
            // Only the column name differs from the accessors above. Creator is appended as
            // "DOC.[Creator] " for query type 2 and as "[Creator]" otherwise.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Creator] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Creator]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Deleted to the query
        /// </summary>
        public ComparisonOperator DOC_Deleted
        {
            // The column name is bracketed in both branches, so the text stays valid SQL even
            // where the name could collide with a keyword.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Deleted] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Deleted]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Description to the query
        /// </summary>
        public ComparisonOperator DOC_Description
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Description] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Description]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column FileName to the query
        /// </summary>
        public ComparisonOperator DOC_FileName
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[FileName] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[FileName]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column FilePath to the query
        /// </summary>
        public ComparisonOperator DOC_FilePath
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[FilePath] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[FilePath]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column FileType to the query
        /// </summary>
        public ComparisonOperator DOC_FileType
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[FileType] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[FileType]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Foreign_REF to the query
        /// </summary>
        public ComparisonOperator DOC_Foreign_REF
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Foreign_REF] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Foreign_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column HostDir_REF to the query
        /// </summary>
        public ComparisonOperator DOC_HostDir_REF
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[HostDir_REF] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[HostDir_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Key to the query
        /// </summary>
        public ComparisonOperator DOC_Key
        {
            // Key is a reserved word in SQL Server. The brackets added in both branches are what
            // let it be used as a plain column name, so they must be kept if this text is ever
            // changed.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Key] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Key]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Memo to the query
        /// </summary>
        public ComparisonOperator DOC_Memo
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Memo] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Memo]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column MetaData to the query
        /// </summary>
        public ComparisonOperator DOC_MetaData
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[MetaData] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[MetaData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column PK to the query
        /// </summary>
        public ComparisonOperator DOC_PK
        {
            // The select form relies on the query text that comes before it having defined the
            // alias DOC for this table; the bare form is written with no alias at all.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[PK] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Preview to the query
        /// </summary>
        public ComparisonOperator DOC_Preview
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Preview] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Preview]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Process to the query
        /// </summary>
        public ComparisonOperator DOC_Process
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Process] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Process]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Record_REF to the query
        /// </summary>
        public ComparisonOperator DOC_Record_REF
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Record_REF] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Record_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column SortOrder to the query
        /// </summary>
        public ComparisonOperator DOC_SortOrder
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[SortOrder] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[SortOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Source to the query
        /// </summary>
        public ComparisonOperator DOC_Source
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Source] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Source]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column State to the query
        /// </summary>
        public ComparisonOperator DOC_State
        {
            // State is bracketed for the same reason as Key, so it is read as a column name and
            // not taken as a keyword.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[State] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[State]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column SysData to the query
        /// </summary>
        public ComparisonOperator DOC_SysData
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[SysData] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column TableDir_REF to the query
        /// </summary>
        public ComparisonOperator DOC_TableDir_REF
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[TableDir_REF] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[TableDir_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column TestJournal to the query
        /// </summary>
        public ComparisonOperator DOC_TestJournal
        {
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[TestJournal] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[TestJournal]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column TimeStamp to the query
        /// </summary>
        public ComparisonOperator DOC_TimeStamp
        {
            // The bare form has no trailing space, so any separator between this column and the
            // text that follows is left to the code that writes next.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[TimeStamp] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[TimeStamp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Type to the query
        /// </summary>
        public ComparisonOperator DOC_Type
        {
            // The brackets keep Type and the other bracketed names read as column identifiers in
            // both the select and the non-select form.
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Type] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Add's column Version to the query
        /// </summary>
        public ComparisonOperator DOC_Version
        {
            // Each read of a column accessor appends once. For example, reading DOC_PK and then
            // DOC_Version in select mode, with a condition written in between, yields "DOC.[PK] ",
            // then the condition text, then "DOC.[Version] ".
            get
            {
                // selecta
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DOC.[Version] ";
                // insert
                else
                    m_queryBuilder.m_sqlString += "[Version]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

    }
}
