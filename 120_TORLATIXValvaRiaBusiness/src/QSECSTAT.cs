/*
 * Exposes one property per SECSTAT column for a fluent query builder, where reading a property
 * writes SQL instead of returning data. Each getter appends the column name to the builder's
 * shared m_sqlString and returns a new ComparisonOperator bound to that same builder, so the order
 * of property reads sets the order of the SQL text. When the builder's m_queryType is m_selectType
 * the column is written as SECSTAT.column; for every other query type it is the bracketed bare
 * name. The setters are empty, so assignments are discarded.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QSECSTAT
    {

        /// <summary>
        /// The one shared builder whose m_queryType every getter reads and whose m_sqlString every
        /// getter extends. This class keeps no SQL text of its own, so all output builds up on this
        /// object, and any other holder of the same builder sees each append.
        /// </summary>
        QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Stores the reference without a check. A null builder lets construction succeed, but the
        /// first property read then throws NullReferenceException when it reads m_queryType.
        /// </summary>
        public QSECSTAT(QueryBuilder qb)
        {
            m_queryBuilder = qb;

        }




        /// <summary>
        /// Each read appends exactly once. Reading STA_AdditionScore twice, or evaluating it in a
        /// debugger watch, writes the column name twice into the SQL string.
        /// </summary>
        public ComparisonOperator STA_AdditionScore
        {
            get
            {


                // Only m_selectType takes the qualified form; every other query type falls to the
                // else branch. Starting from an empty string, a select-mode read leaves
                // "SECSTAT.STA_AdditionScore ".
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_AdditionScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_AdditionScore] ";

                // The new operator shares this builder, so whatever it appends lands straight
                // after the column name. The trailing space written above keeps the two tokens
                // apart.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The empty setter lets assignment compile, but it changes nothing and appends
            // nothing.
            set { }

        }

        /// <summary>
        /// The same append-and-return pattern as STA_AdditionScore, repeated for each column below.
        /// </summary>
        public ComparisonOperator STA_AverageGrade
        {
            get
            {


                // In a non-select query this writes "[STA_AverageGrade] ". Square brackets delimit
                // the identifier in T-SQL, and no table prefix is written.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_AverageGrade ";
                else
                    m_queryBuilder.m_sqlString += "[STA_AverageGrade] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// This getter writes only the column name: no operator and no value. Any text that follows
        /// it comes from later calls on the returned object or the builder.
        /// </summary>
        public ComparisonOperator STA_Catalog_REF
        {
            get
            {


                // If m_sqlString is null, C# string concatenation treats it as empty. The result
                // is then just "SECSTAT.STA_Catalog_REF " or "[STA_Catalog_REF] ".
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Catalog_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Catalog_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Reading this property twice in one expression, for example in two conditions, appends
        /// "STA_Control" twice, once for each read.
        /// </summary>
        public ComparisonOperator STA_Control
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Control ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Control] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The column text is a fixed literal, so a name changed in the database must be edited in
        /// both branches below.
        /// </summary>
        public ComparisonOperator STA_DefectCount
        {
            get
            {


                // The select and non-select literals must name the same column. Each pair in this
                // class is edited separately, with nothing shared between them.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_DefectCount ";
                else
                    m_queryBuilder.m_sqlString += "[STA_DefectCount] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Like every property here, the getter decides the form at read time, so a change to
        /// m_queryType between reads changes the form of later columns only.
        /// </summary>
        public ComparisonOperator STA_DefectGrade
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_DefectGrade ";
                else
                    m_queryBuilder.m_sqlString += "[STA_DefectGrade] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// For a select query, reading STA_DefectGrade then STA_DefectLength leaves
        /// "SECSTAT.STA_DefectGrade SECSTAT.STA_DefectLength ", because the reads append in order.
        /// </summary>
        public ComparisonOperator STA_DefectLength
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_DefectLength ";
                else
                    m_queryBuilder.m_sqlString += "[STA_DefectLength] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends the STA_Deleted column name. The getter applies no filter of its own, so no
        /// deleted-row condition is added unless a caller writes it.
        /// </summary>
        public ComparisonOperator STA_Deleted
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Deleted ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Deleted] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// A fresh ComparisonOperator is created on every read. The instances do not hold distinct
        /// state from this class, since they all wrap the same builder.
        /// </summary>
        public ComparisonOperator STA_FinalGradeAuto
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_FinalGradeAuto ";
                else
                    m_queryBuilder.m_sqlString += "[STA_FinalGradeAuto] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The getter follows the same two-branch rule; the only difference between properties is
        /// the column literal written.
        /// </summary>
        public ComparisonOperator STA_FinalGradeManu
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_FinalGradeManu ";
                else
                    m_queryBuilder.m_sqlString += "[STA_FinalGradeManu] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// In non-select mode this produces "[STA_FinalQuickScore] ". Here the table name appears
        /// nowhere in the appended text.
        /// </summary>
        public ComparisonOperator STA_FinalQuickScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_FinalQuickScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_FinalQuickScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The reading order of STA_FinalScoreAuto and STA_FinalScoreManu is the order their names
        /// appear in the SQL.
        /// </summary>
        public ComparisonOperator STA_FinalScoreAuto
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_FinalScoreAuto ";
                else
                    m_queryBuilder.m_sqlString += "[STA_FinalScoreAuto] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// A read of this property always appends text, whatever the query type. Only the format of
        /// the text varies.
        /// </summary>
        public ComparisonOperator STA_FinalScoreManu
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_FinalScoreManu ";
                else
                    m_queryBuilder.m_sqlString += "[STA_FinalScoreManu] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends "SECSTAT.STA_HighestGrade " in select mode and "[STA_HighestGrade] " in every
        /// other mode.
        /// </summary>
        public ComparisonOperator STA_HighestGrade
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_HighestGrade ";
                else
                    m_queryBuilder.m_sqlString += "[STA_HighestGrade] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Each property ends its text with a space so that the next token, from any source, does
        /// not run into the column name.
        /// </summary>
        public ComparisonOperator STA_HighestScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_HighestScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_HighestScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// This foreign-key column is written like any other. No join text is added here, so any
        /// join comes from other code.
        /// </summary>
        public ComparisonOperator STA_Inspection_FK
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Inspection_FK ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Inspection_FK] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The Interim properties follow the same rule. With the select type, a read adds
        /// "SECSTAT." plus the column name and a space.
        /// </summary>
        public ComparisonOperator STA_InterimGradeAuto
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_InterimGradeAuto ";
                else
                    m_queryBuilder.m_sqlString += "[STA_InterimGradeAuto] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Reading this property is a state change on the builder, not a query for data. Calling it
        /// only for its return value still alters the SQL string.
        /// </summary>
        public ComparisonOperator STA_InterimGradeManu
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_InterimGradeManu ";
                else
                    m_queryBuilder.m_sqlString += "[STA_InterimGradeManu] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// With a query type other than m_selectType, the output is "[STA_InterimScoreAuto] ", with
        /// no SECSTAT prefix.
        /// </summary>
        public ComparisonOperator STA_InterimScoreAuto
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_InterimScoreAuto ";
                else
                    m_queryBuilder.m_sqlString += "[STA_InterimScoreAuto] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Like the rest, this getter never reads or trims m_sqlString; it only adds to the end of
        /// it.
        /// </summary>
        public ComparisonOperator STA_InterimScoreManu
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_InterimScoreManu ";
                else
                    m_queryBuilder.m_sqlString += "[STA_InterimScoreManu] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends the STA_LeadingDefect column. The same builder receives all text, so
        /// interleaving reads from two instances on one builder merges their output.
        /// </summary>
        public ComparisonOperator STA_LeadingDefect
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_LeadingDefect ";
                else
                    m_queryBuilder.m_sqlString += "[STA_LeadingDefect] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Outside select mode the name is bracketed, which lets T-SQL accept it even where a bare
        /// identifier would need quoting.
        /// </summary>
        public ComparisonOperator STA_LeadingFactor
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_LeadingFactor ";
                else
                    m_queryBuilder.m_sqlString += "[STA_LeadingFactor] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The getter returns a new ComparisonOperator after appending. The append happens even if
        /// the caller discards that return value.
        /// </summary>
        public ComparisonOperator STA_ManualGrade
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ManualGrade ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ManualGrade] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// For a select query this appends "SECSTAT.STA_MeanScore ". The prefix matches the literal
        /// table name written in every select branch of this class.
        /// </summary>
        public ComparisonOperator STA_MeanScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_MeanScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_MeanScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Text columns use the same append path as numeric ones; the getter does not vary by
        /// column data type.
        /// </summary>
        public ComparisonOperator STA_Memo
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Memo ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Memo] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Reading STA_PeakScore and then STA_PK in non-select mode yields "[STA_PeakScore]
        /// [STA_PK] ".
        /// </summary>
        public ComparisonOperator STA_PeakScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_PeakScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_PeakScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The key column gets no special handling here; it is appended in the same way as every
        /// other column.
        /// </summary>
        public ComparisonOperator STA_PK
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_PK ";
                else
                    m_queryBuilder.m_sqlString += "[STA_PK] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// This is one of several _REF columns; each is written as a plain column name with no join
        /// or lookup text.
        /// </summary>
        public ComparisonOperator STA_Profile_REF
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Profile_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Profile_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends "[STA_QuickScore] " unless the builder is in select mode, where the qualified
        /// form is used instead.
        /// </summary>
        public ComparisonOperator STA_QuickScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_QuickScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_QuickScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Two similarly named columns follow. STA_ScoreFactor and STA_ScoreFactorValue are
        /// separate literals, so a read must target the intended one exactly.
        /// </summary>
        public ComparisonOperator STA_ScoreFactor
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ScoreFactor ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ScoreFactor] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Selected reads write "SECSTAT.STA_ScoreFactorValue "; all other reads write
        /// "[STA_ScoreFactorValue] ".
        /// </summary>
        public ComparisonOperator STA_ScoreFactorValue
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ScoreFactorValue ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ScoreFactorValue] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends the section reference column to the shared string and hands the same builder to
        /// the returned operator.
        /// </summary>
        public ComparisonOperator STA_Section_REF
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Section_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Section_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Reading STA_SortOrder writes only the name. It adds no ORDER BY keyword itself.
        /// </summary>
        public ComparisonOperator STA_SortOrder
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_SortOrder ";
                else
                    m_queryBuilder.m_sqlString += "[STA_SortOrder] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// STA_SurveyLength and STA_SurveyLengthScore differ only by their suffix. Each read
        /// appends exactly the literal of its own branch.
        /// </summary>
        public ComparisonOperator STA_SurveyLength
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_SurveyLength ";
                else
                    m_queryBuilder.m_sqlString += "[STA_SurveyLength] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        public ComparisonOperator STA_SurveyLengthScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_SurveyLengthScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_SurveyLengthScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The getter writes the column name like any other and passes nothing about the column's
        /// contents to the operator.
        /// </summary>
        public ComparisonOperator STA_SysData
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_SysData ";
                else
                    m_queryBuilder.m_sqlString += "[STA_SysData] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// This follows the same two-branch append, with its own literal in each branch.
        /// </summary>
        public ComparisonOperator STA_TechAsst_REF
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_TechAsst_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_TechAsst_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// In select mode, starting from an empty string, one read leaves "SECSTAT.STA_Template_REF
        /// ".
        /// </summary>
        public ComparisonOperator STA_Template_REF
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Template_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Template_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The STA_TimeStamp name is appended as text. No time or date value is produced or
        /// formatted here.
        /// </summary>
        public ComparisonOperator STA_TimeStamp
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_TimeStamp ";
                else
                    m_queryBuilder.m_sqlString += "[STA_TimeStamp] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Each getter checks m_queryType afresh on every read, so the builder's current mode
        /// decides this column's form.
        /// </summary>
        public ComparisonOperator STA_TotalScore
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_TotalScore ";
                else
                    m_queryBuilder.m_sqlString += "[STA_TotalScore] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// In non-select mode this writes "[STA_Type] ". The brackets keep the identifier delimited
        /// in T-SQL.
        /// </summary>
        public ComparisonOperator STA_Type
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Type ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Type] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// The three Valuation properties differ only in their literals. Reading them in order
        /// writes the three names in that order.
        /// </summary>
        public ComparisonOperator STA_ValuationDate
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ValuationDate ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ValuationDate] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        public ComparisonOperator STA_ValuationMethod
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ValuationMethod ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ValuationMethod] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// Appends the column name once per read and returns a fresh ComparisonOperator over the
        /// same builder.
        /// </summary>
        public ComparisonOperator STA_ValuationText
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_ValuationText ";
                else
                    m_queryBuilder.m_sqlString += "[STA_ValuationText] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }

        /// <summary>
        /// This is the last column property. Like the others, its getter appends and returns, and
        /// its setter ignores any assigned value.
        /// </summary>
        public ComparisonOperator STA_Valuator_REF
        {
            get
            {


                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.m_selectType)
                    m_queryBuilder.m_sqlString += "SECSTAT.STA_Valuator_REF ";
                else
                    m_queryBuilder.m_sqlString += "[STA_Valuator_REF] ";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }

        }
    }
}
