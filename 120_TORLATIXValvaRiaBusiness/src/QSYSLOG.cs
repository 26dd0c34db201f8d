/*
 * Builds SQL text one column at a time for the lAppendix through lWorkstation columns. Each
 * property getter appends one column name to the shared QueryBuilder's m_sqlString and returns a
 * ComparisonOperator bound to that same builder, so the caller can continue the expression. When
 * the builder's m_queryType is 2, the name is written with a leading dot and no quotes; any other
 * value wraps it in double quotes. Reading a property therefore changes state, and the order of
 * reads fixes the order of the text.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no state apart from its builder reference; several instances over one builder all
    /// write into the same m_sqlString.
    /// </summary>
    public class QSYSLOG
    {
        /// <summary>
        /// Shared, not owned: every getter mutates this builder in place, and every returned
        /// ComparisonOperator is handed the same reference.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// No null check is done here; with a null qb construction succeeds, but the first property
        /// read throws NullReferenceException when it reaches m_queryType.
        /// </summary>
        public QSYSLOG(QueryBuilder qb)
        {
            // The null assignment is overwritten at once by the next line, so the field ends up
            // holding qb.
            this.m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Example: with m_sqlString ending in "T" and m_queryType 2, a read leaves it ending in
        /// "T.lAppendix"; with m_queryType 1 it ends in "T\"lAppendix\"". No space is inserted in
        /// either case, so any separator must already be in the text.
        /// </summary>
        public ComparisonOperator L_Appendix
        {
            get
            {
                // Only the exact value 2 selects the dotted form; 0, 1, negative or any other
                // value falls through to the quoted form.
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Dotted form: the name is unquoted, and whatever precedes the dot must
                    // already be at the end of m_sqlString.
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lAppendix";
                }
                else
                {
                    // Quoted form: the escaped quotes put literal double-quote characters around
                    // the name in the SQL text.
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lAppendix\"";
                }
                // A new ComparisonOperator is created on every read, but it wraps the same
                // builder, so the query state lives in the builder and not in the returned object.
                return new ComparisonOperator(this.m_queryBuilder);
            }
            // Assignment compiles but has no effect: neither the builder nor the SQL text is
            // touched.
            set
            {
            }
        }
        
        /// <summary>
        /// Each read appends again, so reading L_Count twice appends lCount twice; a debugger watch
        /// that evaluates this getter also appends to the SQL text.
        /// </summary>
        public ComparisonOperator L_Count
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lCount";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lCount\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lDatabase_REF; the name keeps its exact casing, including the uppercase REF
        /// suffix, in both forms.
        /// </summary>
        public ComparisonOperator L_Database_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lDatabase_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lDatabase_REF\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lDateTime; the getter supplies only the column reference, and any operator or
        /// value has to come through the returned ComparisonOperator.
        /// </summary>
        public ComparisonOperator L_DateTime
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lDateTime";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lDateTime\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lDeleted; m_queryType is read anew on every access, so changing it on the
        /// builder between reads switches later columns to the other form.
        /// </summary>
        public ComparisonOperator L_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lDeleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lDeleted\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Example: with m_queryType 2 and m_sqlString "A", reading this leaves "A.lGUID"; with
        /// m_queryType 0 it leaves "A\"lGUID\"".
        /// </summary>
        public ComparisonOperator L_GUID
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lGUID";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lGUID\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lKey, quoted unless m_queryType is exactly 2.
        /// </summary>
        public ComparisonOperator L_Key
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lKey";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lKey\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lMemo by string concatenation, which builds a new string each time and assigns
        /// it back to the builder's field.
        /// </summary>
        public ComparisonOperator L_Memo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lMemo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lMemo\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lPK; as with every column here, the text is fixed and no caller input reaches
        /// the appended name.
        /// </summary>
        public ComparisonOperator L_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lPK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lPK\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lRecord_REF, following the same two-way choice on m_queryType.
        /// </summary>
        public ComparisonOperator L_Record_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lRecord_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lRecord_REF\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lReference_REF; the returned operator and this instance share the builder, so
        /// later reads on either keep extending the same text.
        /// </summary>
        public ComparisonOperator L_Reference_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lReference_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lReference_REF\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lResult in the dotted or quoted form.
        /// </summary>
        public ComparisonOperator L_Result
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lResult";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lResult\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lSortOrder; like the other getters, it does not check what m_sqlString already
        /// ends with.
        /// </summary>
        public ComparisonOperator L_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lSortOrder";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lSortOrder\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lStatus; reading it only to obtain a ComparisonOperator still writes the column
        /// name into the query.
        /// </summary>
        public ComparisonOperator L_Status
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lStatus";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lStatus\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lSysData in the form chosen by m_queryType at read time.
        /// </summary>
        public ComparisonOperator L_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lSysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lSysData\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lTableDir_REF, keeping the mixed casing exactly as written in both branches.
        /// </summary>
        public ComparisonOperator L_TableDir_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lTableDir_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lTableDir_REF\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lTimeStamp; quoted output is "\"lTimeStamp\"" and dotted output is
        /// ".lTimeStamp".
        /// </summary>
        public ComparisonOperator L_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lTimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lTimeStamp\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lType using the same branch as every other getter.
        /// </summary>
        public ComparisonOperator L_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lType";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lType\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lUser; its setter, like all the others, discards the assigned value.
        /// </summary>
        public ComparisonOperator L_User
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lUser";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lUser\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lVersion, again writing into the shared builder rather than a copy.
        /// </summary>
        public ComparisonOperator L_Version
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lVersion";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lVersion\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends lWorkstation; any reads chained after this one continue from the text it leaves
        /// at the end of m_sqlString.
        /// </summary>
        public ComparisonOperator L_Workstation
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + ".lWorkstation";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "\"lWorkstation\"";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
