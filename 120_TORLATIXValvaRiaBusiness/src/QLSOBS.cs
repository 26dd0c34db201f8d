/*
 * Builds the column-name part of a SQL condition on observation fields by appending text to a
 * QueryBuilder that the caller passes in and this class shares rather than owns. Each property
 * getter writes one column name into the builder's m_sqlString, prefixed with "t." when the
 * builder's m_queryType is 2 and bare otherwise. It then returns a fresh ComparisonOperator
 * wrapping the same builder, so the caller can chain straight into the comparison. Because reading
 * a property is what emits the text, reads must happen in the order the SQL should be written, and
 * every read appends again. The setters do nothing.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
    public class QLSOBS
    {
        /// <summary>
        /// Holds the builder whose m_sqlString and m_queryType every getter reads and writes. Only
        /// the constructor sets it, so a null passed there makes any later property read throw a
        /// NullReferenceException.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;     // to build the SQL where clause

        /// <summary>
        /// Stores a reference to the given builder. Text appended through this object shows up in
        /// the builder everyone else holds, and later changes to the builder's m_queryType affect
        /// what the next getter writes.
        /// </summary>
        public QLSOBS(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        //Shortcut properties
        public ComparisonOperator OBS_Altitude
        {
            // The getter itself does the work. Evaluating OBS_Altitude anywhere, including a
            // debugger watch or a logging statement, appends to the shared SQL string.
            get
            {
                // With m_queryType 2 the column is qualified with the alias t, so an empty
                // m_sqlString becomes "t.Altitude". Any other value, say 1, gives plain
                // "Altitude". No space or separator is added on either side, so the text before it
                // must already end with one.
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Altitude";
                else 
                    m_queryBuilder.m_sqlString += "Altitude";
                // Each read creates a new ComparisonOperator, but it wraps the same builder, so
                // anything it appends lands directly after the column name just written.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and discarded without error. Assigning to any property in
            // this class leaves the builder and the query unchanged.
            set { }
        }
        /// <summary>
        /// Follows the same pattern as OBS_Altitude for the AtJoint column: each read appends
        /// "t.AtJoint" or "AtJoint" and returns a comparison bound to the same builder.
        /// </summary>
        public ComparisonOperator OBS_AtJoint
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.AtJoint";
                else 
                    m_queryBuilder.m_sqlString += "AtJoint";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits the AtLining column. Reading it twice in one expression appends the name twice,
        /// because nothing checks what the string already ends with.
        /// </summary>
        public ComparisonOperator OBS_AtLining
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.AtLining";
                else 
                    m_queryBuilder.m_sqlString += "AtLining";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits BendClkH. The property name after the OBS_ prefix matches the column name exactly,
        /// which holds for most properties here but not for the _REF ones further down.
        /// </summary>
        public ComparisonOperator OBS_BendClkH
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.BendClkH";
                else 
                    m_queryBuilder.m_sqlString += "BendClkH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// C1_Value and the C2_Value below follow the same rule. The alias choice is made fresh on
        /// every read from the builder's current m_queryType, not fixed when this object was
        /// constructed.
        /// </summary>
        public ComparisonOperator OBS_C1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.C1_Value";
                else 
                    m_queryBuilder.m_sqlString += "C1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_C2_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.C2_Value";
                else 
                    m_queryBuilder.m_sqlString += "C2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// CD_Code1 and CD_Code2 are written verbatim, underscore included, and come out as
        /// "t.CD_Code1" when m_queryType is 2.
        /// </summary>
        public ComparisonOperator OBS_CD_Code1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.CD_Code1";
                else 
                    m_queryBuilder.m_sqlString += "CD_Code1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_CD_Code2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.CD_Code2";
                else 
                    m_queryBuilder.m_sqlString += "CD_Code2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The column name contains a space, so it is wrapped in square brackets to keep "Char 1" a
        /// single identifier. With the alias the text becomes "t.[Char 1]", with the prefix outside
        /// the brackets.
        /// </summary>
        public ComparisonOperator OBS_Char1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.[Char 1]";
                else 
                    m_queryBuilder.m_sqlString += "[Char 1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Bracketed like OBS_Char1. Without the brackets the produced SQL would split the name at
        /// the space into Char followed by a stray 2.
        /// </summary>
        public ComparisonOperator OBS_Char2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.[Char 2]";
                else 
                    m_queryBuilder.m_sqlString += "[Char 2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Writes the Class column. Its sibling OBS_Class_REF below targets a different column,
        /// Class_FK.
        /// </summary>
        public ComparisonOperator OBS_Class
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Class";
                else 
                    m_queryBuilder.m_sqlString += "Class";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Properties ending in _REF do not use that suffix in the column name. This one emits
        /// Class_FK, so the text "Class_REF" never appears in the produced SQL.
        /// </summary>
        public ComparisonOperator OBS_Class_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Class_FK";
                else 
                    m_queryBuilder.m_sqlString += "Class_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// ClockPos1 and ClockPos2 are emitted as plain identifiers with no bracket quoting, unlike
        /// the Char columns.
        /// </summary>
        public ComparisonOperator OBS_ClockPos1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ClockPos1";
                else 
                    m_queryBuilder.m_sqlString += "ClockPos1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_ClockPos2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ClockPos2";
                else 
                    m_queryBuilder.m_sqlString += "ClockPos2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Follows the _REF rule, so the emitted column is Code_FK.
        /// </summary>
        public ComparisonOperator OBS_Code_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Code_FK";
                else 
                    m_queryBuilder.m_sqlString += "Code_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The column name differs from the property name beyond the prefix. The appended text is
        /// Code_TypeFlags, with an underscore that the property name lacks.
        /// </summary>
        public ComparisonOperator OBS_CodeTypeFlags
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Code_TypeFlags";
                else 
                    m_queryBuilder.m_sqlString += "Code_TypeFlags";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits ContDefectLength. The V_OBS_OpenContDefect property near the end is a separate
        /// column that this getter does not write.
        /// </summary>
        public ComparisonOperator OBS_ContDefectLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ContDefectLength";
                else 
                    m_queryBuilder.m_sqlString += "ContDefectLength";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Square brackets are used here even though the name has no space, so the emitted text is
        /// "[Control]" or "t.[Control]". Keep the brackets when editing so the output stays the
        /// same.
        /// </summary>
        public ComparisonOperator OBS_Control
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.[Control]";
                else 
                    m_queryBuilder.m_sqlString += "[Control]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Deleted is emitted like any other column. Nothing in this class filters on it
        /// automatically; a condition on it appears only when a caller reads this property and
        /// completes the comparison.
        /// </summary>
        public ComparisonOperator OBS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Deleted";
                else 
                    m_queryBuilder.m_sqlString += "Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Demand and DemandDate are separate columns, and each read writes exactly one of them.
        /// </summary>
        public ComparisonOperator OBS_Demand
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Demand";
                else 
                    m_queryBuilder.m_sqlString += "Demand";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_DemandDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.DemandDate";
                else 
                    m_queryBuilder.m_sqlString += "DemandDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// DimChange, MaterialChange and ShapeChange share the same emitting pattern and differ
        /// only in the literal column text.
        /// </summary>
        public ComparisonOperator OBS_DimChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.DimChange";
                else 
                    m_queryBuilder.m_sqlString += "DimChange";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Distance and DistanceToGo are independent. Reading one never writes the other, even
        /// though one name is a prefix of the other.
        /// </summary>
        public ComparisonOperator OBS_Distance
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Distance";
                else 
                    m_queryBuilder.m_sqlString += "Distance";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_DistanceToGo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.DistanceToGo";
                else 
                    m_queryBuilder.m_sqlString += "DistanceToGo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Another _REF property, so the emitted text is Foreign_FK.
        /// </summary>
        public ComparisonOperator OBS_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Foreign_FK";
                else 
                    m_queryBuilder.m_sqlString += "Foreign_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits FrameRate with the usual choice between the aliased and bare forms.
        /// </summary>
        public ComparisonOperator OBS_FrameRate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.FrameRate";
                else 
                    m_queryBuilder.m_sqlString += "FrameRate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// GradeH, GradeO and GradeS each write their own column. ScoreH, ScoreO and ScoreS further
        /// down follow the same pattern.
        /// </summary>
        public ComparisonOperator OBS_GradeH
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.GradeH";
                else 
                    m_queryBuilder.m_sqlString += "GradeH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_GradeO
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.GradeO";
                else 
                    m_queryBuilder.m_sqlString += "GradeO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_GradeS
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.GradeS";
                else 
                    m_queryBuilder.m_sqlString += "GradeS";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_Inspection_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Inspecion_FK";
                else 
                    m_queryBuilder.m_sqlString += "Inspecion_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// JointAngle, like TangentAngle further down, is a plain, unquoted column name.
        /// </summary>
        public ComparisonOperator OBS_JointAngle
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.JointAngle";
                else 
                    m_queryBuilder.m_sqlString += "JointAngle";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// _REF again maps to _FK, so the emitted column is LateralSection_FK. This is distinct
        /// from Section_FK, which OBS_Section_REF writes.
        /// </summary>
        public ComparisonOperator OBS_LateralSection_REF
        { 
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.LateralSection_FK";
                else 
                    m_queryBuilder.m_sqlString += "LateralSection_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_MaterialChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.MaterialChange";
                else 
                    m_queryBuilder.m_sqlString += "MaterialChange";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits Memo as is, with no quoting around the column name.
        /// </summary>
        public ComparisonOperator OBS_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Memo";
                else 
                    m_queryBuilder.m_sqlString += "Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// O1_Value through O3_Value, like the C, Q and U families, each append exactly their own
        /// column.
        /// </summary>
        public ComparisonOperator OBS_O1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.O1_Value";
                else 
                    m_queryBuilder.m_sqlString += "O1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_O2_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.O2_Value";
                else 
                    m_queryBuilder.m_sqlString += "O2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_O3_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.O3_Value";
                else 
                    m_queryBuilder.m_sqlString += "O3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The column is named Observation, so the emitted text does not carry the OBS_ prefix.
        /// </summary>
        public ComparisonOperator OBS_Observation
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Observation";
                else 
                    m_queryBuilder.m_sqlString += "Observation";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits Observer with the usual alias rule.
        /// </summary>
        public ComparisonOperator OBS_Observer
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Observer";
                else 
                    m_queryBuilder.m_sqlString += "Observer";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits OpCode with the usual alias rule.
        /// </summary>
        public ComparisonOperator OBS_OpCode
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.OpCode";
                else 
                    m_queryBuilder.m_sqlString += "OpCode";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Here the prefix is part of the column name. The text written is OBS_PK or t.OBS_PK,
        /// unlike the other OBS_ properties, which drop the prefix.
        /// </summary>
        public ComparisonOperator OBS_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.OBS_PK";
                else 
                    m_queryBuilder.m_sqlString += "OBS_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits Priority as a bare or t-qualified column.
        /// </summary>
        public ComparisonOperator OBS_Priority
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Priority";
                else 
                    m_queryBuilder.m_sqlString += "Priority";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Q1_Value, Q2_Value and Q3_Value form a set. Reading Q2, for example, writes only
        /// "Q2_Value"; there is no combined form.
        /// </summary>
        public ComparisonOperator OBS_Q1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Q1_Value";
                else 
                    m_queryBuilder.m_sqlString += "Q1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_Q2_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Q2_Value";
                else 
                    m_queryBuilder.m_sqlString += "Q2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_Q3_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Q3_Value";
                else 
                    m_queryBuilder.m_sqlString += "Q3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// RateDate, RateText, RateValue and RateVisa are four separate columns with the same
        /// emitting rule.
        /// </summary>
        public ComparisonOperator OBS_RateDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.RateDate";
                else 
                    m_queryBuilder.m_sqlString += "RateDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_RateText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.RateText";
                else 
                    m_queryBuilder.m_sqlString += "RateText";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_RateValue
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.RateValue";
                else 
                    m_queryBuilder.m_sqlString += "RateValue";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_RateVisa
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.RateVisa";
                else 
                    m_queryBuilder.m_sqlString += "RateVisa";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// _REF maps to _FK, so the text written is Report_FK.
        /// </summary>
        public ComparisonOperator OBS_Report_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Report_FK";
                else 
                    m_queryBuilder.m_sqlString += "Report_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits ReverseInsp with the usual alias rule.
        /// </summary>
        public ComparisonOperator OBS_ReverseInsp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ReverseInsp";
                else 
                    m_queryBuilder.m_sqlString += "ReverseInsp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits ScoreH; ScoreO and ScoreS below each write their own column the same way.
        /// </summary>
        public ComparisonOperator OBS_ScoreH
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ScoreH";
                else 
                    m_queryBuilder.m_sqlString += "ScoreH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_ScoreO
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ScoreO";
                else 
                    m_queryBuilder.m_sqlString += "ScoreO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_ScoreS
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ScoreS";
                else 
                    m_queryBuilder.m_sqlString += "ScoreS";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits Section_FK. OBS_LateralSection_REF writes a similarly named but separate column.
        /// </summary>
        public ComparisonOperator OBS_Section_REF
        { 
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Section_FK";
                else 
                    m_queryBuilder.m_sqlString += "Section_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits Severity with the usual alias rule.
        /// </summary>
        public ComparisonOperator OBS_Severity
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.Severity";
                else 
                    m_queryBuilder.m_sqlString += "Severity";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_ShapeChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.ShapeChange";
                else 
                    m_queryBuilder.m_sqlString += "ShapeChange";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// SortOrder is emitted as a column like the others. Nothing in this class adds an ORDER BY
        /// clause.
        /// </summary>
        public ComparisonOperator OBS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.SortOrder";
                else 
                    m_queryBuilder.m_sqlString += "SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits SysData with the usual alias rule.
        /// </summary>
        public ComparisonOperator OBS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.SysData";
                else 
                    m_queryBuilder.m_sqlString += "SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_TangentAngle
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.TangentAngle";
                else 
                    m_queryBuilder.m_sqlString += "TangentAngle";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// TimeCtr, TimeFrame and TimeStamp each append one column, and TimeStamp is written bare,
        /// without brackets.
        /// </summary>
        public ComparisonOperator OBS_TimeCtr
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.TimeCtr";
                else 
                    m_queryBuilder.m_sqlString += "TimeCtr";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_TimeFrame
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.TimeFrame";
                else 
                    m_queryBuilder.m_sqlString += "TimeFrame";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.TimeStamp";
                else 
                    m_queryBuilder.m_sqlString += "TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// U1_Value through U3_Value follow the same numbered pattern as the O and Q families.
        /// </summary>
        public ComparisonOperator OBS_U1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.U1_Value";
                else 
                    m_queryBuilder.m_sqlString += "U1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_U2_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.U2_Value";
                else 
                    m_queryBuilder.m_sqlString += "U2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OBS_U3_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.U3_Value";
                else 
                    m_queryBuilder.m_sqlString += "U3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits VideoCtr. The V_OBS properties below start a differently named group.
        /// </summary>
        public ComparisonOperator OBS_VideoCtr
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.VideoCtr";
                else 
                    m_queryBuilder.m_sqlString += "VideoCtr";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// WaterLevel is the last property with the OBS_ prefix. The names below begin with V_OBS_
        /// and are emitted whole.
        /// </summary>
        public ComparisonOperator OBS_WaterLevel
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.WaterLevel";
                else 
                    m_queryBuilder.m_sqlString += "WaterLevel";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The full property name is the column, so this writes "V_OBS_Clip", or "t.V_OBS_Clip"
        /// when m_queryType is 2.
        /// </summary>
        public ComparisonOperator V_OBS_Clip
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.V_OBS_Clip";
                else 
                    m_queryBuilder.m_sqlString += "V_OBS_Clip";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits V_OBS_Component with the same rule as V_OBS_Clip.
        /// </summary>
        public ComparisonOperator V_OBS_Component
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.V_OBS_Component";
                else 
                    m_queryBuilder.m_sqlString += "V_OBS_Component";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Emits V_OBS_OpenContDefect, which is separate from the ContDefectLength column.
        /// </summary>
        public ComparisonOperator V_OBS_OpenContDefect
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.V_OBS_OpenContDefect";
                else 
                    m_queryBuilder.m_sqlString += "V_OBS_OpenContDefect";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// V_OBS_Picture1 and V_OBS_Picture2 each append their own name. As with every getter here,
        /// this class writes only the column name and never an operator or a value.
        /// </summary>
        public ComparisonOperator V_OBS_Picture1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.V_OBS_Picture1";
                else 
                    m_queryBuilder.m_sqlString += "V_OBS_Picture1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The last getter. Like all the others, reading it appends to the shared string and
        /// returns a ComparisonOperator on the same builder.
        /// </summary>
        public ComparisonOperator V_OBS_Picture2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "t.V_OBS_Picture2";
                else 
                    m_queryBuilder.m_sqlString += "V_OBS_Picture2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
