/*
 * Uses two code characters: the fourth may be A or B, written as BBH_C1_1, and the fifth may be A,
 * B or C, written as BBH_C2_1, or "Z", written as the comment BBH_C2_2 built from Remarks. Each
 * getter and its ShouldSerialize method test the same letters, so an unlisted letter in either
 * position writes nothing for that position. A whole-number quantity is read from Quantification1
 * until it is assigned. This code has no clock positions.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BBH : ObservationCode
    {
        Base_ValueNumber m_BBH_Q1_1;
        bool m_IsSet_BBH_Q1_1 = false;

        public BBH() { }

        public BBH(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BBH;

        public string BBH_C1_1
        {
            get
            {
                if (OpCodeChar4 == "A" || OpCodeChar4 == "B")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // Only the fourth character changes, and any letter other than A or B is ignored.
                if (value == "A" || value == "B")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeBBH_C1_1()
        {
            if (OpCodeChar4 == "A" || OpCodeChar4 == "B")
            {
                return true;
            }

            return false;
        }

        public string BBH_C2_1
        {
            get
            {
                if (OpCodeChar5 == "A" || OpCodeChar5 == "B" || OpCodeChar5 == "C")
                {
                    return OpCodeChar5;
                }
                return null;
            }
            set
            {
                // Only the fifth character changes, while the fourth and sixth are passed through
                // unchanged.
                if (value == "A" || value == "B" || value == "C")
                {
                    SetOpCodeChars(OpCodeChar4, value, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeBBH_C2_1()
        {
            if (OpCodeChar5 == "A" || OpCodeChar5 == "B" || OpCodeChar5 == "C")
            {
                return true;
            }
            return false;
        }

        public Base_CodeWithComment BBH_C2_2
        {
            get
            {
                if (OpCodeChar5 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                return null;
            }
            set
            {
                // The fourth character is kept, the fifth becomes "Z" and the sixth is passed
                // empty, and a null comment changes nothing.
                if (value != null)
                {
                    SetOpCodeChars(OpCodeChar4, "Z", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public bool ShouldSerializeBBH_C2_2()
        {
            // The comment is written whenever the fifth character is "Z", so "A","Z"
            // writes BBH_C1_1 together with the comment.
            if (OpCodeChar5 == "Z")
            {
                return true;
            }
            return false;
        }

        public Base_ValueNumber BBH_Q1_1
        {
            get
            {
                // Base_ValueNumber accepts only whole-number text, so Quantification1 like "2.5"
                // gives null and the element is omitted.
                if (!m_IsSet_BBH_Q1_1)
                    return Base_ValueNumber.Create(Quantification1);
                else
                    return m_BBH_Q1_1;
            }
            set
            {
                m_BBH_Q1_1 = value;
                m_IsSet_BBH_Q1_1 = true;
            }
        }
    }
}
