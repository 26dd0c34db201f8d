/*
 * Builds SQL text for the DataSet_NODEST_STA table by appending column names to a shared
 * QueryBuilder string whenever a property is read. Each getter checks the builder's m_queryType:
 * when it equals 2 it appends the bare column name, and for any other value it appends the name
 * prefixed with "DataSet_NODEST_STA.". The getter then returns a new ComparisonOperator created on
 * the same builder, so a caller reads a column and then uses the operator it gets back. Reading is
 * what writes, so names land in m_sqlString in the order the properties are read, and every read
 * appends again.
 */
using System;
using TORLATIX.ValvaRia.Data;
using System.Data.SqlServerCe;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps no query text of its own: all output goes into the builder given to the constructor,
    /// so several instances built on one builder write into the same string in the order their
    /// properties are read.
    /// </summary>
    public class QNODSTAT
    {
        /// <summary>
        /// Shared builder. Its m_sqlString receives every column name and its m_queryType picks the
        /// naming form. It is set only in the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        #region Constructor
        /// <summary>
        /// Stores the builder without a null check. With a null argument construction still
        /// succeeds, but the first property read throws NullReferenceException when it dereferences
        /// the field.
        /// </summary>
        public QNODSTAT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Example with m_queryType 1 and m_sqlString "WHERE ": reading this property leaves "WHERE
        /// DataSet_NODEST_STA.STA_AdditionScore". With m_queryType 2 it leaves "WHERE
        /// STA_AdditionScore".
        /// </summary>
        public ComparisonOperator STA_AdditionScore
        {
          get
              {
               // No space, comma or keyword is added before the name, so whatever separates it
               // from earlier text must already be at the end of m_sqlString.
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_AdditionScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_AdditionScore";
              // The new operator receives a reference to the same builder. Any text it adds to the
              // string therefore follows this column name.
              return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property has no effect. Only reading it changes the builder's
            // string.
            set { } 
        }
        /// <summary>
        /// Each read appends again. With m_queryType 2, two reads of this property produce
        /// "STA_AverageGradeSTA_AverageGrade", so read a property once for each place its name
        /// should appear.
        /// </summary>
        public ComparisonOperator STA_AverageGrade
        {
          get
              {
               // Equality with 2 is the only test. Zero, negative values and every other number
               // take the table-qualified branch.
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_AverageGrade";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_AverageGrade";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Any read appends text, including one made by a debugger watch window or by code that
        /// only inspects the property.
        /// </summary>
        public ComparisonOperator STA_Catalog_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Catalog_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Catalog_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The name is appended even if the caller discards the returned ComparisonOperator.
        /// </summary>
        public ComparisonOperator STA_Control
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Control";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Control";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Every read creates a new ComparisonOperator, so two reads of this property return two
        /// distinct objects over one builder.
        /// </summary>
        public ComparisonOperator STA_DefectCount
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_DefectCount";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_DefectCount";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The column name appears in both branches, so renaming the column means editing both
        /// literals here.
        /// </summary>
        public ComparisonOperator STA_DefectGrade
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_DefectGrade";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_DefectGrade";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The qualified form puts the table name in front of the column. SQL needs this when
        /// another source in the same statement has a column with the same name.
        /// </summary>
        public ComparisonOperator STA_DefectLength
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_DefectLength";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_DefectLength";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Starting from an empty m_sqlString with m_queryType 0, a read leaves exactly
        /// "DataSet_NODEST_STA.STA_Deleted".
        /// </summary>
        public ComparisonOperator STA_Deleted
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Deleted";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Deleted";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// m_queryType is read again on every get. Changing it between two reads mixes bare and
        /// qualified names in the same string.
        /// </summary>
        public ComparisonOperator STA_FinalGradeAuto
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_FinalGradeAuto";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_FinalGradeAuto";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Reads through different QNODSTAT instances that share one builder interleave in call
        /// order, for example "...STA_FinalGradeManu" followed directly by another instance's
        /// column.
        /// </summary>
        public ComparisonOperator STA_FinalGradeManu
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_FinalGradeManu";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_FinalGradeManu";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The prefix "DataSet_NODEST_STA." is repeated in every else branch. Renaming the table
        /// means changing each getter.
        /// </summary>
        public ComparisonOperator STA_FinalQuickScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_FinalQuickScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_FinalQuickScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2 and m_sqlString "SELECT ", a read leaves "SELECT STA_FinalScoreAuto".
        /// </summary>
        public ComparisonOperator STA_FinalScoreAuto
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_FinalScoreAuto";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_FinalScoreAuto";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// A new column follows the same shape: one getter with the bare and the qualified literal,
        /// then a return of a new ComparisonOperator on m_queryBuilder.
        /// </summary>
        public ComparisonOperator STA_FinalScoreManu
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_FinalScoreManu";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_FinalScoreManu";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The getter never checks what m_sqlString already holds. Reading it at the wrong point in
        /// a statement still appends the name.
        /// </summary>
        public ComparisonOperator STA_HighestGrade
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_HighestGrade";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_HighestGrade";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The literal must match the column name exactly. A misspelling still compiles and only
        /// shows up when the SQL runs.
        /// </summary>
        public ComparisonOperator STA_HighestScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_HighestScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_HighestScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 5, a read still takes the qualified branch and appends
        /// "DataSet_NODEST_STA.STA_Inspection_FK".
        /// </summary>
        public ComparisonOperator STA_Inspection_FK
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Inspection_FK";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Inspection_FK";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Has the same side effect as every sibling: a read first appends the name and then hands
        /// out the operator.
        /// </summary>
        public ComparisonOperator STA_InterimGradeAuto
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_InterimGradeAuto";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_InterimGradeAuto";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2 and m_sqlString "STA_PK = 1 AND ", a read leaves "STA_PK = 1 AND
        /// STA_InterimGradeManu".
        /// </summary>
        public ComparisonOperator STA_InterimGradeManu
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_InterimGradeManu";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_InterimGradeManu";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Evaluating the property inside an expression that is never used still changes
        /// m_sqlString.
        /// </summary>
        public ComparisonOperator STA_InterimScoreAuto
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_InterimScoreAuto";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_InterimScoreAuto";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The return is the last step, so the name is already in the string before the caller can
        /// use the operator.
        /// </summary>
        public ComparisonOperator STA_InterimScoreManu
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_InterimScoreManu";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_InterimScoreManu";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 3 and an empty m_sqlString, a read gives
        /// "DataSet_NODEST_STA.STA_LeadingDefect".
        /// </summary>
        public ComparisonOperator STA_LeadingDefect
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_LeadingDefect";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_LeadingDefect";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The bare form leaves the table to the surrounding statement text, which the builder must
        /// already have written.
        /// </summary>
        public ComparisonOperator STA_LeadingFactor
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_LeadingFactor";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_LeadingFactor";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// A name appended here cannot be removed through this class. Only code that edits
        /// m_sqlString directly can undo it.
        /// </summary>
        public ComparisonOperator STA_ManualGrade
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ManualGrade";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ManualGrade";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2, reading STA_MeanScore and then STA_PeakScore without anything
        /// between them gives "STA_MeanScoreSTA_PeakScore".
        /// </summary>
        public ComparisonOperator STA_MeanScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_MeanScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_MeanScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Like every getter, this one trusts that m_queryBuilder is set. A null builder fails here
        /// with NullReferenceException.
        /// </summary>
        public ComparisonOperator STA_Memo
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Memo";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Memo";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 0 and m_sqlString "ON ", a read leaves "ON
        /// DataSet_NODEST_STA.STA_Node_REF".
        /// </summary>
        public ComparisonOperator STA_Node_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Node_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Node_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The string is only appended to here and never read, so its earlier content does not
        /// affect which literal is chosen.
        /// </summary>
        public ComparisonOperator STA_PeakScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_PeakScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_PeakScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 1 and m_sqlString "WHERE ", a read leaves "WHERE
        /// DataSet_NODEST_STA.STA_PK", ready for the returned operator.
        /// </summary>
        public ComparisonOperator STA_PK
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_PK";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_PK";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The two literals differ only by the "DataSet_NODEST_STA." prefix. Keep that pairing when
        /// editing.
        /// </summary>
        public ComparisonOperator STA_Profile_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Profile_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Profile_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Reading this property in a loop appends the name once per iteration.
        /// </summary>
        public ComparisonOperator STA_QuickScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_QuickScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_QuickScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2 and m_sqlString "ORDER BY ", a read leaves "ORDER BY
        /// STA_ScoreFactor".
        /// </summary>
        public ComparisonOperator STA_ScoreFactor
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ScoreFactor";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ScoreFactor";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Because the bare names are not qualified, STA_ScoreFactor and STA_ScoreFactorValue stay
        /// distinct only through their full literal text.
        /// </summary>
        public ComparisonOperator STA_ScoreFactorValue
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ScoreFactorValue";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ScoreFactorValue";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 4, a read appends "DataSet_NODEST_STA.STA_SortOrder".
        /// </summary>
        public ComparisonOperator STA_SortOrder
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_SortOrder";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_SortOrder";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Two instances over one builder append to the same m_sqlString. Reading this property
        /// through either one has the same effect.
        /// </summary>
        public ComparisonOperator STA_SurveyLength
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_SurveyLength";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_SurveyLength";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2 and an empty m_sqlString, a read gives exactly
        /// "STA_SurveyLengthScore".
        /// </summary>
        public ComparisonOperator STA_SurveyLengthScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_SurveyLengthScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_SurveyLengthScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// As in every getter, the branch and the return run on each read. No value is cached
        /// between reads.
        /// </summary>
        public ComparisonOperator STA_SysData
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_SysData";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_SysData";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 1 and m_sqlString "WHERE ", a read leaves "WHERE
        /// DataSet_NODEST_STA.STA_TechAsst_REF".
        /// </summary>
        public ComparisonOperator STA_TechAsst_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_TechAsst_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_TechAsst_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The appended text contains no quoting or brackets, so the name is written exactly as the
        /// literal spells it.
        /// </summary>
        public ComparisonOperator STA_Template_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Template_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Template_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2, reading STA_TimeStamp after "STA_PK, " leaves "STA_PK,
        /// STA_TimeStamp".
        /// </summary>
        public ComparisonOperator STA_TimeStamp
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_TimeStamp";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_TimeStamp";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// The order of reads decides the order of names. Swapping two reads swaps their columns in
        /// the generated SQL.
        /// </summary>
        public ComparisonOperator STA_TotalScore
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_TotalScore";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_TotalScore";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 0 and m_sqlString "AND ", a read leaves "AND
        /// DataSet_NODEST_STA.STA_Type".
        /// </summary>
        public ComparisonOperator STA_Type
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Type";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Type";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Reading this property in the middle of another expression appends the name at that
        /// moment, not when the expression finishes.
        /// </summary>
        public ComparisonOperator STA_ValuationDate
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ValuationDate";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ValuationDate";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// With m_queryType 2 and m_sqlString "WHERE ", a read leaves "WHERE STA_ValuationMethod".
        /// </summary>
        public ComparisonOperator STA_ValuationMethod
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ValuationMethod";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ValuationMethod";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Only the column name is written here. Any value to compare against must come from the
        /// returned operator or later text.
        /// </summary>
        public ComparisonOperator STA_ValuationText
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_ValuationText";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_ValuationText";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        /// <summary>
        /// Last column: with m_queryType 1 and an empty m_sqlString, a read gives
        /// "DataSet_NODEST_STA.STA_Valuator_REF". With m_queryType 2 it gives "STA_Valuator_REF".
        /// </summary>
        public ComparisonOperator STA_Valuator_REF
        {
          get
              {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "STA_Valuator_REF";
               else
                   m_queryBuilder.m_sqlString += "DataSet_NODEST_STA.STA_Valuator_REF";
              return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
        #endregion
    }
}
