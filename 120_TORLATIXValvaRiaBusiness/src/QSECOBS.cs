/*
 * Lets calling code name columns of the stObservation table while it assembles query text on a
 * shared QueryBuilder. A QSECOBS holds one builder, given at construction. Each column property's
 * getter appends that column's name directly onto the builder's m_sqlString, then returns a new
 * ComparisonOperator constructed with the same builder. When the builder's m_queryType is NORMAL
 * the name is written qualified as stObservation plus a dot plus the column; for any other query
 * type it is written bare. Setters are empty, so only reading a property changes the text, and
 * reads must happen in the order the names should appear.
 */
namespace TORLATIX.ValvaRia.Business
{
    using TORLATIX.Data;
    using TORLATIX.Core;

    /// <summary>
    /// Column accessors are properties rather than methods, so merely evaluating one appends text.
    /// That includes a debugger watch window or a logging call. No getter checks whether its column
    /// has already been written.
    /// </summary>
    public class QSECOBS
    {
        /// <summary>
        /// This is the single builder every getter reads m_queryType from and appends to. It is
        /// only assigned in the constructor, so a QSECOBS stays bound to that builder for its whole
        /// life.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Takes the builder to write into without checking it. A null builder is accepted here,
        /// and the failure shows up only at the first property read, as a NullReferenceException
        /// when the getter reads m_queryType.
        /// </summary>
        public QSECOBS(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            // Every getter dereferences this field with no null test, so it must hold the caller's
            // builder before any column property is read.
            this.m_queryBuilder = qb;
        }
        /// <summary>
        /// Worked trace, valid for every column getter: with m_queryType NORMAL and m_sqlString
        /// ending in "WHERE ", reading OBS_Altitude leaves it ending in "WHERE
        /// stObservation.OBS_Altitude". The getter then returns a ComparisonOperator on the same
        /// builder.
        /// </summary>
        public ComparisonOperator OBS_Altitude
        {
            get
            {
                // The test is an exact match against NORMAL. Every other CQueryType value falls to
                // the else branch and gets the unqualified name.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Altitude";
                else
                    m_queryBuilder.m_sqlString += "OBS_Altitude";
                // A fresh ComparisonOperator is created on each read and nothing is cached in
                // QSECOBS. Two reads therefore give two objects and two appended names.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter body is empty. Code such as x.OBS_Altitude = y compiles, runs no getter,
            // and leaves m_sqlString unchanged; the same holds for every setter in this class.
            set
            {


            }
        }
        /// <summary>
        /// No space or separator is added before the name, so the builder text must already end
        /// with whatever should precede it. If m_sqlString were "WHERE", reading OBS_AtJoint in
        /// NORMAL mode would give "WHEREstObservation.OBS_AtJoint".
        /// </summary>
        public ComparisonOperator OBS_AtJoint
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_AtJoint";
                else
                    m_queryBuilder.m_sqlString += "OBS_AtJoint";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// In a non-NORMAL query starting from "WHERE ", reading OBS_AtLining yields "WHERE
        /// OBS_AtLining", with no table prefix at all.
        /// </summary>
        public ComparisonOperator OBS_AtLining
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_AtLining";
                else
                    m_queryBuilder.m_sqlString += "OBS_AtLining";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Reading OBS_BendClkH straight after OBS_AtLining, with nothing appended between them,
        /// runs the two names together: "stObservation.OBS_AtLiningstObservation.OBS_BendClkH".
        /// These getters only extend the text; they never trim it or insert separators.
        /// </summary>
        public ComparisonOperator OBS_BendClkH
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_BendClkH";
                else
                    m_queryBuilder.m_sqlString += "OBS_BendClkH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// The appended form depends on m_queryType at the moment of the read, not at construction.
        /// Changing the builder's query type between reads changes the form of later names only.
        /// </summary>
        public ComparisonOperator OBS_C1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_C1_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_C1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_C2_Value
        {
            get
            {
                // Both literals in a getter must name the same column, the first carrying the
                // stObservation. prefix and the second without it. OBS_C2_Value differs from
                // OBS_C1_Value only in these strings.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_C2_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_C2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// The property type is ComparisonOperator, not the column's data type, so nothing here
        /// depends on what OBS_CD_Code1 holds. The name is written the same way for every column.
        /// </summary>
        public ComparisonOperator OBS_CD_Code1
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_CD_Code1";
                else
                    m_queryBuilder.m_sqlString += "OBS_CD_Code1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_CD_Code2
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_CD_Code2";
                else
                    m_queryBuilder.m_sqlString += "OBS_CD_Code2";
                // The append has already happened when the operator is returned. A caller that
                // discards the result still leaves "OBS_CD_Code2" (qualified or bare) in
                // m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Char1
        {
            get
            {
                // The qualifier is a literal written exactly as shown. Changing it here alone
                // would leave NORMAL queries mixing two different prefixes, since every getter
                // spells it separately.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Char1";
                else
                    m_queryBuilder.m_sqlString += "OBS_Char1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// A new column accessor copies this shape. The NORMAL branch writes stObservation. plus
        /// the column, the else branch writes the bare column, and the getter ends by returning a
        /// ComparisonOperator on m_queryBuilder.
        /// </summary>
        public ComparisonOperator OBS_Char2
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Char2";
                else
                    m_queryBuilder.m_sqlString += "OBS_Char2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Worked trace after "SELECT " in NORMAL mode: reading OBS_Class gives "SELECT
        /// stObservation.OBS_Class". The getter appends wherever the text currently ends, whichever
        /// clause that is.
        /// </summary>
        public ComparisonOperator OBS_Class
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Class";
                else
                    m_queryBuilder.m_sqlString += "OBS_Class";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// OBS_Class_REF is a separate name from OBS_Class. Both branches include the _REF suffix,
        /// so reading this property never writes the plain OBS_Class column.
        /// </summary>
        public ComparisonOperator OBS_Class_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Class_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_Class_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ClockPos1
        {
            get
            {
                // Suppose the caller appends ", " between two reads, OBS_ClockPos1 then
                // OBS_ClockPos2. In NORMAL mode that gives "stObservation.OBS_ClockPos1,
                // stObservation.OBS_ClockPos2".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ClockPos1";
                else
                    m_queryBuilder.m_sqlString += "OBS_ClockPos1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ClockPos2
        {
            get
            {
                // Each getter writes its whole name in one append. Nothing else is added, so the
                // caller controls every character between consecutive column names.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ClockPos2";
                else
                    m_queryBuilder.m_sqlString += "OBS_ClockPos2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// In non-NORMAL mode OBS_Code_REF is appended as the bare "OBS_Code_REF". This branch runs
        /// for every CQueryType value other than NORMAL.
        /// </summary>
        public ComparisonOperator OBS_Code_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Code_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_Code_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_CodeTypeFlags
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_CodeTypeFlags";
                else
                    m_queryBuilder.m_sqlString += "OBS_CodeTypeFlags";
                // The builder is passed to the operator only after the name is appended. When the
                // ComparisonOperator is constructed, the builder text already ends with
                // OBS_CodeTypeFlags.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Trace in NORMAL mode: "... AND " becomes "... AND stObservation.OBS_ContDefectLength".
        /// In any other mode it becomes "... AND OBS_ContDefectLength".
        /// </summary>
        public ComparisonOperator OBS_ContDefectLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ContDefectLength";
                else
                    m_queryBuilder.m_sqlString += "OBS_ContDefectLength";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Control
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Control";
                else
                    m_queryBuilder.m_sqlString += "OBS_Control";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning a ComparisonOperator to OBS_Control is accepted and ignored; the value
            // parameter is never read.
            set
            {


            }
        }
        /// <summary>
        /// OBS_Deleted is written like any other column. These getters add no condition of their
        /// own, so OBS_Deleted appears in the text only if a caller reads this property.
        /// </summary>
        public ComparisonOperator OBS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Deleted";
                else
                    m_queryBuilder.m_sqlString += "OBS_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Reading OBS_Demand writes only "stObservation.OBS_Demand" in NORMAL mode. It is a
        /// separate literal from OBS_DemandDate below, so the two never overlap.
        /// </summary>
        public ComparisonOperator OBS_Demand
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Demand";
                else
                    m_queryBuilder.m_sqlString += "OBS_Demand";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_DemandDate
        {
            get
            {
                // In non-NORMAL mode "OBS_DemandDate" is appended exactly as written, with no
                // brackets or quoting around it.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_DemandDate";
                else
                    m_queryBuilder.m_sqlString += "OBS_DemandDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_DimChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_DimChange";
                else
                    m_queryBuilder.m_sqlString += "OBS_DimChange";
                // Every path through the getter appends a name and then returns a newly
                // constructed operator. There is no branch that returns null or skips the append.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Trace: with m_queryType NORMAL and m_sqlString "ORDER BY ", the result is "ORDER BY
        /// stObservation.OBS_Distance".
        /// </summary>
        public ComparisonOperator OBS_Distance
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Distance";
                else
                    m_queryBuilder.m_sqlString += "OBS_Distance";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_DistanceToGo
        {
            get
            {
                // Both branches carry the ToGo suffix. A read here therefore names
                // OBS_DistanceToGo, never OBS_Distance, even though the literals share a start.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_DistanceToGo";
                else
                    m_queryBuilder.m_sqlString += "OBS_DistanceToGo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Non-NORMAL trace: "SET " becomes "SET OBS_EndPoint_REF", and the returned operator works
        /// on that same builder.
        /// </summary>
        public ComparisonOperator OBS_EndPoint_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_EndPoint_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_EndPoint_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Entry_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Entry_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_Entry_REF";
                // Reading OBS_Entry_REF inside a loop appends the name once per iteration, since
                // each read is a separate append.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Foreign_REF
        {
            get
            {
                // The qualifier is a fixed literal, not taken from the builder. NORMAL queries
                // therefore always spell this column as stObservation.OBS_Foreign_REF.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Foreign_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_Foreign_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_FrameRate
        {
            get
            {
                // NORMAL trace: "(" becomes "(stObservation.OBS_FrameRate". Any closing
                // parenthesis must be appended after this getter returns.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_FrameRate";
                else
                    m_queryBuilder.m_sqlString += "OBS_FrameRate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// OBS_GradeH, OBS_GradeO and OBS_GradeS differ only in their last letter. Nothing here
        /// checks a name, so a wrong letter in a literal would write another of the three.
        /// </summary>
        public ComparisonOperator OBS_GradeH
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_GradeH";
                else
                    m_queryBuilder.m_sqlString += "OBS_GradeH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_GradeO
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_GradeO";
                else
                    m_queryBuilder.m_sqlString += "OBS_GradeO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_GradeS
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_GradeS";
                else
                    m_queryBuilder.m_sqlString += "OBS_GradeS";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Inspection_FK
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_Inspection_FK". The
                // value being compared is not part of this getter and must follow from elsewhere.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Inspection_FK";
                else
                    m_queryBuilder.m_sqlString += "OBS_Inspection_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_JointAngle
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_JointAngle";
                else
                    m_queryBuilder.m_sqlString += "OBS_JointAngle";
                return new ComparisonOperator(m_queryBuilder);
            }
            // As with the other setters, writing OBS_JointAngle has no effect. Only reading it
            // places the column in the query text.
            set
            {


            }
        }
        public ComparisonOperator OBS_LateralSection_REF
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE OBS_LateralSection_REF".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_LateralSection_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_LateralSection_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// This getter changes the builder before returning, like every getter here. Evaluating
        /// OBS_MaterialChange just to inspect the returned object still changes the query text.
        /// </summary>
        public ComparisonOperator OBS_MaterialChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_MaterialChange";
                else
                    m_queryBuilder.m_sqlString += "OBS_MaterialChange";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Memo";
                else
                    m_queryBuilder.m_sqlString += "OBS_Memo";
                // A new operator object is returned per read. Holding on to one from an earlier
                // read of OBS_Memo does not stop later reads from appending again.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Which of the O1, O2 or O3 getters is read decides the single column name appended. For
        /// example, OBS_O2_Value in NORMAL mode adds "stObservation.OBS_O2_Value".
        /// </summary>
        public ComparisonOperator OBS_O1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_O1_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_O1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_O2_Value
        {
            get
            {
                // Only the digit differs from OBS_O1_Value and OBS_O3_Value. Each literal pair
                // must keep its own digit in both branches.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_O2_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_O2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_O3_Value
        {
            get
            {
                // Non-NORMAL trace: "OR " becomes "OR OBS_O3_Value".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_O3_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_O3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Observation
        {
            get
            {
                // In NORMAL mode the column is qualified with the table name shown, giving
                // "stObservation.OBS_Observation".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Observation";
                else
                    m_queryBuilder.m_sqlString += "OBS_Observation";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Observer
        {
            get
            {
                // The getter reads m_queryType once and makes one append. Calling it has no other
                // effect on the builder that is visible here.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Observer";
                else
                    m_queryBuilder.m_sqlString += "OBS_Observer";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_OpCode
        {
            get
            {
                // NORMAL trace: ", " becomes ", stObservation.OBS_OpCode".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_OpCode";
                else
                    m_queryBuilder.m_sqlString += "OBS_OpCode";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_PK
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_PK". The key value
                // itself is not written by this getter.
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_PK";
                else
                    m_queryBuilder.m_sqlString += "OBS_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Priority
        {
            get
            {
                // Non-NORMAL trace: "ORDER BY " becomes "ORDER BY OBS_Priority".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Priority";
                else
                    m_queryBuilder.m_sqlString += "OBS_Priority";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// The Q1, Q2 and Q3 getters follow the same pattern. Only the digit in the literal picks
        /// the column appended.
        /// </summary>
        public ComparisonOperator OBS_Q1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Q1_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_Q1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Q2_Value
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_Q2_Value".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Q2_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_Q2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Q3_Value
        {
            get
            {
                // Non-NORMAL trace: "AND " becomes "AND OBS_Q3_Value".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Q3_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_Q3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// OBS_RateDate, OBS_RateText, OBS_RateValue and OBS_RateVisa are four separate literals.
        /// Reading one appends only that name.
        /// </summary>
        public ComparisonOperator OBS_RateDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_RateDate";
                else
                    m_queryBuilder.m_sqlString += "OBS_RateDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_RateText
        {
            get
            {
                // NORMAL trace: "SELECT " becomes "SELECT stObservation.OBS_RateText".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_RateText";
                else
                    m_queryBuilder.m_sqlString += "OBS_RateText";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_RateValue
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE OBS_RateValue".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_RateValue";
                else
                    m_queryBuilder.m_sqlString += "OBS_RateValue";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_RateVisa
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_RateVisa";
                else
                    m_queryBuilder.m_sqlString += "OBS_RateVisa";
                // The returned operator is constructed with m_queryBuilder, which already ends
                // with the OBS_RateVisa name at that point.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Report_REF
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_Report_REF".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Report_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_Report_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ReverseInsp
        {
            get
            {
                // Non-NORMAL trace: "AND " becomes "AND OBS_ReverseInsp".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ReverseInsp";
                else
                    m_queryBuilder.m_sqlString += "OBS_ReverseInsp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// OBS_ScoreH, OBS_ScoreO and OBS_ScoreS differ only in their last letter, like the Grade
        /// getters above. Each reads m_queryType and appends once.
        /// </summary>
        public ComparisonOperator OBS_ScoreH
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ScoreH";
                else
                    m_queryBuilder.m_sqlString += "OBS_ScoreH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ScoreO
        {
            get
            {
                // NORMAL trace: ", " becomes ", stObservation.OBS_ScoreO".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ScoreO";
                else
                    m_queryBuilder.m_sqlString += "OBS_ScoreO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ScoreS
        {
            get
            {
                // Non-NORMAL trace: "SELECT " becomes "SELECT OBS_ScoreS".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ScoreS";
                else
                    m_queryBuilder.m_sqlString += "OBS_ScoreS";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Severity
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_Severity".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Severity";
                else
                    m_queryBuilder.m_sqlString += "OBS_Severity";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_ShapeChange
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_ShapeChange";
                else
                    m_queryBuilder.m_sqlString += "OBS_ShapeChange";
                // The operator comes back after the append, so its builder text ends with
                // OBS_ShapeChange.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// Reading OBS_SortOrder writes a column name only. Any sort direction after it has to be
        /// appended by other code.
        /// </summary>
        public ComparisonOperator OBS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "OBS_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// The Spare1 to Spare10 getters are identical apart from the number in their literals.
        /// Spare10 sits between Spare1 and Spare2 in the file, but that order has no effect on the
        /// text built.
        /// </summary>
        public ComparisonOperator OBS_Spare1
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare1";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare10
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare10";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare10";
                // NORMAL trace: "SELECT " becomes "SELECT stObservation.OBS_Spare10", with the
                // full two-digit number written in one append.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare2
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE OBS_Spare2".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare2";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare3
        {
            get
            {
                // NORMAL trace: ", " becomes ", stObservation.OBS_Spare3".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare3";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare3";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare4
        {
            get
            {
                // Non-NORMAL trace: "AND " becomes "AND OBS_Spare4".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare4";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare4";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare5
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_Spare5".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare5";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare5";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare6
        {
            get
            {
                // Non-NORMAL trace: ", " becomes ", OBS_Spare6".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare6";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare6";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare7
        {
            get
            {
                // NORMAL trace: "AND " becomes "AND stObservation.OBS_Spare7".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare7";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare7";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare8
        {
            get
            {
                // Non-NORMAL trace: "SELECT " becomes "SELECT OBS_Spare8".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare8";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare8";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_Spare9
        {
            get
            {
                // NORMAL trace: "OR " becomes "OR stObservation.OBS_Spare9".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_Spare9";
                else
                    m_queryBuilder.m_sqlString += "OBS_Spare9";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_StartPoint_REF
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE OBS_StartPoint_REF".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_StartPoint_REF";
                else
                    m_queryBuilder.m_sqlString += "OBS_StartPoint_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_SysData
        {
            get
            {
                // NORMAL trace: "SELECT " becomes "SELECT stObservation.OBS_SysData".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_SysData";
                else
                    m_queryBuilder.m_sqlString += "OBS_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_TangentAngle
        {
            get
            {
                // Non-NORMAL trace: "AND " becomes "AND OBS_TangentAngle".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_TangentAngle";
                else
                    m_queryBuilder.m_sqlString += "OBS_TangentAngle";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_TimeCtr
        {
            get
            {
                // NORMAL trace: "ORDER BY " becomes "ORDER BY stObservation.OBS_TimeCtr".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_TimeCtr";
                else
                    m_queryBuilder.m_sqlString += "OBS_TimeCtr";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_TimeFrame
        {
            get
            {
                // Non-NORMAL trace: ", " becomes ", OBS_TimeFrame".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_TimeFrame";
                else
                    m_queryBuilder.m_sqlString += "OBS_TimeFrame";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_TimeStamp
        {
            get
            {
                // NORMAL trace: "WHERE " becomes "WHERE stObservation.OBS_TimeStamp".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "OBS_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// The U1, U2 and U3 getters are the same pattern again. Only the digit in each literal
        /// pair differs.
        /// </summary>
        public ComparisonOperator OBS_U1_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_U1_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_U1_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_U2_Value
        {
            get
            {
                // NORMAL trace: "AND " becomes "AND stObservation.OBS_U2_Value".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_U2_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_U2_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_U3_Value
        {
            get
            {
                // Non-NORMAL trace: "SELECT " becomes "SELECT OBS_U3_Value".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_U3_Value";
                else
                    m_queryBuilder.m_sqlString += "OBS_U3_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_VideoCtr
        {
            get
            {
                // NORMAL trace: ", " becomes ", stObservation.OBS_VideoCtr".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_VideoCtr";
                else
                    m_queryBuilder.m_sqlString += "OBS_VideoCtr";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator OBS_WaterLevel
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE OBS_WaterLevel".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.OBS_WaterLevel";
                else
                    m_queryBuilder.m_sqlString += "OBS_WaterLevel";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }

        /// <summary>
        /// The V_OBS_ getters use the same rule as the OBS_ ones. In NORMAL mode they too are
        /// prefixed with stObservation., so V_OBS_Clip becomes "stObservation.V_OBS_Clip".
        /// </summary>
        public ComparisonOperator V_OBS_Clip
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_Clip";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_Clip";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator V_OBS_Component
        {
            get
            {
                // Non-NORMAL trace: "SELECT " becomes "SELECT V_OBS_Component".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_Component";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_Component";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator V_OBS_LaserScan
        {
            get
            {
                // NORMAL trace: ", " becomes ", stObservation.V_OBS_LaserScan".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_LaserScan";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_LaserScan";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator V_OBS_OpenContDefect
        {
            get
            {
                // Non-NORMAL trace: "WHERE " becomes "WHERE V_OBS_OpenContDefect".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_OpenContDefect";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_OpenContDefect";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        /// <summary>
        /// V_OBS_Picture1 and V_OBS_Picture2 differ only in their final digit. Reading one appends
        /// only that name.
        /// </summary>
        public ComparisonOperator V_OBS_Picture1
        {
            get
            {
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_Picture1";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_Picture1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator V_OBS_Picture2
        {
            get
            {
                // NORMAL trace: "SELECT " becomes "SELECT stObservation.V_OBS_Picture2".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_Picture2";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_Picture2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {


            }
        }
        public ComparisonOperator V_OBS_Scan
        {
            get
            {
                // Non-NORMAL trace: "AND " becomes "AND V_OBS_Scan".
                if (m_queryBuilder.m_queryType == CQueryType.NORMAL)
                    m_queryBuilder.m_sqlString += "stObservation.V_OBS_Scan";
                else
                    m_queryBuilder.m_sqlString += "V_OBS_Scan";
                return new ComparisonOperator(m_queryBuilder);
            }
            // This empty setter ends the class. Like every setter above it, it discards the
            // assigned value and leaves m_sqlString untouched.
            set
            {


            }
        }

    }
}
