using System;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring
{
    /// <summary>
    /// Contains information about the rating results of an inspection.
    /// </summary>
    public class SystemRecord : RatingRecord, IRatingRecord, ISystemRecord
    {
        #region Own fields

        /// <summary>
        /// The sum of the counts (score or grade).
        /// </summary>
        private decimal m_sysSumCount = 0;

        /// <summary>
        /// The sum of the lengths.
        /// </summary>
        private decimal m_sysSumLength = 0;

        /// <summary>
        /// The sum of scores (already multiplied with weights).
        /// </summary>
        private decimal m_sysSumScore = 0;

        /// <summary>
        /// The resulting total score in sub systems.
        /// </summary>
        private decimal m_sysRatPoints = 0;

        /// <summary>
        /// The resulting total grade in sub systems.
        /// </summary>
        private decimal m_sysRatGrade = 0;

        #endregion

        #region Own properties

        /// <summary>
        /// Gets or sets a value.
        /// </summary>
        /// <param name="id">The key of the value. Allowed are all values stored
        /// in the rating result from the definition (like 'COL_ID_SYS_SUM_LENGTH').</param>
        public override object this[string id]
        {
            // Ids are matched without regard to case. The plain and _H ids address the same
            // fields. Unknown ids return null.
            get
            {
                switch (id.ToUpperInvariant())
                {
                    case "COL_ID_SCORE":
                    case "COL_ID_SCORE_H":
                        return this.m_Score;

                    case "COL_ID_GRADE":
                    case "COL_ID_GRADE_H":
                        return this.m_Grade;

                    case "COL_ID_SYS_SCORECOUNT":
                    case "COL_ID_SYS_SCORECOUNT_H":
                        return this.m_ScoreCount;

                    case "COL_ID_SYS_GRADECOUNT":
                    case "COL_ID_SYS_GRADECOUNT_H":
                        return this.m_GradeCount;

                    case "COL_ID_SCORE_S":
                        return this.m_ScoreS;

                    case "COL_ID_GRADE_S":
                        return this.m_GradeS;

                    case "COL_ID_SYS_SCORECOUNT_S":
                        return this.m_ScoreCountS;

                    case "COL_ID_SYS_GRADECOUNT_S":
                        return this.m_GradeCountS;

                    case "COL_ID_SCORE_O":
                        return this.m_ScoreO;

                    case "COL_ID_GRADE_O":
                        return this.m_GradeO;

                    case "COL_ID_SYS_SCORECOUNT_O":
                        return this.m_ScoreCountO;

                    case "COL_ID_SYS_GRADECOUNT_O":
                        return this.m_GradeCountO;

                    case "COL_ID_SYS_SUM_COUNT":
                        return this.m_sysSumCount;

                    case "COL_ID_SYS_SUM_LENGTH":
                        return this.m_sysSumLength;

                    case "COL_ID_SYS_SUM_SCORE":
                        return this.m_sysSumScore;

                    case "COL_ID_SYS_RAT_POINTS":
                        return this.m_sysRatPoints;

                    case "COL_ID_SYS_RAT_GRADE":
                        return this.m_sysRatGrade;

                    default:
                        return null;
                }
            }
            // Every value is converted to a four-decimal decimal; unknown ids are ignored without
            // error.
            set
            {
                switch (id.ToUpperInvariant())
                {
                    case "COL_ID_SCORE":
                    case "COL_ID_SCORE_H":
                        this.m_Score = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_GRADE":
                    case "COL_ID_GRADE_H":
                        this.m_Grade = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SCORECOUNT":
                    case "COL_ID_SYS_SCORECOUNT_H":
                        this.m_ScoreCount = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_GRADECOUNT":
                    case "COL_ID_SYS_GRADECOUNT_H":
                        this.m_GradeCount = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SCORE_S":
                        this.m_ScoreS = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_GRADE_S":
                        this.m_GradeS = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SCORECOUNT_S":
                        this.m_ScoreCountS = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_GRADECOUNT_S":
                        this.m_GradeCountS = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SCORE_O":
                        this.m_ScoreO = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_GRADE_O":
                        this.m_GradeO = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SCORECOUNT_O":
                        this.m_ScoreCountO = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_GRADECOUNT_O":
                        this.m_GradeCountO = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SUM_COUNT":
                        this.m_sysSumCount = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SUM_LENGTH":
                        this.m_sysSumLength = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_SUM_SCORE":
                        this.m_sysSumScore = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_RAT_POINTS":
                        this.m_sysRatPoints = CoreLib.ToDecimal(value, 4);
                        break;

                    case "COL_ID_SYS_RAT_GRADE":
                        this.m_sysRatGrade = CoreLib.ToDecimal(value, 4);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sum of the counts (score or grade).
        /// </summary>
        internal decimal SysSumCount
        {
            get { return m_sysSumCount; }
            set { m_sysSumCount = value; }
        }

        /// <summary>
        /// Gets or sets the sum of the lengths.
        /// </summary>
        internal decimal SysSumLength
        {
            get { return m_sysSumLength; }
            set { m_sysSumLength = value; }
        }

        /// <summary>
        /// Gets or sets the sum of scores (already multiplied with weights).
        /// </summary>
        internal decimal SysSumScore
        {
            get { return m_sysSumScore; }
            set { m_sysSumScore = value; }
        }

        /// <summary>
        /// Gets or sets the resulting total score in sub systems.
        /// </summary>
        internal decimal SysRatPoints
        {
            get { return m_sysRatPoints; }
            set { m_sysRatPoints = value; }
        }

        /// <summary>
        /// Gets or sets the resulting total grade in sub systems.
        /// </summary>
        internal decimal SysRatGrade
        {
            get { return m_sysRatGrade; }
            set { m_sysRatGrade = value; }
        }
        #endregion
    }
}
