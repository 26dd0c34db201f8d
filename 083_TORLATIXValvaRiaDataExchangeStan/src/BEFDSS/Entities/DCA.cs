/*
 * Maps the fourth and fifth code characters, two text quantifications and the remarks of a DCA
 * observation code to XML. The fourth character is written either as a plain code or, when it is
 * "Z", as a comment built from Remarks. The same Remarks text is also exposed through Text as a
 * separate Remarks element. So with "Z" the text is written twice, and on reading, whichever
 * element comes last sets it.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DCA : ObservationCode
    {
        public DCA() : base() { }

        public DCA(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DCA;
            }
        }

        public string DCA_C1_1
        {
            get
            {
                if (OpCodeChar4 == "Z")
                    return null;
                else
                    return OpCodeChar4;
            }
            set
            {
                // Any value other than "Z" is stored, null included, so this element is not
                // limited to a fixed set of codes.
                if (value != "Z")
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
            }
        }
        /// <summary>
        /// This method returns true for every character except "Z", including an empty or null one.
        /// </summary>
        public bool ShouldSerializeDCA_C1_1()
        {
            return OpCodeChar4 != "Z";
        }

        public Base_CodeWithComment DCA_C1_2 { get { if (this.OpCodeChar4 == "Z") return Base_CodeWithComment.Create(this.Remarks); else return null; } set { if (value != null) { this.SetOpCodeChars("Z", "", ""); this.Remarks = value.COMMENT; } } }
        public bool ShouldSerializeDCA_C1_2()
        {
            return OpCodeChar4 == "Z";
        }
        /// <summary>
        /// The setter accepts any value, but the element is written only for "A" to "D".
        /// </summary>
        public string DCA_C2_1 { get { return this.OpCodeChar5; } set { this.SetOpCodeChars(OpCodeChar4, value, OpCodeChar6); } }
        public bool ShouldSerializeDCA_C2_1()
        {
            return OpCodeChar5 == "A" || OpCodeChar5 == "B" || OpCodeChar5 == "C" || OpCodeChar5 == "D";
        }
        private string m_DCA_Q1_1;
        private bool m_IsSet_DCA_Q1_1;
        /// <summary>
        /// These quantifications stay plain strings. Until assigned, each one reads Quantification1
        /// or Quantification2; after the first assignment, even of null, the stored value is used
        /// instead.
        /// </summary>
        public string DCA_Q1_1 { get { if (!m_IsSet_DCA_Q1_1) return this.Quantification1; else return m_DCA_Q1_1; } set { m_DCA_Q1_1 = value; m_IsSet_DCA_Q1_1 = true; } }

        private string m_DCA_Q2_1;
        private bool m_IsSet_DCA_Q2_1;
        public string DCA_Q2_1 { get { if (!m_IsSet_DCA_Q2_1) return this.Quantification2; else return m_DCA_Q2_1; } set { m_DCA_Q2_1 = value; m_IsSet_DCA_Q2_1 = true; } }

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

        /// <summary>
        /// Text is the same storage as the DCA_C1_2 comment, so writing either one changes the
        /// other.
        /// </summary>
        [XmlElement("Remarks")]
        public string Text { get=>Remarks; set=>Remarks=value; }
    }
}
