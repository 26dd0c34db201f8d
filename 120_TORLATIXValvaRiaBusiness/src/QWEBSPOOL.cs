/*
 * Builds SQL text through fluent column accessors. Each property read appends one bracketed column
 * name to the shared QueryBuilder's m_sqlString, then returns a ComparisonOperator built on that
 * same builder so the caller can carry on the expression. QWEBSPOOL exposes the WS_ columns and
 * QCATUX the CUX_ columns. The builder passed to the constructor is the only state either class
 * holds, so the text grows in the exact order properties are read. Setters discard their value.
 */
using System.Data.SqlServerCe; 
using TORLATIX.ValvaRia.Data;


namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Every getter changes the builder's text, so reading a property only to look at it also
    /// alters the query being built.
    /// </summary>
    public class QWEBSPOOL
    {
        /// <summary>
        /// The builder every getter appends to. It is assigned only in the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores qb as given. If qb is null, nothing fails here; the first property read then
        /// throws a NullReferenceException on m_queryBuilder.m_queryType.
        /// </summary>
        public QWEBSPOOL(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #region Fields ( 11 )

        /// <summary>
        /// Reading this appends "[WS_Deleted]". For example, if m_sqlString ends in "WHERE ", it
        /// afterwards ends in "WHERE [WS_Deleted]".
        /// </summary>
        public ComparisonOperator WS_Deleted
        {
            get
            {
                // Both branches append the same text, here and in every other getter in this
                // document, so m_queryType never changes what is written.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_Deleted]";
                else
                    m_queryBuilder.m_sqlString += "[WS_Deleted]";
                // Each read makes a new ComparisonOperator on this same builder, so whatever it
                // adds follows directly after the column name just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The value is ignored and the builder is left unchanged, so assigning to the property
            // has no effect on the query.
            set
            { }
        }

        /// <summary>
        /// No space or separator is added before "[WS_Job_ID]", so any keyword or operator that
        /// must come before it has to be in m_sqlString already.
        /// </summary>
        public ComparisonOperator WS_Job_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_Job_ID]";
                else
                    m_queryBuilder.m_sqlString += "[WS_Job_ID]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        /// <summary>
        /// Appends "[WS_PK]". Reading this twice in a row would write the name twice with nothing
        /// in between.
        /// </summary>
        public ComparisonOperator WS_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_PK]";
                else
                    m_queryBuilder.m_sqlString += "[WS_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_Remarks
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_Remarks]";
                else
                    m_queryBuilder.m_sqlString += "[WS_Remarks]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_ReportType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_ReportType]";
                else
                    m_queryBuilder.m_sqlString += "[WS_ReportType]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_Session_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_Session_ID]";
                else
                    m_queryBuilder.m_sqlString += "[WS_Session_ID]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        /// <summary>
        /// Appends "[WS_SpoolDate]". Any value it is compared with is added through the returned
        /// ComparisonOperator, not here.
        /// </summary>
        public ComparisonOperator WS_SpoolDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_SpoolDate]";
                else
                    m_queryBuilder.m_sqlString += "[WS_SpoolDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_SysData]";
                else
                    m_queryBuilder.m_sqlString += "[WS_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[WS_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator WS_User_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_User_ID]";
                else
                    m_queryBuilder.m_sqlString += "[WS_User_ID]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        /// <summary>
        /// Last WS_ accessor. It follows the same append-then-return pattern as the ones above.
        /// </summary>
        public ComparisonOperator WS_WebDavPath
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[WS_WebDavPath]";
                else
                    m_queryBuilder.m_sqlString += "[WS_WebDavPath]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        #endregion
    }

    /// <summary>
    /// Same pattern as QWEBSPOOL, for CUX_ columns. A QCATUX and a QWEBSPOOL built on one builder
    /// write into the same m_sqlString, and their names appear in the order they are read.
    /// </summary>
    public class QCATUX
    {
        /// <summary>
        /// The builder shared with the returned ComparisonOperator objects. It is set once in the
        /// constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps qb unchanged. A null builder only shows up when a getter is first read.
        /// </summary>
        public QCATUX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #region Fields ( 6 )

        /// <summary>
        /// Appends "[CUX_CatalogDir_FK]" to the end of the current SQL text.
        /// </summary>
        public ComparisonOperator CUX_CatalogDir_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_CatalogDir_FK]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_CatalogDir_FK]";
                // The returned operator carries the same builder, which lets calls chain like
                // CUX_CatalogDir_FK followed by a comparison.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning has no effect. Only reads change the query.
            set
            { }
        }

        /// <summary>
        /// Appends "[CUX_ExpirationDate]"; the returned operator supplies the comparison that
        /// follows it.
        /// </summary>
        public ComparisonOperator CUX_ExpirationDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_ExpirationDate]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_ExpirationDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator CUX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_PK]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator CUX_StartDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_StartDate]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_StartDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        public ComparisonOperator CUX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        /// <summary>
        /// Appends "[CUX_User_FK]", the last CUX_ column offered here.
        /// </summary>
        public ComparisonOperator CUX_User_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CUX_User_FK]";
                else
                    m_queryBuilder.m_sqlString += "[CUX_User_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        #endregion
    }
}
