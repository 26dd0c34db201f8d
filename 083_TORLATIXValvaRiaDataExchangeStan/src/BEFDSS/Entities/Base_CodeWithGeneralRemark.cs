/*
 * Pairs a remark text with a code from the CODE_WITH_COMMENT enum. The enum travels in XML as text
 * through Xml_CODE_WITH_GENERAL_REMARK, which falls back to Z when it cannot parse. The ADE text
 * never reads as empty, because null or empty input becomes "-".
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_CodeWithGeneralRemark
    {
        private string m_ade = "-";

        public static Base_CodeWithGeneralRemark Create(string remark)
        {
            return new Base_CodeWithGeneralRemark()
            {
                ADE = remark ?? string.Empty,
            };
        }

        [XmlIgnore]
        public CODE_WITH_COMMENT CODE_WITH_GENERAL_REMARK { get; set; }

        [XmlElement("CODE_WITH_GENERAL_REMARK")]
        public string Xml_CODE_WITH_GENERAL_REMARK
        {
            // The element text is the enum member name as returned by ToString.
            get { return CODE_WITH_GENERAL_REMARK.ToString(); }
            set
            {
                // Blank or unparsable text becomes Z instead of throwing while reading, e.g. "" or
                // an unknown name both give Z.
                if (string.IsNullOrWhiteSpace(value))
                    CODE_WITH_GENERAL_REMARK = CODE_WITH_COMMENT.Z;
                else
                {
                    if (Enum.TryParse(value, out CODE_WITH_COMMENT code))
                        CODE_WITH_GENERAL_REMARK = code;
                    else
                        CODE_WITH_GENERAL_REMARK = CODE_WITH_COMMENT.Z;
                }
            }
        }

        public string ADE
        {
            get
            {
                if (!string.IsNullOrEmpty(m_ade))
                    return m_ade;
                else
                    return "-";
            }
            set
            {
                // Both Create's null-to-empty step and a direct empty assignment end up stored as
                // "-".
                if (string.IsNullOrEmpty(value))
                    m_ade = "-";
                else
                    m_ade = value;
            }
        }
    }
}
