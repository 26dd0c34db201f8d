/*
 * Turns property reads into SQL text: reading any property of QOPERATOR appends a table-qualified
 * column name to the query string held by a shared QueryBuilder, then hands back a
 * ComparisonOperator bound to that same builder. The table prefix depends on the builder's
 * m_queryType: the SEWER query type writes columns under SEWERREPORTS, and every other type writes
 * them under SEWERS. QOPERATOR keeps no text of its own, so all output lands in
 * m_queryBuilder.m_sqlString in the order the properties are read. Callers therefore read a column
 * property first and then go on through the returned ComparisonOperator, which works on that same
 * builder.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Every column property here has the same body, an if/else on m_queryBuilder.m_queryType
    /// followed by a new ComparisonOperator, and differs only in the column name. To add a column,
    /// copy one property and change only the name string in both branches.
    /// </summary>
    public class QOPERATOR
    {
        /// <summary>
        /// The builder whose m_sqlString and m_queryType every getter reads or changes; it is
        /// shared, not copied, so text appended here is seen by the caller and by each
        /// ComparisonOperator handed out.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Stores the given builder without checking it; if qb is null, construction succeeds but
        /// the first property read throws a NullReferenceException when it dereferences
        /// m_queryBuilder.
        /// </summary>
        public QOPERATOR(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property is not free of side effects: each read appends text, so reading it
        /// twice appends "Address1" twice, and a debugger or watch window that evaluates it changes
        /// the query as well.
        /// </summary>
        public ComparisonOperator OP_Address1
        {
            // The setter ignores its value, so an assignment compiles but changes neither the
            // query string nor any state of this object.
            set { }
            get
            {
                // m_queryType is compared with the SEWER member cast to int. When it matches, the
                // SEWERREPORTS prefix is used; for any other value, including ones QueryBuilder
                // never defines, the SEWERS prefix is used.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Address1";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Address1";

                // A new ComparisonOperator is built on each read, but all of them share the one
                // builder, so the text they add follows the column name just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Follows the same pattern as OP_Address1 but names the Address2 column; the two differ
        /// only in the literal.
        /// </summary>
        public ComparisonOperator OP_Address2
        {
            set { }
            get
            {
                // Enum ToString yields the member name, so with SEWER the appended text is
                // SEWERREPORTS, a dot, then Address2, and with any other type it is SEWERS, a dot,
                // then Address2.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Address2";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Address2";

                // Nothing is added between the column and whatever the ComparisonOperator appends
                // next; spacing is left to that class or to the caller.
                return new ComparisonOperator(m_queryBuilder);
            }

        }

        /// <summary>
        /// Appends the Age column. No space or separator goes in front of the name, so the existing
        /// m_sqlString must already end with one, or the table name runs into the prior token.
        /// </summary>
        public ComparisonOperator OP_Age
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Age";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Age";

                return new ComparisonOperator(m_queryBuilder);
            }

        }

        /// <summary>
        /// Worked example: if m_sqlString ends in a trailing space and m_queryType equals SEWER,
        /// reading this property leaves the string ending in a space followed by
        /// SEWERREPORTS.Birthday.
        /// </summary>
        public ComparisonOperator OP_Birthday
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Birthday";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Birthday";

                return new ComparisonOperator(m_queryBuilder);
            }

        }

        /// <summary>
        /// Appends the CallSign column to the current query text under the table chosen by
        /// m_queryType.
        /// </summary>
        public ComparisonOperator OP_CallSign
        {
            set { }
            get
            {
                // The choice is made afresh on every read, so changing m_queryType on the builder
                // between reads makes later columns use the other table prefix.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "CallSign";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "CallSign";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the CertificateNo column. The column name is a fixed literal, and the value to
        /// compare against is never added here.
        /// </summary>
        public ComparisonOperator OP_CertificateNo
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "CertificateNo";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "CertificateNo";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the City column. Like every property in this class, the getter changes only the
        /// shared builder and keeps nothing in QOPERATOR itself.
        /// </summary>
        public ComparisonOperator OP_City
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "City";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "City";

                return new ComparisonOperator(m_queryBuilder);
            }
        }



        /// <summary>
        /// Appends the CostCenterNo column under whichever of the two table prefixes the builder's
        /// query type selects.
        /// </summary>
        public ComparisonOperator OP_CostCenterNo
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "CostCenterNo";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "CostCenterNo";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Country column; the builder's query type decides the prefix exactly as it
        /// does for the address columns.
        /// </summary>
        public ComparisonOperator OP_Country
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Country";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Country";

                return new ComparisonOperator(m_queryBuilder);
            }

        }

        /// <summary>
        /// Appends the Deleted column. The returned ComparisonOperator is where any comparison,
        /// such as a match on a flag value, must be added.
        /// </summary>
        public ComparisonOperator OP_Deleted
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Deleted";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Deleted";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Display column, qualified by the table picked for the current query type.
        /// </summary>
        public ComparisonOperator OP_Display
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Display";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Display";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Disposability column. The name string must match the database column
        /// exactly, because the string is written into the SQL unchanged.
        /// </summary>
        public ComparisonOperator OP_Disposability
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Disposability";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Disposability";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Foreign_REF column. The underscore is part of the literal name and is
        /// written as is.
        /// </summary>
        public ComparisonOperator OP_Foreign_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Foreign_REF";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Foreign_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Function column. The name goes in without brackets or quoting, just as every
        /// other column name here does.
        /// </summary>
        public ComparisonOperator OP_Function
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Function";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Function";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the FunctionMask column under the chosen table prefix.
        /// </summary>
        public ComparisonOperator OP_FunctionMask
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "FunctionMask";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "FunctionMask";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Home column, following the same two-branch prefix choice.
        /// </summary>
        public ComparisonOperator OP_Home
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Home";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Home";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the HomeMail column under the table the query type selects.
        /// </summary>
        public ComparisonOperator OP_HomeMail
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "HomeMail";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "HomeMail";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the HourlyRate1 column; HourlyRate2 below differs only by the trailing digit in
        /// the literal.
        /// </summary>
        public ComparisonOperator OP_HourlyRate1
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "HourlyRate1";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "HourlyRate1";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the HourlyRate2 column to the shared query string.
        /// </summary>
        public ComparisonOperator OP_HourlyRate2
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "HourlyRate2";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "HourlyRate2";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Internal column; InternalMail below is a separate literal, not a suffix
        /// added to this one.
        /// </summary>
        public ComparisonOperator OP_Internal
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Internal";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Internal";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the InternalMail column under the chosen table.
        /// </summary>
        public ComparisonOperator OP_InternalMail
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "InternalMail";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "InternalMail";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Key column. Both branches write the same name, and only the table part
        /// before the dot differs.
        /// </summary>
        public ComparisonOperator OP_Key
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Key";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Key";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Language column under the prefix chosen by m_queryType.
        /// </summary>
        public ComparisonOperator OP_Language
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Language";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Language";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Memo column; the getter neither knows nor checks the column's SQL type.
        /// </summary>
        public ComparisonOperator OP_Memo
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Memo";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Memo";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Mobile column, qualified by the SEWERREPORTS or SEWERS table name.
        /// </summary>
        public ComparisonOperator OP_Mobile
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Mobile";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Mobile";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the MobileMail column under the chosen table.
        /// </summary>
        public ComparisonOperator OP_MobileMail
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "MobileMail";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "MobileMail";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Name1 column; Name2 below follows the same pattern.
        /// </summary>
        public ComparisonOperator OP_Name1
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Name1";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Name1";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Name2 column to the builder's query string.
        /// </summary>
        public ComparisonOperator OP_Name2
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Name2";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Name2";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the OperatingState column under the prefix chosen by the query type.
        /// </summary>
        public ComparisonOperator OP_OperatingState
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "OperatingState";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "OperatingState";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Operator_REF column. As with Foreign_REF, the name is written exactly as
        /// spelled in the literal.
        /// </summary>
        public ComparisonOperator OP_Operator_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Operator_REF";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Operator_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
        }


        /// <summary>
        /// Appends the PayrollAccount column under the chosen table prefix.
        /// </summary>
        public ComparisonOperator OP_PayrollAccount
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "PayrollAccount";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "PayrollAccount";
                // Returns a fresh ComparisonOperator bound to the same builder; the column text
                // has already been added by the branch above.
                return new ComparisonOperator(m_queryBuilder);
            }
        }


        /// <summary>
        /// Appends the PictureFile column; PictureImage below is a separate column with its own
        /// literal.
        /// </summary>
        public ComparisonOperator OP_PictureFile
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "PictureFile";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "PictureFile";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the PictureImage column under the chosen table.
        /// </summary>
        public ComparisonOperator OP_PictureImage
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "PictureImage";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "PictureImage";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the PK column. Using it in a query depends on the selected table actually having
        /// that column, which nothing here checks.
        /// </summary>
        public ComparisonOperator OP_PK
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "PK";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "PK";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Profession column under the prefix chosen by m_queryType.
        /// </summary>
        public ComparisonOperator OP_Profession
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Profession";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Profession";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the ServiceTime column to the shared query text.
        /// </summary>
        public ComparisonOperator OP_ServiceTime
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "ServiceTime";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "ServiceTime";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the SocialSecurityNo column. Only the column name goes into the SQL here; any
        /// value is supplied later through the returned operator.
        /// </summary>
        public ComparisonOperator OP_SocialSecurityNo
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "SocialSecurityNo";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "SocialSecurityNo";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the SortOrder column under the chosen table. This only names the column in the
        /// query text, and nothing here adds an ordering clause.
        /// </summary>
        public ComparisonOperator OP_SortOrder
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "SortOrder";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the SysData column, qualified by the table chosen for the query type.
        /// </summary>
        public ComparisonOperator OP_SysData
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "SysData";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the TimeStamp column under the chosen table prefix.
        /// </summary>
        public ComparisonOperator OP_TimeStamp
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "TimeStamp";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Title column; the getter works the same way as every other property in the
        /// class.
        /// </summary>
        public ComparisonOperator OP_Title
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Title";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Title";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Appends the Type column. The SEWER check compares against the query type, not against
        /// this column's values.
        /// </summary>
        public ComparisonOperator OP_Type
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Type";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Type";

                return new ComparisonOperator(m_queryBuilder);
            }

        }

        /// <summary>
        /// Appends the ZipCode column under the table selected by m_queryType.
        /// </summary>
        public ComparisonOperator OP_ZipCode
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "ZipCode";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "ZipCode";

                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Despite the V_ prefix in its name, this getter works exactly like the OP_ properties and
        /// appends the AsType column under the same two table prefixes.
        /// </summary>
        public ComparisonOperator V_OP_AsType
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "AsType";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "AsType";

                return new ComparisonOperator(m_queryBuilder);
            }
        }


        /// <summary>
        /// Also carries the V_ prefix and works like every OP_ getter, appending the Control column
        /// and returning a ComparisonOperator on the shared builder.
        /// </summary>
        public ComparisonOperator V_OP_Control
        {
            set { }
            get
            {
                // The same table choice applies here as for every column: SEWER maps to
                // SEWERREPORTS, and every other query type maps to SEWERS.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.BASETABLES.SEWER)
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERREPORTS.ToString() + "." + "Control";
                else
                    m_queryBuilder.m_sqlString += EBaseTables.SEWERS.ToString() + "." + "Control";

                // Like every getter in this class, it ends by returning a ComparisonOperator on
                // the shared builder, so the caller can continue from this column.
                return new ComparisonOperator(m_queryBuilder);
            }
        }

    }

}
