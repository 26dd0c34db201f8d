/*
 * Appends column references for the SECREP table to a shared QueryBuilder's SQL text, with one
 * property per column. Each getter writes its column name into m_sqlString and then passes the
 * same builder to a new ComparisonOperator, so the caller keeps extending one string. When the
 * builder's m_queryType is 2 the getter uses the form "SECREP.Column"; otherwise it brackets both
 * parts as "[SECREP].[Column]". Every read appends text, so the order of property reads is the
 * order of the fragments in the SQL. Setters accept values and discard them.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    ///  Struktur der Databasetable SECREP
    /// </summary>
    public class QSECREP
    {
        /// <summary>
        /// QueryBuilder weiter geben
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Konstruktor der Table SECREP
        /// </summary>
        /// <param name="qb">QueryBuilder</param>
        public QSECREP(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // The builder is stored by reference, so every fragment a getter appends lands in the
            // same string the caller later reads from qb. A null qb is stored as is and shows up
            // as a NullReferenceException on the first property read.
            m_queryBuilder = qb;
        }	
        /// <summary>
        /// With m_queryType 2 and m_sqlString "WHERE ", reading REP_Budget leaves "WHERE
        /// SECREP.Budget". With any other type it leaves "WHERE [SECREP].[Budget]".
        /// </summary>
        public ComparisonOperator REP_Budget
        {
            get
            {
                // The dialect test runs on every access and is not cached, so changing m_queryType
                // on the builder between reads changes the quoting of later columns only.
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Budget";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Budget]";
                // Each read returns a new ComparisonOperator, but all of them wrap the same
                // builder, so operators obtained from different properties still write into one
                // shared string.
                return new ComparisonOperator(m_queryBuilder);
            }

            // The setter has an empty body, so assigning to this or any other column property
            // compiles but leaves the SQL text and the builder unchanged.
            set
            { }
        }
        /// <summary>
        /// Reading REP_Date twice, for example once from a debugger watch and once from code,
        /// appends the column reference twice, because nothing here checks what m_sqlString already
        /// ends with.
        /// </summary>
        public ComparisonOperator REP_Date
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Date";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Date]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// With m_queryType 2 the text appended is "SECREP.Deleted"; otherwise it is
        /// "[SECREP].[Deleted]".
        /// </summary>
        public ComparisonOperator REP_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Deleted";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// No separator or space is added before the column name, so any preceding keyword or
        /// operator in m_sqlString must already end with the spacing the SQL needs.
        /// </summary>
        public ComparisonOperator REP_Equipment_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Equipment_REF";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Equipment_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Job_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Job_REF";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Job_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// Key is the only column whose m_queryType 2 form still brackets the column name,
        /// appending "SECREP.[Key]" rather than "SECREP.Key". The other branch matches every other
        /// property with "[SECREP].[Key]".
        /// </summary>
        public ComparisonOperator REP_Key
        {
            get
            {
                // Only the column part is bracketed in this branch and the table prefix stays
                // bare, unlike the other branch, which brackets both parts.
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.[Key]";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Key]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Material
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Material";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Material]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_MaterialGroup
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.MaterialGroup";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[MaterialGroup]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// The getter both changes the builder and returns the operator, so a read whose result is
        /// discarded still leaves the Memo column name in the SQL text.
        /// </summary>
        public ComparisonOperator REP_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Memo";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Memo]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Method
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Method";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Method]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// MethodCode and MethodGroup are separate columns from Method, and each getter appends its
        /// full name. Reading REP_Method and then REP_MethodCode with nothing in between yields
        /// "SECREP.MethodSECREP.MethodCode" under m_queryType 2.
        /// </summary>
        public ComparisonOperator REP_MethodCode
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.MethodCode";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[MethodCode]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_MethodGroup
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.MethodGroup";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[MethodGroup]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Operator_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Operator_REF";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Operator_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// PK gets no special quoting in either branch, unlike Key, so m_queryType 2 gives
        /// "SECREP.PK".
        /// </summary>
        public ComparisonOperator REP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.PK";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[PK]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// Section_REF, like the other _REF columns, is appended as plain column text; this class
        /// adds no join and names no table other than SECREP.
        /// </summary>
        public ComparisonOperator REP_Section_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Section_REF";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Section_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_SludgeAmount
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.SludgeAmount";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[SludgeAmount]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.SortOrder";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// Any m_queryType other than 2, including zero, negative numbers or any other value, takes
        /// the bracketed branch.
        /// </summary>
        public ComparisonOperator REP_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.State";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[State]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_StateDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.StateDate";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[StateDate]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.SysData";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// System, Time, Type and Date are written bare in the m_queryType 2 branch like any
        /// ordinary name; only Key gets brackets there.
        /// </summary>
        public ComparisonOperator REP_System
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.System";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[System]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_TechAsst_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.TechAsst_REF";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[TechAsst_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Time
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Time";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Time]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// With an m_queryType other than 2 and an empty m_sqlString, reading REP_TimeUsed leaves
        /// exactly "[SECREP].[TimeUsed]".
        /// </summary>
        public ComparisonOperator REP_TimeUsed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.TimeUsed";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[TimeUsed]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        public ComparisonOperator REP_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Type";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Type]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// The returned ComparisonOperator receives only the builder and not the column name, so
        /// the column exists only as text already appended to m_sqlString.
        /// </summary>
        public ComparisonOperator REP_Warranty
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.Warranty";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[Warranty]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
        /// <summary>
        /// A new column property follows this same shape: the table prefix SECREP and the column
        /// name in both branches, with the same m_queryType test and the same return of a
        /// ComparisonOperator over m_queryBuilder.
        /// </summary>
        public ComparisonOperator REP_WaterConsumption
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) // Access
                    m_queryBuilder.m_sqlString += "SECREP.WaterConsumption";
                else
                    m_queryBuilder.m_sqlString += "[SECREP].[WaterConsumption]";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            { }
        }
    }
}
