/*
 * Observation code whose only data of its own are two clock positions, both kept in the base
 * ClockPos1 and ClockPos2.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAN : ObservationCode
    {
        public BAN()
        {
        }

        public BAN(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAN;

        public int CL1
        {
            get
            {
                // CL1 has no ShouldSerialize check, so it is always written, as 0 when ClockPos1
                // is unset.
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
        /// XmlSerializer finds this method by name and leaves CL2 out while ClockPos2 is null.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
