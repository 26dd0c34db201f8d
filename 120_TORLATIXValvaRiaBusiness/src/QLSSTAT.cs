/*
 * Builds SQL text for the STA_ columns by appending a column name to a shared QueryBuilder each
 * time one of QLSSTAT's properties is read. Every getter follows the same pattern: it checks the
 * builder's m_queryType, appends the column name either bare (when the type is 2) or wrapped in
 * square brackets (for any other type), and returns a new ComparisonOperator built on the same
 * builder. Reading a property therefore mutates m_sqlString, so the order of reads fixes the order
 * of column names in the SQL. Reading the same property twice appends the name twice.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Field selector for one table's columns, with one property per column. It holds no SQL of its
    /// own. All output goes into the QueryBuilder given to the constructor, so several selectors or
    /// operators sharing that builder write into one string.
    /// </summary>
    public class QLSSTAT
    {
        /// <summary>
        /// Shared builder whose m_queryType chooses the quoting style and whose m_sqlString
        /// receives each appended column name. Every getter dereferences it, so it must be set
        /// before any property is read.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        public QLSSTAT(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            // Keeps the caller's builder rather than creating one, so the SQL assembled here is
            // visible to whoever else holds that builder. If null is passed, construction still
            // succeeds, and the first property read fails when it dereferences m_queryBuilder.
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property is a write to the SQL string, not a pure lookup, so a debugger
        /// watch or a repeated read in code also appends text. Note the column text
        /// "STA_-Addition_Score" contains a hyphen and is not derived from the property name, so
        /// renaming the property leaves the generated SQL unchanged.
        /// </summary>
        public ComparisonOperator STA_AdditionScore
        {
            get
            {
                // Type 2 gets the bare name. Every other value, including 0, 1 or a negative
                // number, falls to the bracketed form below.
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Concatenation adds no separator, so the builder's text must already end with
                    // a space or punctuation. For example, "WHERE" followed by this branch gives
                    // "WHERESTA_-Addition_Score".
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_-Addition_Score";
                }
                else
                {
                    // Square brackets delimit the identifier, so a name with a hyphen reads as one
                    // column. For example, with m_queryType 1 and m_sqlString "WHERE ", the result
                    // is "WHERE [STA_-Addition_Score]".
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_-Addition_Score]";
                }
                // A fresh ComparisonOperator is allocated on each read and constructed with the
                // same builder, so the caller continues the expression from the column just
                // appended.
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The property name drops the underscore that the column name keeps: reading
        /// STA_AverageGrade appends STA_Average_Grade or [STA_Average_Grade].
        /// </summary>
        public ComparisonOperator STA_AverageGrade
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Average_Grade";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Average_Grade]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name is identical to the property name here, giving STA_Catalog_REF or
        /// [STA_Catalog_REF].
        /// </summary>
        public ComparisonOperator STA_Catalog_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Catalog_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Catalog_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Control in the same way. With type 2 and text "SELECT ", the string becomes
        /// "SELECT STA_Control".
        /// </summary>
        public ComparisonOperator STA_Control
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Control";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Control]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column text is STA_Defect_Count, with an underscore between the words that the
        /// property name lacks.
        /// </summary>
        public ComparisonOperator STA_DefectCount
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Defect_Count";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Defect_Count]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Defect_Grade, bracketed unless m_queryType equals exactly 2.
        /// </summary>
        public ComparisonOperator STA_DefectGrade
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Defect_Grade";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Defect_Grade]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to the column STA_Defect_Length. Only the string literals in the getter decide the
        /// SQL, not the property name.
        /// </summary>
        public ComparisonOperator STA_DefectLength
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Defect_Length";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Defect_Length]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Deleted. Like every property here, it returns a new operator object rather
        /// than a cached one.
        /// </summary>
        public ComparisonOperator STA_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Deleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Deleted]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Final_Grade_Auto. The property name has the words joined, while the
        /// column separates them with underscores.
        /// </summary>
        public ComparisonOperator STA_FinalGradeAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Final_Grade_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Final_Grade_Auto]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Final_Grade_Manu. It is the counterpart of the property above and differs
        /// only in the last word of the literal.
        /// </summary>
        public ComparisonOperator STA_FinalGradeManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Final_Grade_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Final_Grade_Manu]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Final_Quick_Score. With type 0 and text "ORDER BY ", the result is "ORDER BY
        /// [STA_Final_Quick_Score]".
        /// </summary>
        public ComparisonOperator STA_FinalQuickScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Final_Quick_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Final_Quick_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Final_Score_Auto using the shared quoting rule from m_queryType.
        /// </summary>
        public ComparisonOperator STA_FinalScoreAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Final_Score_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Final_Score_Auto]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Final_Score_Manu. Both branches contain the same name and differ only
        /// in the brackets.
        /// </summary>
        public ComparisonOperator STA_FinalScoreManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Final_Score_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Final_Score_Manu]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Highest_Grade. A second read of this property in one expression would add
        /// the name a second time.
        /// </summary>
        public ComparisonOperator STA_HighestGrade
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Highest_Grade";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Highest_Grade]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Highest_Score with the usual choice between bare and bracketed form.
        /// </summary>
        public ComparisonOperator STA_HighestScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Highest_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Highest_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name equals the property name, STA_Inspection_FK, so this reads
        /// STA_Inspection_FK or [STA_Inspection_FK].
        /// </summary>
        public ComparisonOperator STA_Inspection_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Inspection_FK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Inspection_FK]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Interim_Grade_Auto. Any edit to the name must be made in both branches, or
        /// the two quoting styles will refer to different columns.
        /// </summary>
        public ComparisonOperator STA_InterimGradeAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Interim_Grade_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Interim_Grade_Auto]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Interim_Grade_Manu, again with underscores the property name omits.
        /// </summary>
        public ComparisonOperator STA_InterimGradeManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Interim_Grade_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Interim_Grade_Manu]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Interim_Score_Auto. The branch is re-evaluated on each read, so changing
        /// m_queryType between reads changes the quoting of later columns only.
        /// </summary>
        public ComparisonOperator STA_InterimScoreAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Interim_Score_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Interim_Score_Auto]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Interim_Score_Manu. Text appended before a change of m_queryType is not
        /// rewritten.
        /// </summary>
        public ComparisonOperator STA_InterimScoreManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Interim_Score_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Interim_Score_Manu]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column name matches the property name, STA_LateralSection_REF, with no underscore added
        /// inside LateralSection.
        /// </summary>
        public ComparisonOperator STA_LateralSection_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_LateralSection_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_LateralSection_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Leading_Defect into the shared builder and hands back a new operator on that
        /// builder.
        /// </summary>
        public ComparisonOperator STA_LeadingDefect
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Leading_Defect";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Leading_Defect]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Leading_Factor. With type 2 and "WHERE ", the result is "WHERE
        /// STA_Leading_Factor".
        /// </summary>
        public ComparisonOperator STA_LeadingFactor
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Leading_Factor";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Leading_Factor]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Manual_Grade, bracketed for every query type other than 2.
        /// </summary>
        public ComparisonOperator STA_ManualGrade
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Manual_Grade";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Manual_Grade]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Mean_Score. The property name and the column differ only by the inner
        /// underscore.
        /// </summary>
        public ComparisonOperator STA_MeanScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Mean_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Mean_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name equals the property name, giving STA_Memo or [STA_Memo].
        /// </summary>
        public ComparisonOperator STA_Memo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Memo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Memo]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_PK. For example, type 1 with "WHERE " yields "WHERE [STA_PK]", and type 2
        /// yields "WHERE STA_PK".
        /// </summary>
        public ComparisonOperator STA_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_PK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_PK]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Peak_Score, appended with no leading or trailing space.
        /// </summary>
        public ComparisonOperator STA_PeakScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Peak_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Peak_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Name is unchanged from the property, so this reads STA_Profile_REF or [STA_Profile_REF].
        /// </summary>
        public ComparisonOperator STA_Profile_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Profile_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Profile_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Quick_Score. Compare STA_FinalQuickScore, which writes a different column,
        /// STA_Final_Quick_Score.
        /// </summary>
        public ComparisonOperator STA_QuickScore
        {
			get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Quick_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Quick_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Score_Factor. It is a prefix of the next column's name, so the two differ
        /// only by the _Value suffix.
        /// </summary>
        public ComparisonOperator STA_ScoreFactor
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Score_Factor";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Score_Factor]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Score_Factor_Value under the same quoting rule.
        /// </summary>
        public ComparisonOperator STA_ScoreFactorValue
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Score_Factor_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Score_Factor_Value]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Sort_Order. The getter only adds the name, and any ASC or DESC
        /// wording must come from elsewhere.
        /// </summary>
        public ComparisonOperator STA_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Sort_Order";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Sort_Order]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Survey_Length. Its sibling below writes the longer name with a _Score
        /// suffix.
        /// </summary>
        public ComparisonOperator STA_SurveyLength
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Survey_Length";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Survey_Length]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Survey_Length_Score, bracketed unless the builder's type is 2.
        /// </summary>
        public ComparisonOperator STA_SurveyLengthScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Survey_Length_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Survey_Length_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name equals the property name, giving STA_SysData or [STA_SysData].
        /// </summary>
        public ComparisonOperator STA_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_SysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_SysData]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_TechAsst_REF, spelled exactly as the property name.
        /// </summary>
        public ComparisonOperator STA_TechAsst_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_TechAsst_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_TechAsst_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Template_REF, identical to the property name.
        /// </summary>
        public ComparisonOperator STA_Template_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Template_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Template_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_TimeStamp, unchanged from the property name and without an inner underscore.
        /// </summary>
        public ComparisonOperator STA_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_TimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_TimeStamp]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Total_Score. With type 0 and "SELECT ", the result is "SELECT
        /// [STA_Total_Score]".
        /// </summary>
        public ComparisonOperator STA_TotalScore
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Total_Score";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Total_Score]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Type. The column name equals the property name.
        /// </summary>
        public ComparisonOperator STA_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Type";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Type]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column text is STA_Valuation_Date. The getter writes only the identifier, and any date
        /// literal must be supplied by later calls.
        /// </summary>
        public ComparisonOperator STA_ValuationDate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Valuation_Date";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Valuation_Date]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends STA_Valuation_Method in the chosen quoting style.
        /// </summary>
        public ComparisonOperator STA_ValuationMethod
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Valuation_Method";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Valuation_Method]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps to STA_Valuation_Text, with words separated by underscores in both branches.
        /// </summary>
        public ComparisonOperator STA_ValuationText
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Valuation_Text";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Valuation_Text]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Last selector in the class. It appends STA_Valuator_REF, which is spelled like the
        /// property name, and like the others it returns a new ComparisonOperator on the shared
        /// builder.
        /// </summary>
        public ComparisonOperator STA_Valuator_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "STA_Valuator_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "[STA_Valuator_REF]";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
