using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    /// <summary>
    /// A helper type for the exchange of a score and a grade with a validity
    /// flag.
    /// </summary>
    internal struct ScoreAndGrade
    {
        /// <summary>
        /// The score to be exchanged.
        /// </summary>
        public object m_score;

        /// <summary>
        /// The grade to be exchanged.
        /// </summary>
        public object m_grade;

        /// <summary>
        /// The lowest possible value.
        /// </summary>
        public decimal m_lowerBound;

        /// <summary>
        /// The highest possible value.
        /// </summary>
        public decimal m_upperBound;

        /// <summary>
        /// The addon points.
        /// </summary>
        public decimal m_addOnPoints;

        /// <summary>
        /// A value indicating if the value or all values are valid.
        /// </summary>
        public bool m_isValid;

        /// <summary>
        /// Creates a new instance of the ScoreAndGrade class.
        /// </summary>
        /// <param name="score">The initial score.</param>
        /// <param name="grade">The initial grade.</param>
        public ScoreAndGrade(object score, object grade) :
            this()
        {
            // The parameterless chain sets bounds and add-on points to 0 and leaves m_isValid
            // false, so a freshly built value reads as invalid until a caller marks it.
            m_score = score;
            m_grade = grade;
        }

        /// <summary>
        /// Gets or sets an item.
        /// </summary>
        /// <param name="id">The identifier of the item to use. Allowed are 'S' for
        /// the score value and 'G' for the grade value (case insensitive).</param>
        /// <returns>The desired item or NULL if no item exists.</returns>
        public object this[string id]
        {
            get
            {
                // Throws on a null id; matching ignores case, so "s" and "S" hit the same slot.
                switch (id.ToUpperInvariant())
                {
                    case "S":
                        return m_score;

                    case "G":
                        return m_grade;

                    default:
                        return null;
                }
            }

            set
            {
                // Unknown ids are silently ignored on write.
                switch (id.ToUpperInvariant())
                {
                    case "S":
                        m_score = value;
                        break;

                    case "G":
                        m_grade = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets an converted version of the stored score as <see cref="System.Decimal"/>
        /// value.
        /// </summary>
        public decimal Score
        {
            get
            {
                // The stored value may be a string or a number; it is converted here on every read
                // rather than when it is stored.
                return CoreLib.ToDecimal(m_score, 4);
            }
        }

        /// <summary>
        /// Gets an converted version of the stored grade as <see cref="System.Decimal"/>
        /// value.
        /// </summary>
        public decimal Grade
        {
            get
            {
                return CoreLib.ToDecimal(m_grade, 4);
            }
        }

        /// <summary>
        /// Gets a value indicating if the values are valid.
        /// </summary>
        public bool IsValid
        {
            get { return m_isValid; }
        }
    }
}
