using System;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Repairs QL Table
    /// </summary>
    public class QLSREP
    {
        //Fields
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qb">QueryBuilder</param>
        public QLSREP(QueryBuilder qb)
        {
            //Fields
            this.m_queryBuilder = null;

            //Set QueryBuilder
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Column REP_Budget
        /// </summary>
        public ComparisonOperator REP_Budget
        {
            // Reading this property is not free of effects: every get appends the column name to
            // the shared query text, so reading it twice (including from a debugger watch) writes
            // the name twice.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Combined queries can involve several tables, so the name is prefixed with
                    // the table name to keep it unambiguous; any other query type gets the bare
                    // name.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Budget";
                }
                else
                {
                    // No space or separator is added here, so the text already in the builder must
                    // end where a column name can follow directly.
                    m_queryBuilder.m_sqlString += @"REP_Budget";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Date
        /// </summary>
        public ComparisonOperator REP_Date
        {
            // Same pattern as the other columns: one append per read, then a new operator bound to
            // the same builder so the next term continues the same query text.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // The table prefix "QLSREP." must match the table name the combined query
                    // uses, or the qualified column will not resolve.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Date";
                }
                else
                {
                    // Bare name used for every query type other than CQuery.
                    m_queryBuilder.m_sqlString += @"REP_Date";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Deleted
        /// </summary>
        public ComparisonOperator REP_Deleted
        {
            // The returned ComparisonOperator wraps the same builder instance rather than a copy,
            // so whatever it appends lands after this column name.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified with the table name only in combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Deleted";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Deleted";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Equipment_REF
        /// </summary>
        public ComparisonOperator REP_Equipment_REF
        {
            // Each read appends once; a null builder passed to the constructor only surfaces here,
            // as an exception on the first member access.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Combined queries get the table-qualified form.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Equipment_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Equipment_REF";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Job_REF
        /// </summary>
        public ComparisonOperator REP_Job_REF
        {
            // Appends the column name, then hands back an operator so a comparison can be chained
            // directly after it.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries only.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Job_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Job_REF";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Key
        /// </summary>
        public ComparisonOperator REP_Key
        {
            // Like every column here, the text is only appended and never checked, so the order in
            // which properties and operators are read is the order of the query text.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Table prefix added only for CQuery.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Key";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Key";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_LateralSection_REF
        /// </summary>
        public ComparisonOperator REP_LateralSection_REF
        {
            // One append per read; the new operator continues on the same builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_LateralSection_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_LateralSection_REF";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Material
        /// </summary>
        public ComparisonOperator REP_Material
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Material";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Material";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_MaterialGroup
        /// </summary>
        public ComparisonOperator REP_MaterialGroup
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_MaterialGroup";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_MaterialGroup";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Memo
        /// </summary>
        public ComparisonOperator REP_Memo
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Memo";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Memo";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Method
        /// </summary>
        public ComparisonOperator REP_Method
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Method";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Method";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_MethodCode
        /// </summary>
        public ComparisonOperator REP_MethodCode
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_MethodCode";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_MethodCode";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Column REP_MethodGroup
        /// </summary>
        public ComparisonOperator REP_MethodGroup
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_MethodGroup";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_MethodGroup";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Operator_REF
        /// </summary>
        public ComparisonOperator REP_Operator_REF
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Operator_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Operator_REF";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_PK
        /// </summary>
        public ComparisonOperator REP_PK
        {
            // Appends the name and returns a chainable operator on the shared builder; the query
            // type is read at each get, so it must be set on the builder before any column is
            // read.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_PK";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_PK";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_SludgeAmount
        /// </summary>
        public ComparisonOperator REP_SludgeAmount
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_SludgeAmount";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_SludgeAmount";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_SortOrder
        /// </summary>
        public ComparisonOperator REP_SortOrder
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_SortOrder";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_SortOrder";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_State
        /// </summary>
        public ComparisonOperator REP_State
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_State";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_State";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_StateDate
        /// </summary>
        public ComparisonOperator REP_StateDate
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_StateDate";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_StateDate";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_SysData
        /// </summary>
        public ComparisonOperator REP_SysData
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_SysData";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_SysData";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_System
        /// </summary>
        public ComparisonOperator REP_System
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_System";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_System";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_TechAsst_REF
        /// </summary>
        public ComparisonOperator REP_TechAsst_REF
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_TechAsst_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_TechAsst_REF";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Time
        /// </summary>
        public ComparisonOperator REP_Time
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Time";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Time";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_TimeStamp
        /// </summary>
        public ComparisonOperator REP_TimeStamp
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_TimeStamp";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_TimeStamp";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_TimeUsed
        /// </summary>
        public ComparisonOperator REP_TimeUsed
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_TimeUsed";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_TimeUsed";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Type
        /// </summary>
        public ComparisonOperator REP_Type
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Type";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Type";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_Warranty
        /// </summary>
        public ComparisonOperator REP_Warranty
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_Warranty";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_Warranty";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column REP_WaterConsumption
        /// </summary>
        public ComparisonOperator REP_WaterConsumption
        {
            // Appends the name and returns a chainable operator on the shared builder.
            get
            {
                //Create Query String
                if (m_queryBuilder.m_queryType == TORLATIXVariables.QueryType.CQuery)
                {
                    // Qualified form for combined queries.
                    m_queryBuilder.m_sqlString += @"QLSREP.REP_WaterConsumption";
                }
                else
                {
                    m_queryBuilder.m_sqlString += @"REP_WaterConsumption";
                }

                //In order to be able to chain operators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

    }//End class QLSREP
}//End namespace TORLATIX.ValvaRia.Business
