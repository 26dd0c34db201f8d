/*
 * Builds SQL text for conditions on two record types by appending column references to a
 * QueryBuilder that callers share. Each property read appends one column expression to the
 * builder's m_sqlString and returns a new ComparisonOperator on the same builder, so the
 * comparison text follows the column. When the builder's m_queryType equals QUERY_TYPE_VISIBLE,
 * the bare visible column name is appended. Otherwise the column is qualified with a table alias,
 * OC for QOBJCLASS and H for QLSHIST, and some flag columns are wrapped in a CASE expression.
 * Every read has a side effect, so two reads append the column twice, and the order of reads sets
 * the order of the SQL text.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps only a builder reference, so several QOBJCLASS or QLSHIST wrappers built on one
    /// QueryBuilder all append to that builder's single SQL string.
    /// </summary>
    public class QOBJCLASS
    {
        /// <summary>
        /// Both m_sqlString and m_queryType are read and changed through this reference; if the
        /// constructor receives null, every getter throws NullReferenceException when it first
        /// touches the builder.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;
        
        /// <summary>
        /// Keeps the reference rather than a snapshot, so a later change to the builder's
        /// m_queryType changes what each getter appends.
        /// </summary>
        public QOBJCLASS(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// "Area Code" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_Area
        {
            get
            {
                // Example: in visible mode this appends "OC_Area", otherwise "OC.OC_Area". Nothing
                // is added before or after, so any spaces, commas or logical operators between
                // terms must already be in m_sqlString or be written by the caller.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_Area";
                else
                    m_queryBuilder.m_sqlString += "OC.OC_Area";
                // The returned operator continues the same builder's string, so it should be used
                // right away, before anything else appends text.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property leaves the builder unchanged; only reading it appends SQL.
            set
            {
            }
        }

        /// <summary>
        /// "Class" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_Class
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_Class";
                else
                    m_queryBuilder.m_sqlString += "OC.OC_Class";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Deleted" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_Deleted
        {
            get
            {
                // Outside visible mode the stored flag becomes text: 'y' gives 'true', and any
                // other value gives 'false', NULL included, because NULL never matches WHEN 'y'. A
                // comparison on this term must use the string literals 'true' or 'false'. In
                // visible mode the bare column is compared as it stands.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_Deleted";
                else
                    m_queryBuilder.m_sqlString += "(CASE OC.OC_Deleted WHEN 'y' THEN 'true' ELSE 'false' END)";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Key" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_Key
        {
            get
            {
                // Uses the same 'y'-to-'true' CASE mapping as OC_Deleted, so the same literal
                // values apply to comparisons on this key flag.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_Key";
                else
                    m_queryBuilder.m_sqlString += "(CASE OC.OC_Key WHEN 'y' THEN 'true' ELSE 'false' END)";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "PK" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_PK
        {
            get
            {
                // Primary key reference; a plain alias-qualified column with no mapping, so its
                // values are compared unchanged.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_PK";
                else
                    m_queryBuilder.m_sqlString += "OC.OC_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Sort Order" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_SortOrder
        {
            get
            {
                // In visible mode this appends "OC_SortOrder", otherwise "OC.OC_SortOrder".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "OC.OC_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "System Data" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_SysData
        {
            get
            {
                // Another flag column mapped through the CASE expression; a row whose OC_SysData
                // is NULL or anything other than 'y' compares as 'false'.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_SysData";
                else
                    m_queryBuilder.m_sqlString += "(CASE OC.OC_SysData WHEN 'y' THEN 'true' ELSE 'false' END)";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Time stamp" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_TimeStamp
        {
            get
            {
                // The two modes use different column names: the visible name is "OC_TimeStamp",
                // but the qualified form is "OC.timestamp", not "OC.OC_TimeStamp".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "OC.timestamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Type" attribute of OBJCLASS
        /// </summary>
        public ComparisonOperator OC_Type
        {
            get
            {
                // In visible mode this appends "OC_Type", otherwise "OC.OC_Type".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "OC_Type";
                else
                    m_queryBuilder.m_sqlString += "OC.OC_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as QOBJCLASS with the alias H. Several of its properties map a
    /// visible name to a differently spelled underlying column, so the visible spelling cannot be
    /// used as the qualified one.
    /// </summary>
    public class QLSHIST
    {
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Stores the shared builder; as with QOBJCLASS, appends from this wrapper mix with those
        /// of any other wrapper on the same builder.
        /// </summary>
        public QLSHIST(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// "Concerning" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Concerning
        {
            get
            {
                // The names differ: in visible mode this appends "H_Concerning", but otherwise it
                // references column H_Content_History.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Concerning";
                else
                    m_queryBuilder.m_sqlString += "H.H_Content_History";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Address client" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Contact_REF
        {
            get
            {
                // Both forms keep the name H_Contact_REF; only the alias prefix is added outside
                // visible mode.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Contact_REF";
                else
                    m_queryBuilder.m_sqlString += "H.H_Contact_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Deleted" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Deleted
        {
            get
            {
                // In the non-visible form, 'y' becomes 'true' and every other value, NULL
                // included, becomes 'false'.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Deleted";
                else
                    m_queryBuilder.m_sqlString += "(CASE H.H_Deleted WHEN 'y' THEN 'true' ELSE 'false' END)";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Inserting date" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_EnteringDate
        {
            get
            {
                // The underlying column name has an extra underscore: "H_EnteringDate" in visible
                // mode becomes "H.H_Entering_Date" otherwise.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_EnteringDate";
                else
                    m_queryBuilder.m_sqlString += "H.H_Entering_Date";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "FK Sectionlateral" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_LateralSection_FK
        {
            get
            {
                // Foreign-key column appended as-is, with only the alias prefix added outside
                // visible mode.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_LateralSection_FK";
                else
                    m_queryBuilder.m_sqlString += "H.H_LateralSection_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Memo" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Memo
        {
            get
            {
                // In visible mode this appends "H_Memo", otherwise "H.H_Memo".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Memo";
                else
                    m_queryBuilder.m_sqlString += "H.H_Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Inserter" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_PersonEntering
        {
            get
            {
                // As with the entering date, the qualified column is spelled H_Person_Entering,
                // not H_PersonEntering.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_PersonEntering";
                else
                    m_queryBuilder.m_sqlString += "H.H_Person_Entering";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "PK" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_PK
        {
            get
            {
                // Primary key of this record type; a plain column reference whose values are
                // compared unchanged.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_PK";
                else
                    m_queryBuilder.m_sqlString += "H.H_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }        

        /// <summary>
        /// "Responsible" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Responsible
        {
            get
            {
                // In visible mode this appends "H_Responsible", otherwise "H.H_Responsible".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Responsible";
                else
                    m_queryBuilder.m_sqlString += "H.H_Responsible";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "ShortText" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_ShortText
        {
            get
            {
                // In visible mode this appends "H_ShortText", otherwise "H.H_ShortText".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_ShortText";
                else
                    m_queryBuilder.m_sqlString += "H.H_ShortText";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Sort Order" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_SortOrder
        {
            get
            {
                // In visible mode this appends "H_SortOrder", otherwise "H.H_SortOrder".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "H.H_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Status" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Status
        {
            get
            {
                // In visible mode this appends "H_Status", otherwise "H.H_Status".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Status";
                else
                    m_queryBuilder.m_sqlString += "H.H_Status";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "SystemData" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_SysData
        {
            get
            {
                // Flag column mapped to 'true' or 'false' text outside visible mode, the same way
                // as H_Deleted.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_SysData";
                else
                    m_queryBuilder.m_sqlString += "(CASE H.H_SysData WHEN 'y' THEN 'true' ELSE 'false' END)";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Time stamp" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_TimeStamp
        {
            get
            {
                // Unlike OC_TimeStamp, the qualified form keeps the visible spelling,
                // H.H_TimeStamp.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "H.H_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Type" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_Type
        {
            get
            {
                // In visible mode this appends "H_Type", otherwise "H.H_Type".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_Type";
                else
                    m_queryBuilder.m_sqlString += "H.H_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// "Valid Through" attribute of LS_HISTORIE
        /// </summary>
        public ComparisonOperator H_ValidThrough
        {
            get
            {
                // The names differ: in visible mode this appends "H_ValidThrough", but otherwise
                // it appends "H.H_Valid_Through".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryTypeDefinition.QUERY_TYPE_VISIBLE)
                    m_queryBuilder.m_sqlString += "H_ValidThrough";
                else
                    m_queryBuilder.m_sqlString += "H.H_Valid_Through";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
