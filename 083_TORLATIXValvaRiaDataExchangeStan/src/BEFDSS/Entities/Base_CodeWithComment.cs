/*
 * Wraps a comment that never reads as empty: null or empty input, through Create or the setter, is
 * stored as "-", which is also the field's starting value.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_CodeWithComment
    {
        private string m_comment = "-";

        public static Base_CodeWithComment Create(string comment)
        {
            return new Base_CodeWithComment()
            {
                COMMENT = comment ?? string.Empty,
            };
        }

        /// <summary>
        /// Create does not set this, so it keeps the enum's default value unless it is assigned.
        /// </summary>
        public CODE_WITH_COMMENT CODE_WITH_COMMENT { get; set; }

        public string COMMENT
        {
            get
            {
                if (!string.IsNullOrEmpty(m_comment))
                    return m_comment;
                else
                    return "-";
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    m_comment = "-";
                else
                    m_comment = value;
            }
        }
    }
}
