/*
 * Observation code with one free letter and two clock positions, all stored in the base class; it
 * has no comment or quantity element.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BBF : ObservationCode
    {
        public BBF() { }

        public BBF(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BBF;

        public string BBF_C1_1
        {
            get { return OpCodeChar4; }
            // Any value is accepted, and the fifth and sixth characters are passed empty.
            set { SetOpCodeChars(value, "", ""); }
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
        /// CL2 is omitted while ClockPos2 is null, whereas CL1 is always written, as 0 when unset.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
