/*
 * Exposes the fourth character of a DBB observation code as one of two exclusive elements: a plain
 * code "A" to "C", or a comment when the character is "Z". It also exposes an overridable first
 * quantification and two clock positions. A getter returns null when OpCodeChar4 does not match
 * its variant, and the ShouldSerialize methods use the same test, so XmlSerializer writes only the
 * matching element.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DBB : ObservationCode
    {
        public DBB() : base() { }
        public DBB(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DBB;
            }
        }

        public string DBB_C1_1 { get { if (this.OpCodeChar4 == "A" || this.OpCodeChar4 == "B" || this.OpCodeChar4 == "C") return OpCodeChar4; return null; } set { if (value == "A" || value == "B" || value == "C") this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6); } }
        public bool ShouldSerializeDBB_C1_1()
        {
            return this.OpCodeChar4 == "A" || this.OpCodeChar4 == "B" || this.OpCodeChar4 == "C";
        }
        /// <summary>
        /// Choosing the comment sets the fourth character to "Z" and also blanks the fifth and
        /// sixth characters. A null value is ignored and does not clear an existing comment.
        /// </summary>
        public Base_CodeWithComment DBB_C1_2 { get { if (this.OpCodeChar4 == "Z") return Base_CodeWithComment.Create(this.Remarks); else return null; } set { if (value != null) { this.SetOpCodeChars("Z", "", ""); this.Remarks = value.COMMENT; } } }
        public bool ShouldSerializeDBB_C1_2()
        {
            return this.OpCodeChar4 == "Z";
        }

        private Base_ValueMM m_DBB_Q1_1;
        private bool m_IsSet_DBB_Q1_1;
        /// <summary>
        /// Until assigned, reads build a value from Quantification1. After any assignment, even of
        /// null, the stored value is returned and Quantification1 is not updated.
        /// </summary>
        public Base_ValueMM DBB_Q1_1 { get { if (!m_IsSet_DBB_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DBB_Q1_1; } set { m_DBB_Q1_1 = value; m_IsSet_DBB_Q1_1 = true; } }

        public int CL1
        {
            get
            {
                return ClockPos1.GetValueOrDefault();
            }
            set
            {
                ClockPos1 = value;
            }
        }

        public int CL2
        {
            get
            {
                return ClockPos2.GetValueOrDefault();
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// CL2 appears only when ClockPos2 is set. CL1 is written as 0 when ClockPos1 is empty.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2.HasValue;
        }
    }
}
