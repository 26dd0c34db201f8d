/*
 * Exposes the fourth character of a DBC observation code as either a plain code "A" to "C" or a
 * comment when the character is "Z". It also exposes an overridable first quantification and two
 * clock positions. Each getter returns null for the variant that does not match OpCodeChar4, and
 * each ShouldSerialize method repeats that test, so XmlSerializer emits only one of the two
 * elements.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DBC : ObservationCode
    {
        public DBC() : base() { }
        public DBC(string codeChar4, string codeChar5, string codeChar6):base(codeChar4,codeChar5,codeChar6)
        {}
        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DBC;
            }
        }
        public string DBC_C1_1 { get { if (this.OpCodeChar4 == "A"||this.OpCodeChar4=="B"||this.OpCodeChar4=="C") return OpCodeChar4; return null; } set { if (value == "A" || value == "B" || value == "C") this.SetOpCodeChars(value,this.OpCodeChar5,this.OpCodeChar6); } }
        public bool ShouldSerializeDBC_C1_1()
        {
            return this.OpCodeChar4=="A" || this.OpCodeChar4=="B" || this.OpCodeChar4=="C";
        }
        /// <summary>
        /// A non-null comment forces "Z" and blanks the fifth and sixth characters before the text
        /// is copied into Remarks. A null value leaves everything as it was.
        /// </summary>
        public Base_CodeWithComment DBC_C1_2 { get { if (this.OpCodeChar4 == "Z") return Base_CodeWithComment.Create(this.Remarks); else return null; } set { if (value != null) { this.SetOpCodeChars("Z", "", ""); this.Remarks = value.COMMENT; } } }
        public bool ShouldSerializeDBC_C1_2()
        {
            return this.OpCodeChar4 == "Z";
        }

        private Base_ValueMM m_DBC_Q1_1;
        private bool m_IsSet_DBC_Q1_1;
        /// <summary>
        /// The getter falls back to a fresh value built from Quantification1 until the first
        /// assignment. From then on, even a null assignment replaces that fallback.
        /// </summary>
        public Base_ValueMM DBC_Q1_1 { get { if (!m_IsSet_DBC_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DBC_Q1_1; } set { m_DBC_Q1_1 = value; m_IsSet_DBC_Q1_1 = true; } }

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
        /// CL2 is emitted only when ClockPos2 has a value. CL1 always appears, as 0 when ClockPos1
        /// is unset.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2.HasValue;
        }
    }
}
