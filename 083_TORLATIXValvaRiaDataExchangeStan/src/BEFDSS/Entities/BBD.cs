/*
 * Splits the fourth code character between two exclusive XML elements: A, B, C or D goes to
 * BBD_C1_1, "Z" goes to BBD_C1_2 as a comment built from Remarks, and any other value writes
 * neither. Each getter and its ShouldSerialize method test the same four letters, so XmlSerializer
 * emits at most one of them. A percentage and two clock positions follow the lazy-read and
 * null-skip pattern used by the other observation codes.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BBD : ObservationCode
    {
        Base_ValuePercentage m_BBD_Q1_1;
        bool m_IsSet_BBD_Q1_1 = false;

        public BBD() { }

        public BBD(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BBD;

        public string BBD_C1_1
        {
            get
            {
                if (OpCodeChar4 == "A" || OpCodeChar4 == "B" || OpCodeChar4 == "C" || OpCodeChar4 == "D")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // Any letter outside A to D is ignored rather than stored, and the fifth and sixth
                // characters are passed on unchanged.
                if (value == "A" || value == "B" || value == "C" || value == "D")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeBBD_C1_1()
        {
            if (OpCodeChar4 == "A" || OpCodeChar4 == "B" || OpCodeChar4 == "C" || OpCodeChar4 == "D")
            {
                return true;
            }
            return false;
        }

        public Base_CodeWithComment BBD_C1_2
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
                // A null comment changes nothing; a non-null comment passes "Z" with empty fifth
                // and sixth characters, then copies the comment text into Remarks.
                if (value != null)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public bool ShouldSerializeBBD_C1_2()
        {
            if (OpCodeChar4 == "Z")
            {
                return true;
            }
            return false;
        }

        public Base_ValuePercentage BBD_Q1_1
        {
            get
            {
                // Until assigned, the value is rebuilt from Quantification1 on each read; once
                // assigned, even a null is returned as it is.
                if (!m_IsSet_BBD_Q1_1)
                    return Base_ValuePercentage.Create(Quantification1);
                else
                    return m_BBD_Q1_1;
            }
            set
            {
                m_BBD_Q1_1 = value;
                m_IsSet_BBD_Q1_1 = true;
            }
        }

        public int CL1
        {
            get
            {
                return ClockPos1 ?? 0;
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
                return ClockPos2 ?? 0;
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// Keeps CL2 out of the XML while ClockPos2 is null; CL1 is always written.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
