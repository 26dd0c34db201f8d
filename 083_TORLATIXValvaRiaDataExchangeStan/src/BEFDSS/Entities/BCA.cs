/*
 * Reads the fourth code character as either a free letter in BCA_C1_1 or "Z", which writes a
 * comment built from Remarks in BCA_C1_2. The fifth character is written as BCA_C2_1 without
 * checks. Two millimetre quantities are taken from Quantification1 and Quantification2 through
 * Base_ValueMM until they are assigned. One clock position and the Remarks text are always
 * emitted, so with a "Z" code the remark text appears twice.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BCA : ObservationCode
    {
        /// <summary>
        /// Each quantity has its own stored value and assigned flag, so setting one does not freeze
        /// the other.
        /// </summary>
        Base_ValueMM m_BCA_Q1_1;
        bool m_IsSet_BCA_Q1_1 = false;

        Base_ValueMM m_BCA_Q2_1;
        bool m_IsSet_BCA_Q2_1 = false;

        public BCA() { }

        public BCA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BCA;

        public string BCA_C1_1
        {
            get
            {
                if (OpCodeChar4 != "Z")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // Every value except "Z", null included, is passed through with the fifth and
                // sixth characters unchanged.
                if (value != "Z")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeBCA_C1_1()
        {
            if (OpCodeChar4 != "Z")
            {
                return true;
            }

            return false;
        }

        public Base_CodeWithComment BCA_C1_2
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                return null;
            }
            set
            {
                // A non-null comment passes an empty fifth character, so choosing the comment also
                // clears BCA_C2_1.
                if (value != null)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public bool ShouldSerializeBCA_C1_2()
        {
            if (OpCodeChar4 == "Z")
            {
                return true;
            }
            return false;
        }

        public string BCA_C2_1
        {
            get { return OpCodeChar5; }
            // Any value, including "Z" or null, is accepted and only the fifth character changes.
            set { SetOpCodeChars(OpCodeChar4, value, OpCodeChar6); }
        }

        public Base_ValueMM BCA_Q1_1
        {
            get
            {
                if (!m_IsSet_BCA_Q1_1)
                    return Base_ValueMM.Create(Quantification1);
                else
                    return m_BCA_Q1_1;
            }
            set
            {
                m_BCA_Q1_1 = value;
                m_IsSet_BCA_Q1_1 = true;
            }
        }

        public Base_ValueMM BCA_Q2_1
        {
            get
            {
                // This quantity reads Quantification2, not Quantification1.
                if (!m_IsSet_BCA_Q2_1)
                    return Base_ValueMM.Create(Quantification2);
                else
                    return m_BCA_Q2_1;
            }
            set
            {
                m_BCA_Q2_1 = value;
                m_IsSet_BCA_Q2_1 = true;
            }
        }

        public int CL1
        {
            get
            {
                // Written on every serialization, with 0 standing in for an unset ClockPos1; BCA
                // has no CL2.
                return ClockPos1 ?? 0;
            }
            set
            {
                ClockPos1 = value;
            }
        }

        /// <summary>
        /// Reads and writes Remarks directly under the element name "Remarks", with no
        /// ShouldSerialize check.
        /// </summary>
        [XmlElement("Remarks")]
        public string Text
        {
            get { return Remarks; }
            set { Remarks = value; }
        }
    }
}
