/*
 * Maps the columns of the PROCESS table onto properties that write column names into a shared
 * QueryBuilder. A QPROCESS is built around one builder. Every property getter appends one column
 * name to that builder's m_sqlString and then returns a new ComparisonOperator constructed from
 * the same m_queryBuilder field. The text appended depends on the builder's m_queryType at the
 * moment of the read: Select queries get the bare column name, and every other query type gets it
 * prefixed with "PROCESS.". Because reading a property changes the SQL string, the order in which
 * callers read properties is the order in which column names appear in the query.
 */
using System;
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Business.BusinessObjects;
namespace TORLATIX.ValvaRia.Business
{
	#region Datenbank-Objektmapping

    /// <summary>
    /// Holds no state of its own beyond the builder reference, and its 28 properties appear in
    /// alphabetical order of column name. The column text each getter emits is a fixed literal, so
    /// a column added to or renamed in the PROCESS table needs its own property written in the same
    /// pattern.
    /// </summary>
    public class QPROCESS
	{
        /// <summary>
        /// The builder that every getter reads m_queryType from and appends to. It is set only in
        /// the constructor and never replaced, so all properties of one instance write into the
        /// same query string.
        /// </summary>
        private QueryBuilder m_queryBuilder;

		/// <summary>
		/// The builder is stored without a null check. If qb is null, construction succeeds, but
		/// the first property read throws a NullReferenceException when it reads m_queryType.
		/// </summary>
		public QPROCESS(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		#region TORLATIX.ValvaRia.Business.BusinessObjects.PROCESS

            /// <summary>
            /// AbortReason Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_AbortReason
            {
                // Reading this property has a side effect: each read appends again. Reading
                // PROC_AbortReason twice in a Select query leaves
                // "PROC_AbortReasonPROC_AbortReason" at the end of m_sqlString.
                get
                {
                    // The query type is checked at read time, not at construction, so changing the
                    // builder's m_queryType between reads changes the form of later names. For
                    // example, with Select the text "PROC_AbortReason" is appended, and with any
                    // other value "PROCESS.PROC_AbortReason" is appended.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_AbortReason";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_AbortReason";

                    // A fresh ComparisonOperator is created on every read and handed to the
                    // caller. This instance keeps no reference to it.
                    return new ComparisonOperator(m_queryBuilder);
                }
                // The setter discards any assigned value and writes nothing to the builder, so the
                // property only has an effect when read.
                set { }
            }
            /// <summary>
            /// CreationDate Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_CreationDate
            {
                get
                {
                    // Only the name is appended, with no leading or trailing space or comma, so
                    // any separator must already be in m_sqlString before this read. If
                    // m_sqlString ends in "WHERE " and the query is not a Select, the result ends
                    // in "WHERE PROCESS.PROC_CreationDate".
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_CreationDate";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_CreationDate";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Deleted Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Deleted
            {
                get
                {
                    // Only the exact value QueryTypeEnum.Select takes the unqualified branch.
                    // Every other enum value falls into the else branch and gets the table prefix.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Deleted";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Deleted";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Description Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Description
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Description";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Description";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// EndTime Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_EndTime
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_EndTime";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_EndTime";

                    // Two reads of PROC_EndTime give two distinct ComparisonOperator objects, both
                    // constructed from the same m_queryBuilder, and the column name is written
                    // twice.
                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// ExecTime Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_ExecTime
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_ExecTime";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_ExecTime";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// GlobalVisible Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_GlobalVisible
            {
                get
                {
                    // The class does not keep forms consistent within one query. A read while
                    // m_queryType is Select followed by a read after it changes yields, for
                    // example, "PROC_GlobalVisible" and then "PROCESS.PROC_WebVisible" in the same
                    // string.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_GlobalVisible";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_GlobalVisible";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Key1 Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Key1
            {
                get
                {
                    // PROC_Key1 and PROC_Key2 are separate columns with separate getters, and each
                    // appends only its own full name.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Key1";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Key1";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Key2 Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Key2
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Key2";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Key2";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Mandator_FK Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Mandator_FK
            {
                get
                {
                    // The qualifying prefix is the table name PROCESS, not the column prefix
                    // PROC_, so the qualified form joins both, as in "PROCESS.PROC_Mandator_FK".
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Mandator_FK";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Mandator_FK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// NotifyAborted Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_NotifyAborted
            {
                get
                {
                    // The append uses string +=, so if m_sqlString is null beforehand, the result
                    // is just the column name, because C# concatenation treats a null string as
                    // empty.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_NotifyAborted";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_NotifyAborted";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// NotifyFinished Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_NotifyFinished
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_NotifyFinished";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_NotifyFinished";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Number Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Number
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Number";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Number";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// PK Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_PK
            {
                get
                {
                    // PROC_PK is emitted by exactly the same rule as the other columns. Nothing in
                    // the generated text marks it as a key.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_PK";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_PK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Priority Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Priority
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Priority";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Priority";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Recipient_REF Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Recipient_REF
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Recipient_REF";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Recipient_REF";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// RetryOnAbort Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_RetryOnAbort
            {
                get
                {
                    // Each += builds a new string and reassigns the builder's field. Any code
                    // holding the earlier string value does not see the appended column.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_RetryOnAbort";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_RetryOnAbort";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// RuleName Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_RuleName
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_RuleName";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_RuleName";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Sender Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Sender
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Sender";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Sender";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// SentTime Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_SentTime
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_SentTime";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_SentTime";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// SortOrder Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_SortOrder
            {
                get
                {
                    // Getters only name a column; they write no ordering, comparison or value text
                    // themselves. Everything after the name depends on what the caller does with
                    // the returned operator.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_SortOrder";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_SortOrder";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// StartTime Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_StartTime
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_StartTime";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_StartTime";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Status Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Status
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Status";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Status";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// SysData Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_SysData
            {
                get
                {
                    // The column names are literal constants and no caller input goes into them,
                    // so each getter can only ever write one of its two fixed forms.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_SysData";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_SysData";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// TimeStamp Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_TimeStamp
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_TimeStamp";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_TimeStamp";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// Type Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_Type
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_Type";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_Type";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// UserGroup_FK Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_UserGroup_FK
            {
                get
                {
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_UserGroup_FK";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_UserGroup_FK";

                    return new ComparisonOperator(m_queryBuilder);
                }
                set { }
            }
            /// <summary>
            /// WebVisible Mapping for DB Table:PROCESS
            /// </summary>
            public ComparisonOperator PROC_WebVisible
            {
                get
                {
                    // The qualified form is always the table name, a dot and the bare name, so
                    // "PROC_WebVisible" becomes "PROCESS.PROC_WebVisible" outside Select queries.
                    if (m_queryBuilder.m_queryType == QueryBuilder.QueryTypeEnum.Select)
                        m_queryBuilder.m_sqlString += "PROC_WebVisible";
                    else
                        m_queryBuilder.m_sqlString += "PROCESS.PROC_WebVisible";

                    return new ComparisonOperator(m_queryBuilder);
                }
                // Like every setter in this class, this one ignores assigned values.
                // PROC_WebVisible is the last mapped column, so the column names this class can
                // emit are limited to these 28 properties.
                set { }
            }


		#endregion
	}
	#endregion
}
