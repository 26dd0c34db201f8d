/*
 * Observation code with one free letter, one percentage and two clock positions, all read from the
 * base class except a percentage that has been explicitly assigned.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BBA : ObservationCode
    {
        /// <summary>
        /// Holds an assigned percentage; the flag keeps an assigned null apart from a value that
        /// was never set.
        /// </summary>
        Base_ValuePercentage m_BBA_Q1_1;
        bool m_IsSet_BBA_Q1_1 = false;

        public BBA() { }

        public BBA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BBA;

        public string BBA_C1_1
        {
            get { return OpCodeChar4; }
            // Assigning a letter passes empty fifth and sixth characters to SetOpCodeChars.
            set { SetOpCodeChars(value, "", ""); }
        }

        public Base_ValuePercentage BBA_Q1_1
        {
            get
            {
                // Until a percentage is assigned, each read builds one from Quantification1, and
                // text that is not a whole number gives null, so the element is omitted.
                if (!m_IsSet_BBA_Q1_1)
                    return Base_ValuePercentage.Create(Quantification1);
                else
                    return m_BBA_Q1_1;
            }
            set
            {
                m_BBA_Q1_1 = value;
                m_IsSet_BBA_Q1_1 = true;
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
        /// CL2 is left out while ClockPos2 is null, whereas CL1 is always written, as 0 when it is
        /// unset.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
