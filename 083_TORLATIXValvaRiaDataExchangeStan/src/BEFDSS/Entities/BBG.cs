/*
 * Observation code that carries only two clock positions from the base class, with no letter,
 * comment or quantity element.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BBG : ObservationCode
    {
        public BBG() { }

        public BBG(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BBG;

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
                return ClockPos2 ?? 0;
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// XmlSerializer omits CL2 while ClockPos2 is null.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
