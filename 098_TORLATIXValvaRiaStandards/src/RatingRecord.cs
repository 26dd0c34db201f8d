using System;
using System.ComponentModel;
using TORLATIX.ValvaRia.Business;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Standards
{
	/// <summary>
	/// KIM-Catalog edit Comment edit rating score and weight grade
	/// V1/2014-01-24:4.1 Translation System
	/// V1/2013-07-16:3.5 Integration of the ratings
    /// V1/2013-05-24:3.0 Integration of the catalogues
    /// V1/2013-02-25:2.0 version for release re-editing
    /// V1/2013-02-25:1.0 first implementation
 	/// </summary>
	public abstract class RatingRecord
	{
        /// <summary>
        /// Primärschlüssel
        /// </summary>
        protected Guid m_PrimaryKey;
        /// <summary>
        /// Sortierreihenfolge
        /// </summary>
        protected long m_SortOrder;
        /// <summary>
        /// Standardbewertung in einem Abschnitt Textbeschreibungen (Beiwert = Faktor Bewertung) (10*ZB)
        /// </summary>
        protected decimal m_InterimScore;
        /// <summary>
        /// Standardbewertung in einem Abschnitt z (ZB)
        /// </summary>
        protected decimal m_InterimScoreCount;
        /// <summary>
        /// Standardbewertung in diesem Kanal  m_Score / m_ScoreCount (B)
        /// </summary>
        protected decimal m_Score;
        /// <summary>
        /// Standardbewertung für diesen Kanal [m_ScoreCount] (Z)
        /// </summary>
        protected decimal m_ScoreCount;
        /// <summary>
        /// Zustandsnote in einem Abschnitt Textbeschreibungen (n*z) (10*ZN)
        /// </summary>
        protected decimal m_InterimGrade;
        /// <summary>
        /// Note in einem Abschnitt z (ZB)
        /// </summary>
        protected decimal m_InterimGradeCount;
        /// <summary>
        /// Zustandsnote in diesem Kanal (ZN)
        /// </summary>
        protected decimal m_Grade;
        /// <summary>
        /// Zustandsnotenanzahl für diesen Kanal (Z)
        /// </summary>
        protected decimal m_GradeCount;
        /// <summary>
        /// This is the same interim and total score set as the unsuffixed fields, kept separately
        /// for the S sub-rating.
        /// </summary>
        protected decimal m_InterimScoreS;
        protected decimal m_InterimScoreCountS;
        protected decimal m_ScoreS;
        protected decimal m_ScoreCountS;
        /// <summary>
        /// This is the score set for the O sub-rating.
        /// </summary>
        protected decimal m_InterimScoreO;
        protected decimal m_InterimScoreCountO;
        protected decimal m_ScoreO;
        protected decimal m_ScoreCountO;
        /// <summary>
        /// This is the grade set for the S sub-rating.
        /// </summary>
        protected decimal m_InterimGradeS;
        protected decimal m_InterimGradeCountS;
        protected decimal m_GradeS;
        protected decimal m_GradeCountS;
        /// <summary>
        /// This is the grade set for the O sub-rating.
        /// </summary>
        protected decimal m_InterimGradeO;
        protected decimal m_InterimGradeCountO;
        protected decimal m_GradeO;
        protected decimal m_GradeCountO;
		/// <summary>
		/// if all messures the same IsCalculated flag 
		/// </summary>
		protected bool m_IsCalculated;

        /// <summary>
        /// This is the base for rating records. Every interim total, total and count starts at zero
        /// and IsCalculated starts false. m_PrimaryKey and m_SortOrder are not set here, so they
        /// stay Guid.Empty and 0 unless a derived class assigns them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingRecord()
        {
            m_InterimScore = 0m;
            m_InterimScoreCount = 0m;
            m_Score = 0m;
            m_ScoreCount = 0m;
            m_InterimGrade = 0m;
            m_InterimGradeCount = 0m;
            m_Grade = 0m;
            m_GradeCount = 0m;
            m_InterimScoreS = 0m;
            m_InterimScoreCountS = 0m;
            m_ScoreS = 0m;
            m_ScoreCountS = 0m;
            m_InterimScoreO = 0m;
            m_InterimScoreCountO = 0m;
            m_ScoreO = 0m;
            m_ScoreCountO = 0m;
            m_InterimGradeS = 0m;
            m_InterimGradeCountS = 0m;
            m_GradeS = 0m;
            m_GradeCountS = 0m;
            m_InterimGradeO = 0m;
            m_InterimGradeCountO = 0m;
            m_GradeO = 0m;
            m_GradeCountO = 0m;
            m_IsCalculated = false;
        }

        /// <summary>
        /// In this base class get always returns null and set discards the value. Values by id
        /// exist only through an override.
        /// </summary>
        public virtual object this[string id]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { }
        }

        /// <summary>
        /// ReadOnly(true) shows the key as not editable in a property grid. Without a setter it can
        /// only change through m_PrimaryKey in a derived class.
        /// </summary>
        [ReadOnly(true)]
        public virtual Guid Key { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_PrimaryKey; } }

        /// <summary>
        /// This is read-only in the same way as Key. It changes only through m_SortOrder.
        /// </summary>
        [ReadOnly(true)]
        public long SortOrder { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_SortOrder; } }

        /// <summary>
        /// Bewertung in einem Abschnitt Textbeschreibungen (d*n) (10*ZB) (InterimScore)
        /// </summary>
		public decimal InterimScoreH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScore; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScore = value; } }
        /// <summary>
        /// Anzahl in einem Abschnitt z (InterimScoreCount)
        /// </summary>
		public decimal InterimScoreCountH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScoreCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScoreCount = value; } }
        /// <summary>
        /// Standardbewertung in diesem Kanal (StandartScore)
        /// </summary>
		public decimal ScoreH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_Score; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_Score = value; } }
        /// <summary>
        /// Standardbewertung für diesen Kanal (StandartScoreCount)
        /// </summary>
		public decimal ScoreCountH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreCount = value; } }
        /// <summary>
        /// Note in einem Abschnitt Textbeschreibungen (n*z) (10*ZN)  (InterimGrade)
        /// </summary>
		public decimal InterimGradeH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGrade; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGrade = value; } }
        /// <summary>
        /// Notenanzahl in einem Abschnitt z (InterimGradeCount)
        /// </summary>
		public decimal InterimGradeCountH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGradeCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGradeCount = value; } }
        /// <summary>
        /// Zustandsnote in diesem Kanal (StandartGrade)
        /// </summary>
		public decimal GradeH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_Grade; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_Grade = value; } }
        /// <summary>
        /// Standardzustandsnote für diesen Kanal (StandartGradeCount)
        /// </summary>
		public decimal GradeCountH { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_GradeCount = value; } }

        /// <summary>
        /// Standardbewertung für diesen Kanal [m_ScoreCount] (Z)
        /// </summary>
        public decimal ScoreCount { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreCount = value; } }

        /// <summary>
        /// Standardbewertung in diesem Kanal m_Score / m_ScoreCount (B)
        /// </summary>
        public decimal Score { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_Score; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_Score = value; } }

        /// <summary>
        /// Zustandsnote in diesem Kanal m_Grade / m_GradeCount (ZN)
        /// </summary>
        public decimal Grade { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_Grade; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_Grade = value; } }

        /// <summary>
        /// Standardzustandsnote für diesen Kanal [m_GradeCount] (Z)
        /// </summary>
        public decimal GradeCount { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeCount; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_GradeCount = value; } }

        /// <summary>
        /// The H properties and Score, ScoreCount, Grade and GradeCount read and write the same
        /// four fields, so a write through one name is seen through the other. The S and O members
        /// below each map to their own field.
        /// </summary>
        public decimal InterimScoreS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScoreS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScoreS = value; } }
        public decimal InterimScoreCountS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScoreCountS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScoreCountS = value; } }
        public decimal InterimGradeS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGradeS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGradeS = value; } }
        public decimal InterimGradeCountS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGradeCountS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGradeCountS = value; } }
        public decimal InterimScoreO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScoreO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScoreO = value; } }
        public decimal InterimScoreCountO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimScoreCountO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimScoreCountO = value; } }
        public decimal InterimGradeO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGradeO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGradeO = value; } }
        public decimal InterimGradeCountO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_InterimGradeCountO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_InterimGradeCountO = value; } }

        /// <summary>
        /// These setters are internal, so only this assembly writes the sub-rating totals and
        /// counts. GradeS and GradeO are the exceptions.
        /// </summary>
        public decimal ScoreS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreS = value; } }
        /// <summary>
        /// Unlike the other S and O members, this setter is public, so code outside the assembly
        /// can assign the grade directly.
        /// </summary>
        public decimal GradeS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeS; } [MethodImpl(MethodImplOptions.NoInlining)]set { m_GradeS = value; } }
        public decimal ScoreCountS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreCountS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreCountS = value; } }
        public decimal GradeCountS { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeCountS; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_GradeCountS = value; } }
        public decimal ScoreO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreO = value; } }
        /// <summary>
        /// This setter is public, the same as GradeS.
        /// </summary>
        public decimal GradeO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeO; } [MethodImpl(MethodImplOptions.NoInlining)]set { m_GradeO = value; } }
        public decimal ScoreCountO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_ScoreCountO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_ScoreCountO = value; } }
        public decimal GradeCountO { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_GradeCountO; } [MethodImpl(MethodImplOptions.NoInlining)]internal set { m_GradeCountO = value; } }

		/// <summary>
		/// if all messures the same IsCalculated flag must be set
		/// </summary>
		internal bool IsCalculated { [MethodImpl(MethodImplOptions.NoInlining)]get { return m_IsCalculated; } [MethodImpl(MethodImplOptions.NoInlining)]set { m_IsCalculated = value; } }

    }

}
