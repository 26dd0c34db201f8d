/*
 * Column names get appended to a shared QueryBuilder's SQL text through property reads, and each
 * read hands back a ComparisonOperator bound to that same builder so the caller can carry on with
 * the clause. Every getter in QPARAMX and QDAT follows one pattern. It checks the builder's
 * m_queryType against SQLQueryType.Select, appends the matching constant from QPARAM or
 * QDAT_SELECT for a select, or from QPARAM_MOD or QDAT_MOD for any other query type, then wraps
 * the builder in a new ComparisonOperator. Reading a property is therefore a mutation of
 * m_sqlString, and the order of reads is the order in which names land in the SQL text.
 */
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data;

namespace TORLATIX.ValvaRia.Business
{
    #region querybuilder field extension class
   
    /// <summary>
    /// Exposes one ComparisonOperator-returning property per PX_ column, each choosing between the
    /// QPARAM and QPARAM_MOD spelling of that column according to the builder's current query type.
    /// </summary>
    public class QPARAMX
    {
        /// <summary>
        /// The single builder whose m_queryType every getter reads and whose m_sqlString every
        /// getter appends to; the ComparisonOperator returned by each getter is given this same
        /// builder.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps qb as given without checking it, so a null qb is accepted here and the first
        /// property read then throws NullReferenceException when it reads m_queryType.
        /// </summary>
        public QPARAMX(QueryBuilder qb)
        {            
            m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// For example, with m_queryType equal to (int)SQLQueryType.Select and m_sqlString holding
        /// S, reading this leaves S + QPARAM.PX_BaseCode_FK; with any other query type it leaves S
        /// + QPARAM_MOD.PX_BaseCode_FK.
        /// </summary>
        public ComparisonOperator PX_BaseCode_FK
        {
            get
            {
                // The enum is cast to int because m_queryType is compared as an integer; only
                // exact equality with Select picks the select name, and every other value,
                // including ones outside the enum, falls to the modify branch.
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_BaseCode_FK;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_BaseCode_FK;
                // The operator is built after the append, so it receives a builder whose SQL text
                // already ends with this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read appends again, so evaluating this property twice, even only to inspect it,
        /// puts the column into m_sqlString twice.
        /// </summary>
        public ComparisonOperator PX_CharExt_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_CharExt_FK;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_CharExt_FK;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The select-or-modify choice is made at the moment of the read, so if the builder's query
        /// type changes between reads, one SQL string can hold names from both QPARAM and
        /// QPARAM_MOD.
        /// </summary>
        public ComparisonOperator PX_ClockType
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_ClockType;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_ClockType;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Nothing separates this name from the text already in m_sqlString; whatever came before
        /// must already end with whatever separator or keyword the SQL needs.
        /// </summary>
        public ComparisonOperator PX_Column_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Column_ID;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Column_ID;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Default
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Default;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Default;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Like the other getters, this returns a fresh ComparisonOperator on every read rather
        /// than a cached one; each instance shares the same underlying builder.
        /// </summary>
        public ComparisonOperator PX_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Deleted;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Deleted;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_DisplayFmt
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_DisplayFmt;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_DisplayFmt;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_InputFmt
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_InputFmt;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_InputFmt;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter adds only the column name; no value or operator is written here, so the
        /// clause is incomplete until the caller continues through the returned ComparisonOperator.
        /// </summary>
        public ComparisonOperator PX_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Length;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Length;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_LinkedTo_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_LinkedTo_REF;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_LinkedTo_REF;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_ListClass_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_ListClass_ID;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_ListClass_ID;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Mandatory
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Mandatory;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Mandatory;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Param_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Param_FK;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Param_FK;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The select or modify spelling of the key column comes from the same two constant sets as
        /// the other properties, so a change to how the key is named belongs in QPARAM and
        /// QPARAM_MOD, not here.
        /// </summary>
        public ComparisonOperator PX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_PK;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_PK;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Precision
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Precision;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Precision;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_RangeFrom
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_RangeFrom;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_RangeFrom;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_RangeTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_RangeTo;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_RangeTo;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Steps
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Steps;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Steps;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_SysData;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_SysData;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Works the same way as the other getters: one conditional append followed by one new
        /// ComparisonOperator, with no other change to the builder.
        /// </summary>
        public ComparisonOperator PX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_TimeStamp;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_TimeStamp;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PX_Visible
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QPARAM.PX_Visible;
                else
                    m_queryBuilder.m_sqlString += QPARAM_MOD.PX_Visible;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }

    /// <summary>
    /// Plays the same role as QPARAMX for the DAT_ columns, but takes the select spelling from
    /// QDAT_SELECT instead of QPARAM and the other spelling from QDAT_MOD.
    /// </summary>
    public class QDAT
    {
        /// <summary>
        /// Holds the builder whose state all DAT_ getters read and extend; a QPARAMX and a QDAT
        /// built on one builder write into the same m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// As with QPARAMX, qb is stored without a null check, and a null value only shows up as a
        /// NullReferenceException on the first property read.
        /// </summary>
        public QDAT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }



        /// <summary>
        /// With a select query, S becomes S + QDAT_SELECT.DAT_Collective; otherwise it becomes S +
        /// QDAT_MOD.DAT_Collective, and the returned operator continues on that builder.
        /// </summary>
        public ComparisonOperator DAT_Collective
        {
            get
            {
                // Insert, update, delete or any other non-Select type all share the QDAT_MOD name;
                // there is no separate branch per modifying query type.
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Collective;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Collective;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Deleted;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Deleted;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Description;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Description;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this key property during a select adds the QDAT_SELECT form, so a WHERE on the
        /// primary key and a modifying statement on it can spell the column differently.
        /// </summary>
        public ComparisonOperator DAT_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_PK;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_PK;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_Profile_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Profile_FK;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Profile_FK;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_SortOrder;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_SortOrder;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_SysData;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_SysData;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The append is plain string concatenation on m_sqlString, so each read builds a new,
        /// longer string for the builder.
        /// </summary>
        public ComparisonOperator DAT_Table_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Table_ID;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Table_ID;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DAT_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_TimeStamp;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_TimeStamp;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last of the DAT_ getters. It follows the same append-then-wrap order, so the returned
        /// operator again sees the column name already at the end of the SQL text.
        /// </summary>
        public ComparisonOperator DAT_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)SQLQueryType.Select)
                    m_queryBuilder.m_sqlString += QDAT_SELECT.DAT_Type;
                else
                    m_queryBuilder.m_sqlString += QDAT_MOD.DAT_Type;
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }
    }

    #endregion querybuilderextension class
}
