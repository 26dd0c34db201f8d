using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    /// <summary>
    /// Abstract base class for rating record that is assigned to a defect or a pipe.
    /// </summary>
    public abstract class RatingRecord
    {
        /// <summary>
        /// Gets or sets a unique record key (insp id or defect key)
        /// </summary>
        protected Guid m_PrimaryKey = System.Guid.Empty;

        /// <summary>
        /// Gets or sets a unique number to sort reords. Used for the ContinuousDefects.
        /// </summary>
        protected long m_SortOrder = 0;

        /// <summary>
        /// Gets or sets the value of the result that can be assigned to the property 'Score' on the assignment of a grade (scoring machine) or score (grading machine).
        /// </summary>
        protected decimal m_InterimScore = 0;

        /// <summary>
        /// Gets or sets a number indicating the amount of defect scores calculated so far.
        /// </summary>
        protected decimal m_InterimScoreCount = 0;

        /// <summary>
        /// Gets or sets the calculated total score.
        /// </summary>
        protected decimal m_Score = 0;

        /// <summary>
        /// Gets or sets a number indicating the amount of defect scores that represent the final result and can be adopted.
        /// </summary>
        protected decimal m_ScoreCount = 0;

        /// <summary>
        /// Gets or sets the value of the result that can be assigned to the property 'Grade' on the assignment of a score (scoring machine) or grade (grading machine).
        /// </summary>
        protected decimal m_InterimGrade = 0;

        /// <summary>
        /// Gets or sets a number indicating the amount of defect grades calculated so far.
        /// </summary>
        protected decimal m_InterimGradeCount = 0;

        /// <summary>
        /// Gets or sets the calculated total grade.
        /// </summary>
        protected decimal m_Grade = 0;

        /// <summary>
        /// Gets or sets a number indicating the amount of defect grades that represent the final result and can be adopted. 
        /// </summary>
        protected decimal m_GradeCount = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountS is
        /// increased by 1.
        /// </summary>
        protected decimal m_InterimScoreS = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for structural defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountS is increased by 1.
        /// </summary>
        protected decimal m_InterimScoreCountS = 0;

        /// <summary>
        /// Gets or sets the total score of all structural defects.
        /// </summary>
        protected decimal m_ScoreS = 0;

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all structural defects.
        /// </summary>
        protected decimal m_ScoreCountS = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountO is
        /// increased by 1.
        /// </summary>
        protected decimal m_InterimScoreO = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        protected decimal m_InterimScoreCountO = 0;

        /// <summary>
        /// Gets or sets the total score of all operational defects.
        /// </summary>
        protected decimal m_ScoreO = 0;

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all operational defects.
        /// </summary>
        protected decimal m_ScoreCountO = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountS is
        /// increased by 1.
        /// </summary>
        protected decimal m_InterimGradeS = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for structural defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountS is increased by 1.
        /// </summary>
        protected decimal m_InterimGradeCountS = 0;

        /// <summary>
        /// Gets or sets the total grade of all structural defects.
        /// </summary>
        protected decimal m_GradeS = 0;

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all structural defects.
        /// </summary>
        protected decimal m_GradeCountS = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountO is
        /// increased by 1.
        /// </summary>
        protected decimal m_InterimGradeO = 0;

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        protected decimal m_InterimGradeCountO = 0;

        /// <summary>
        /// Gets or sets the total grade of all operational defects.
        /// </summary>
        protected decimal m_GradeO = 0;

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all operational defects.
        /// </summary>
        protected decimal m_GradeCountO = 0;

        /// <summary>
        /// Gets or sets a value indicating if all values are already calculated.
        /// If true, the calculation is not necessary anymore.
        /// </summary>
        protected bool m_IsCalculated = false;

        /// <summary>
        /// Gets or sets a value indicating if the individual record has a scoring value.
        /// </summary>
        protected bool m_hasScoring = false;

        /// <summary>
        /// Gets or sets a value indicating if the record needs be a gap or a drop joint
        /// </summary>
        private bool m_jswaGAPA_BROA = false;
        private bool m_jswaSLA = false;
        private bool m_jswaSLB = false;
        private bool m_jswaSLC = false;
        private bool m_jswaCORA = false;
        private bool m_jswaCORB = false;
        private bool m_jswaCORC = false;
        private bool m_jswaNFL = false;

        /// <summary>
        /// Floating-window results, filled in from outside this class; each stays 0 until assigned.
        /// </summary>
        private decimal m_medellinScoreS = 0;
        private decimal m_medellinScoreO = 0;
        private decimal m_medellinGradeS = 0;
        private decimal m_medellinGradeO = 0;
        private decimal m_medellinSegmentLength = 0m;
        /// <summary>
        /// Null until assigned; nothing here creates these arrays or fixes their length.
        /// </summary>
        private decimal[] m_medellinSegmentScore;
        private decimal[] m_medellinSegmentGrade;

        /// <summary>
        /// These flags are set from outside; no property in this class updates them.
        /// </summary>
        private bool m_hasStructDefect = false;
        private bool m_hasOperDefect = false;

        /// <summary>
        /// Gets or sets an array containing the individually grade for each score when
        /// using a score based formula (formula00).
        /// </summary>
        protected decimal[] m_GradeScoreS;

        /// <summary>
        /// Gets or sets an array containing the individually grade for each score when
        /// using a score based formula (formula00).
        /// </summary>
        protected decimal[] m_GradeScoreO;

        /// <summary>
        /// Gets the value of the interim result.
        /// </summary>
        /// <param name="id">The string id of the score (H, S, O) or the grade (H, S, O)</param>
        /// <returns>A decimal type value of the interim.</returns>
        public decimal GetDecimalValue(string id)
        {
            // Goes through the indexer, which returns null in this class, so ids are resolved only
            // where a derived type overrides it; anything CoreLib.ToDecimal returns for null or
            // unknown ids is its own fallback.
            return CoreLib.ToDecimal(this[id], 4);
        }

        /// <summary>
        /// Gets or sets the value of a property.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual object this[string id]
        {
            // The base record exposes no named values; derived records override this to map ids
            // onto the fields.
            get
            {
                return null;
            }
            // Writes are dropped unless a derived type overrides the setter.
            set
            {
            }
        }

        /// <summary>
        /// The classification of the items that are assigned to ratingrecord.
        /// If no individual value is assigned, the 'MainClassification' from
        /// the FormulaParameter in ScoringOptions or using default as value.
        /// </summary>
        public virtual ScoreClassType ScoreClass { get; internal set; }

        /// <summary>
        /// Gets the primary key for the record. The data type depend from the type of the record.       
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public virtual Guid Key
        {
            get { return m_PrimaryKey; }
        }

        /// <summary>
        /// Gets the sort order for the record. Indecies are increase from 0 to records count.     
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public long SortOrder
        {
            get { return m_SortOrder; }
        }

        /// <summary>
        /// Gets or sets the received score.
        /// </summary>
        public decimal Score
        {
            // Score, ScoreH and ScoreCountH share their fields with the H-suffixed members below,
            // so writing any one of these aliases changes the others.
            get { return m_Score; }
            internal set { m_Score = value; }
        }

        /// <summary>
        /// Gets or sets the value of the result that can be assigned to the property 'Score' on the assignment of a grade (scoring machine) or score (grading machine).
        /// </summary>
        public decimal InterimScoreH
        {
            get { return m_InterimScore; }
            internal set { m_InterimScore = value; }
        }

        /// <summary>
        /// Gets or sets a number indicating the amount of defect scores calculated so far.
        /// </summary>
        public decimal InterimScoreCountH
        {
            get { return m_InterimScoreCount; }
            internal set { m_InterimScoreCount = value; }
        }

        /// <summary>
        /// Gets or sets the value of the result that can be assigned to the property 'Grade' on the assignment of a score (scoring machine) or grade (grading machine).
        /// </summary>
        public decimal InterimGradeH
        {
            get { return m_InterimGrade; }
            internal set { m_InterimGrade = value; }
        }

        /// <summary>
        /// Gets or sets a number indicating the amount of defect grades calculated so far.
        /// </summary>
        public decimal InterimGradeCountH
        {
            get { return m_InterimGradeCount; }
            internal set { m_InterimGradeCount = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for structural defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountS is increased by 1.
        /// </summary>
        public decimal InterimScoreS
        {
            get { return m_InterimScoreS; }
            internal set { m_InterimScoreS = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all structural defects.
        /// </summary>
        public decimal InterimScoreCountS
        {
            get { return m_InterimScoreCountS; }
            internal set { m_InterimScoreCountS = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for structural defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountS is increased by 1.
        /// </summary>
        public decimal InterimGradeS
        {
            get { return m_InterimGradeS; }
            internal set { m_InterimGradeS = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated scoring points or grades
        /// of all structural defects.
        /// </summary>
        public decimal InterimGradeCountS
        {
            get { return m_InterimGradeCountS; }
            internal set { m_InterimGradeCountS = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        public decimal InterimScoreO
        {
            get { return m_InterimScoreO; }
            internal set { m_InterimScoreO = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        public decimal InterimScoreCountO
        {
            get { return m_InterimScoreCountO; }
            internal set { m_InterimScoreCountO = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        public decimal InterimGradeO
        {
            get { return m_InterimGradeO; }
            internal set { m_InterimGradeO = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected for operational defects. This number is squared
        /// and added to the total score. Each time this value is used, the value
        /// of m_ScoreCountO is increased by 1.
        /// </summary>
        public decimal InterimGradeCountO
        {
            get { return m_InterimGradeCountO; }
            internal set { m_InterimGradeCountO = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountS is
        /// increased by 1.
        /// </summary>
        public decimal Grade
        {
            // Grade and GradeH read and write the same m_Grade field, and GradeCount and
            // GradeCountH share m_GradeCount.
            get { return m_Grade; }
            internal set { m_Grade = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountS is
        /// increased by 1.
        /// </summary>
        public decimal ScoreCount
        {
            get { return m_ScoreCount; }
            internal set { m_ScoreCount = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how many scoring points or grades have
        /// already been collected. This number is squared and added to the total
        /// score. Each time this value is used, the value of m_ScoreCountS is
        /// increased by 1.
        /// </summary>
        public decimal GradeCount
        {
            get { return m_GradeCount; }
            internal set { m_GradeCount = value; }
        }

        /// <summary>
        /// Gets or sets the combined resulting score (latest version of property 'Score').
        /// Use this property when you are calculating a score based calculation (formula00) in the case when
        /// a structural and an operational defect is found. If the property 'Score' is assigned during
        /// calculation, the value is copied to both properties (ScoreStruct/ScoreOper).
        /// In contrast the scoring based calculation uses the assinged score of 'ScoreClass',
        /// </summary>
        public decimal ScoreH
        {
            get { return m_Score; }
            internal set { m_Score = value; }
        }

        /// <summary>
        /// Gets or sets the combined resulting grade (latest version of property 'Grade').
        /// Use this property when you are calculating a score based calculation (formula00) in the case when
        /// a structural and an operational defect is found. If the property 'Grade' is assigned during
        /// calculation, the value is copied to both properties 
        /// in contrast the scoring based calculation uses the assinged score of 'ScoreClass',
        /// </summary>
        public decimal GradeH
        {
            get { return m_Grade; }
            internal set { m_Grade = value; }
        }

        /// <summary>
        /// Gets or sets the combined resulting count of scores (latest version of property 'ScoreCount').
        /// Use this property when you are calculating a score based calculation (formula00) in the case when
        /// a structural and an operational defect is found. If the property 'ScoreCount' is assigned during
        /// calculation, the value is copied to both properties (ScoreCountStruct/ScoreCountOper).
        /// In contrast the scoring based calculation uses the assinged score of 'ScoreClass',
        /// </summary>
        public decimal ScoreCountH
        {
            get { return m_ScoreCount; }
            internal set { m_ScoreCount = value; }
        }

        /// <summary>
        /// Gets or sets the combined count of grades (latest version of property 'ScoreCount').
        /// Use this property when you are calculating a score based calculation (formula00) in the case when
        /// a structural and an operational defect is found. If the property 'GradeCount' is assigned during
        /// calculation, the value is copied to both properties (GradeCountStruct/GradeCountOper).
        /// In contrast the scoring based calculation uses the assinged score of 'ScoreClass',
        /// </summary>
        public decimal GradeCountH
        {
            get { return m_GradeCount; }
            internal set { m_GradeCount = value; }
        }

        /// <summary>
        /// Gets or sets the resulting score of structural defects.
        /// </summary>
        public decimal ScoreS
        {
            get { return m_ScoreS; }
            internal set { m_ScoreS = value; }
        }

        /// <summary>
        /// Gets or sets the resulting grade of structural defects.
        /// </summary>
        public decimal GradeS
        {
            // Unlike most results, GradeS and GradeO have public setters, so code outside the
            // assembly can overwrite them.
            get { return m_GradeS; }
            set { m_GradeS = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated scores of structural
        /// defects.
        /// </summary>
        public decimal ScoreCountS
        {
            get { return m_ScoreCountS; }
            internal set { m_ScoreCountS = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated grades of structural
        /// defects.
        /// </summary>
        public decimal GradeCountS
        {
            get { return m_GradeCountS; }
            internal set { m_GradeCountS = value; }
        }

        /// <summary>
        /// Gets or sets the resulting score of operational defects.
        /// </summary>
        public decimal ScoreO
        {
            get { return m_ScoreO; }
            internal set { m_ScoreO = value; }
        }

        /// <summary>
        /// Gets or sets the resulting grade of operational defects.
        /// </summary>
        public decimal GradeO
        {
            get { return m_GradeO; }
            set { m_GradeO = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated scores of operational
        /// defects.
        /// </summary>
        public decimal ScoreCountO
        {
            get { return m_ScoreCountO; }
            internal set { m_ScoreCountO = value; }
        }

        /// <summary>
        /// Gets or sets the total amount of incorporated grades of operational
        /// defects.
        /// </summary>
        public decimal GradeCountO
        {
            get { return m_GradeCountO; }
            internal set { m_GradeCountO = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if all values are already calculated.
        /// If false, calculation is mandatory.
        /// </summary>
        internal bool IsCalculated
        {
            get { return m_IsCalculated; }
            set { m_IsCalculated = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the individual record has a scoring value.
        /// </summary>
        public bool HasScoring
        {
            get { return m_hasScoring; }
            set { m_hasScoring = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs be a gap or a drop joint
        /// </summary>
        public bool JswaGAPA_BROA
        {
            get { return m_jswaGAPA_BROA; }
            set { m_jswaGAPA_BROA = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a sealing repair or a relining repair type sealed
        /// </summary>
        public bool JswaSLA
        {
            get { return m_jswaSLA; }
            set { m_jswaSLA = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a sealing repair or a relining repair type open
        /// </summary>
        public bool JswaSLB
        {
            get { return m_jswaSLB; }
            set { m_jswaSLB = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a sealing repair or a relining repair type unclear
        /// </summary>
        public bool JswaSLC
        {
            get { return m_jswaSLC; }
            set { m_jswaSLC = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a repair or an injection type A
        /// </summary>
        public bool JswaCORA
        {
            get { return m_jswaCORA; }
            set { m_jswaCORA = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a repair or an injection type B
        /// </summary>
        public bool JswaCORB
        {
            get { return m_jswaCORB; }
            set { m_jswaCORB = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs a repair or an injection type C
        /// </summary>
        public bool JswaCORC
        {
            get { return m_jswaCORC; }
            set { m_jswaCORC = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the record needs an online reparation
        /// </summary>
        public bool JswaNFL
        {
            get { return m_jswaNFL; }
            set { m_jswaNFL = value; }
        }

        /// <summary>
        /// Gets the calculated sum the score values for structural defects of a defect based on a floating window.
        /// </summary>
        public decimal MedellinScoreS
        {
            get { return m_medellinScoreS; }
            internal set { m_medellinScoreS = value; }
        }

        /// <summary>
        /// Gets the calculated sum the score values for operational defects of a defect based on a floating window.
        /// </summary>
        public decimal MedellinScoreO
        {
            get { return m_medellinScoreO; }
            internal set { m_medellinScoreO = value; }
        }

        /// <summary>
        /// Gets the calculated sum the grade values for structural defects of a defect based on a floating window.
        /// </summary>
        public decimal MedellinGradeS
        {
            get { return m_medellinGradeS; }
            internal set { m_medellinGradeS = value; }
        }

        /// <summary>
        /// Gets the calculated sum the grade values for operational defects of a defect based on a floating window.
        /// </summary>
        public decimal MedellinGradeO
        {
            get { return m_medellinGradeO; }
            internal set { m_medellinGradeO = value; }
        }

        /// <summary>
        /// Gets the calculated length between the positions of the reference defects and its adjecting defects.
        /// </summary>
        public decimal MedellinSegmentLength
        {
            get { return m_medellinSegmentLength; }
            set { m_medellinSegmentLength = value; }
        }

        /// <summary>
        /// Gets or sets the calculated score values for the 4 position before the reference defect and 
        /// its 4 adjecting defects.
        /// </summary>
        public decimal[] MedellinSegmentScore
        {
            get { return m_medellinSegmentScore; }
            set { m_medellinSegmentScore = value; }
        }

        /// <summary>
        /// Gets or sets the calculated grade values for the 4 position before the reference defect and 
        /// its 4 adjecting defects.
        /// </summary>
        public decimal[] MedellinSegmentGrade
        {
            get { return m_medellinSegmentGrade; }
            set { m_medellinSegmentGrade = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if has structural defect.
        /// </summary>
        public bool HasStructDefect
        {
            get { return m_hasStructDefect; }
            set { m_hasStructDefect = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if has operational defect.
        /// </summary>
        public bool HasOperDefect
        {
            get { return m_hasOperDefect; }
            set { m_hasOperDefect = value; }
        }

        /// <summary>
        /// Gets or sets an array containing the individually grade for each score when
        /// using a score based formula (formula00).
        /// </summary>
        public decimal[] GradeScoreS
        {
            get { return m_GradeScoreS; }
            set { m_GradeScoreS = value; }
        }

        /// <summary>
        /// Gets or sets an array containing the individually grade for each score when
        /// using a score based formula (formula00).
        /// </summary>
        public decimal[] GradeScoreO
        {
            get { return m_GradeScoreO; }
            set { m_GradeScoreO = value; }
        }

        /// <summary>
        /// Sets a result to the HAK based score or grade.
        /// </summary>
        /// <param name="scoreClassType">The current score classification to use to mark the given result as score or grade result.</param>
        /// <param name="score">The value of the result. May be a string, integer, double or decimal.</param>
        /// <param name="grade">The internal value of the result. May be a string, integer, double or decimal.</param>
        public virtual void SetScoringResult(ScoreClassType scoreClassType, object score, object grade)
        {
            // Converts loosely typed results to decimal at four decimals before passing them to
            // the typed overload, so derived types only need to override the decimal version.
            this.SetScoringResult(scoreClassType, CoreLib.ToDecimal(score, 4), CoreLib.ToDecimal(grade, 4));
        }

        /// <summary>
        /// Sets a result to the  HAK based score or grade.
        /// </summary>
        /// <param name="scoreClassType">The current score classification to use to mark the given result as score or grade result.</param>
        /// <param name="score">The value of the result.</param>
        /// <param name="grade">The internal value of the result.</param>
        public virtual void SetScoringResult(ScoreClassType scoreClassType, decimal score, decimal grade)
        {
        }
    }
}
