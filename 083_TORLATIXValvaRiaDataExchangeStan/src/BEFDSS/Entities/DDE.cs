/*
 * Exposes the fourth and fifth characters of a DDE observation code, a percentage quantification
 * and a clock position. The fourth character holds either a regular code "A" to "E" or the
 * combined code "YY", which DDE_C1_2 splits across both characters. The fifth character is written
 * only alongside a regular fourth character, so in the "YY" case it appears only inside DDE_C1_2.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DDE : ObservationCode
    {
        public DDE() : base() { }
        public DDE(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }
        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DDE;
            }
        }

        public string DDE_C1_1 { get { return this.OpCodeChar4;} set { if (value == "A" || value == "B" || value == "C" || value == "D" || value == "E") OpCodeChar4 = value; } }
        /// <summary>
        /// Example: with OpCodeChar4 "Y" and OpCodeChar5 "Y", the getter returns "YY". The setter
        /// assigns both fields directly rather than through SetOpCodeChars, and ignores every value
        /// other than "YY".
        /// </summary>
        public string DDE_C1_2 { get { return this.OpCodeChar4 + OpCodeChar5; } set { if (value == "YY") { this.OpCodeChar4 = "Y"; this.OpCodeChar5 = "Y"; } } }
        public bool ShouldSerializeDDE_C1_1()
        {
            return OpCodeChar4 == "A" || OpCodeChar4 == "B" || OpCodeChar4 == "C" || OpCodeChar4 == "D" || OpCodeChar4 == "E" ;
        }
        public bool ShouldSerializeDDE_C1_2()
        {
            return OpCodeChar4 == "Y";
        }
        public string DDE_C2_1 { get { return this.OpCodeChar5; } set { if (value == "A" || value == "B" || value == "C") OpCodeChar5 = value; } }
        public bool ShouldSerializeDDE_C2_1()
        {
            return this.ShouldSerializeDDE_C1_1();
        }
        private Base_ValuePercentage m_DDE_Q1_1;
        private bool m_IsSet_DDE_Q1_1;
        /// <summary>
        /// Until assigned, the getter builds a new percentage from Quantification1. After any
        /// assignment, even of null, the stored value is returned.
        /// </summary>
        public Base_ValuePercentage DDE_Q1_1 { get { if (!m_IsSet_DDE_Q1_1) return Base_ValuePercentage.Create(this.Quantification1); else return m_DDE_Q1_1; } set { m_DDE_Q1_1 = value; m_IsSet_DDE_Q1_1 = true; } }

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

    }
}
