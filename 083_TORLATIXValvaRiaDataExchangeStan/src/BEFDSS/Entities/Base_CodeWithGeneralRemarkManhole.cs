/*
 * Holds the same remark-and-code pair as Base_CodeWithGeneralRemark, but the text is serialized as
 * CDE. ADE is an alias that XmlSerializer ignores, so both names read and write one field.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_CodeWithGeneralRemarkManhole
    {
        private string m_cde = "-";

        public static Base_CodeWithGeneralRemarkManhole Create(string remark)
        {
            return new Base_CodeWithGeneralRemarkManhole()
            {
                CDE = remark ?? string.Empty,
            };
        }

        /// <summary>
        /// This is serialized as the enum itself, with no string wrapper or fallback as in
        /// Base_CodeWithGeneralRemark.
        /// </summary>
        public CODE_WITH_COMMENT CODE_WITH_GENERAL_REMARK { get; set; }

        public string CDE
        {
            get
            {
                if (!string.IsNullOrEmpty(m_cde))
                    return m_cde;
                else
                    return "-";
            }
            set
            {
                // Null or empty input is stored as "-", so CDE and ADE never read as empty.
                if (string.IsNullOrEmpty(value))
                    m_cde = "-";
                else
                    m_cde = value;
            }
        }

        [XmlIgnore]
        public string ADE
        {
            get { return CDE; }
            set { CDE = value; }
        }
    }
}
