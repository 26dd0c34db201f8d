/*
 * Stores both letter elements in the same OpCodeChar4 through SetOpCodeChars. Each getter and its
 * ShouldSerialize method test the same letters, so XmlSerializer emits at most one of the two.
 * Each setter ignores letters that belong to the other element and passes the fifth and sixth
 * characters through unchanged. The two clock positions come from the base class, and the second
 * is tied to the letter chosen.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    /// <summary>
    /// Observation code where "A" goes to TALLETRA_C1_1 and "B" or "C" go to TALLETRA_C1_2; any other letter
    /// writes neither element.
    /// </summary>
    public class TALLETRA : ObservationCode
    {
        public TALLETRA() { }

        public TALLETRA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.TALLETRA;

        public string TALLETRA_C1_1
        {
            get
            {
                if (OpCodeChar4 == "A")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // Only "A" is taken here, so if both elements appear in the input, the one read
                // last wins.
                if (value == "A")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeTALLETRA_C1_1()
        {
            if (OpCodeChar4 == "A")
            {
                return true;
            }

            return false;
        }

        public string TALLETRA_C1_2
        {
            get
            {
                if (OpCodeChar4 == "B" || OpCodeChar4 == "C")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // "A" or any other letter assigned here is ignored and leaves the current code
                // unchanged.
                if (value == "B" || value == "C")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeTALLETRA_C1_2()
        {
            if (OpCodeChar4 == "B" || OpCodeChar4 == "C")
            {
                return true;
            }
            return false;
        }

        public int CL1
        {
            get
            {
                // With no ShouldSerialize method for CL1, an unset ClockPos1 is written as 0.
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
                // Reads and writes ClockPos2 for any letter, and only its output depends on the
                // letter, with 0 shown when unset.
                return ClockPos2 ?? 0;
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// The second clock position is written only alongside TALLETRA_C1_2, so it is omitted for "A"
        /// even when set.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ShouldSerializeTALLETRA_C1_2();
        }
    }
}
