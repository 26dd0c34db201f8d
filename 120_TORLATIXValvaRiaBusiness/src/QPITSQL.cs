/*
 * Builds SQL text fluently by turning property reads into appended column names. Each getter
 * checks the shared QueryBuilder's m_queryType and appends to its m_sqlString, adding the bare
 * column name in QueryDefinitionOnly mode or the table-qualified name in any other mode. It then
 * returns a new ComparisonOperator over the same builder, so the caller continues the expression
 * from the end of the column name. Reading a property is a write, so the order of reads fixes the
 * order of the SQL text.
 */
using TORLATIX.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column accessor for the PI-TS-DATEIBESCHREIBUNG table, with its eight PS_ columns; each
    /// getter writes into the builder it was given rather than returning a standalone column
    /// object.
    /// </summary>
    public class QPITSTD //PI-TS-DATEIBESCHREIBUNG
    {
        /// <summary>
        /// Builder whose m_sqlString and m_queryType this class reads and writes; it is passed in,
        /// not created here, so any other accessor or operator built over the same instance appends
        /// to the same text.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        ///constructor for QPITSTD
        /// </summary>
        /// <param name="qb">QueryBuilder</param>
        public QPITSTD(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // qb is stored without a null check, so a null builder is accepted here and only fails
            // with a NullReferenceException on the first property read.
            this.m_queryBuilder = qb;
        }
        /// <summary>
        /// Every read of this getter appends the column name again, so reading it twice, or from a
        /// debugger watch, leaves the name twice in m_sqlString.
        /// </summary>
        public ComparisonOperator PS_Active
        {
            get
            {
                // In QueryDefinitionOnly mode the bare name is appended, otherwise the
                // table-qualified one; with m_sqlString "WHERE " this gives "WHERE PS_Active" or
                // "WHERE PI-TS-DATEIBESCHREIBUNG.PS_Active".
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_Active";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_Active";

                // A fresh ComparisonOperator over the same builder is returned on each read; this
                // object keeps no state of its own between reads.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores its value, so assigning to the property neither changes the
            // builder nor throws.
            set { }
        }
        public ComparisonOperator PS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_Deleted";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_Deleted";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_Description
        {
            get
            {
                // Same mode check as the other accessors, with only the literal differing; a new
                // column needs both its bare and its table-qualified name written out in this
                // pattern.
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_Description";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_Description";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_Key";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_Key";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_PK
        {
            get
            {
                // For instance, in a query that is not definition-only, starting from "SELECT ",
                // reading PS_PK leaves "SELECT PI-TS-DATEIBESCHREIBUNG.PS_PK".
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_PK";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_SortOrder";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_SysData";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator PS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly) 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PS_TimeStamp";
                else 
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "PI-TS-DATEIBESCHREIBUNG.PS_TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
    /// <summary>
    /// Column accessor for the CONTACT-DATEI table with eighteen C_ columns, built the same way as
    /// QPITSTD: each getter appends to the shared builder's text and hands back a
    /// ComparisonOperator.
    /// </summary>
    public class QCONTACT //CONTACT-DATEI
    {
        /// <summary>
        /// Shared builder, as in QPITSTD; a QCONTACT and a QPITSTD built over one QueryBuilder
        /// write into a single m_sqlString, their reads interleaving in the order they happen.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        ///constructor for QCONTACT
        /// </summary>
        /// <param name="qb">QueryBuilder</param>
        public QCONTACT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // As in the QPITSTD constructor, the builder is kept as given, with no null check.
            this.m_queryBuilder = qb;
        }
        public ComparisonOperator C_Address
        {
            get
            {
                // The qualified form uses the CONTACT-DATEI prefix; with m_sqlString "WHERE " a
                // definition-only query gets "WHERE C_Address", any other query "WHERE
                // CONTACT-DATEI.C_Address".
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Address";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Address";

                // The returned operator wraps the same builder, so anything it adds lands directly
                // after the column name.
                return new ComparisonOperator(m_queryBuilder);

            }
            set { }
        }

        public ComparisonOperator C_Appendix
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Appendix";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Appendix";

                return new ComparisonOperator(m_queryBuilder);

            }
            set { }
        }

        public ComparisonOperator C_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Deleted";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Deleted";

                return new ComparisonOperator(m_queryBuilder);

            }
            set { }
        }
        public ComparisonOperator C_Email
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Email";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Email";
                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
        public ComparisonOperator C_Fax
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Fax";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Fax";


                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
        public ComparisonOperator C_Function
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Function";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Function";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_Mobile
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Mobile";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Mobile";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_Name1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Name1";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Name1";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_Name2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Name2";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Name2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            { }
        }

        /// <summary>
        /// The name is appended verbatim with no separator, so any space, comma or operator needed
        /// before it must already be at the end of m_sqlString.
        /// </summary>
        public ComparisonOperator C_Participant_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Participant_FK";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Participant_FK";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_Phone
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Phone";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Phone";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_PK";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_PK";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        /// <summary>
        /// Reading this property inside a loop or a condition appends the name on each evaluation,
        /// not once per query.
        /// </summary>
        public ComparisonOperator C_Selected
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Selected";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Selected";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_SortOrder";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_SortOrder";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
        public ComparisonOperator C_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_SysData";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_SysData";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
        public ComparisonOperator C_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_TimeStamp";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_TimeStamp";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }

        public ComparisonOperator C_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_Type";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_Type";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
        /// <summary>
        /// Last accessor of QCONTACT, with the same two-way choice on m_queryType: every mode other
        /// than QueryDefinitionOnly gets the CONTACT-DATEI prefix.
        /// </summary>
        public ComparisonOperator C_WebLink
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.QueryDefinitionOnly)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "C_WebLink";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "CONTACT-DATEI.C_WebLink";

                return new ComparisonOperator(m_queryBuilder);

            }
            set
            { }
        }
    }
}
