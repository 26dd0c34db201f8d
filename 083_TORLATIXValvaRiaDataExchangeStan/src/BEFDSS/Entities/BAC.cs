/*
 * Exposes the BAC observation's fourth code character, a Base_ValueLessThen1000mm quantification
 * and two clock positions as XML elements. Each is backed by ObservationCode fields unless
 * BAC_Q1_1 has been set directly.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAC : ObservationCode
    {
        public BAC()
        {
        }

        public BAC(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAC;

        /// <summary>
        /// Passes any value, including null, straight to OpCodeChar4.
        /// </summary>
        public string BAC_C1_1
        {
            get
            {
                return this.OpCodeChar4;
            }
            set
            {
                this.OpCodeChar4 = value;
            }
        }

        Base_ValueLessThen1000mm m_BAC_Q1_1;
        /// <summary>
        /// Each read builds a fresh value from Quantification1 until the setter is called. After
        /// that, the stored value is returned, even if it is null.
        /// </summary>
        public Base_ValueLessThen1000mm BAC_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAC_Q1_1) { return Base_ValueLessThen1000mm.Create(this.Quantification1); }
                return this.m_BAC_Q1_1; }
            set
            {
                this.m_BAC_Q1_1 = value;
                this.m_IsSet_BAC_Q1_1 = true;
            }
        }

        bool m_IsSet_BAC_Q1_1;

        /// <summary>
        /// A null clock position reads as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// CL2 is omitted from output when ClockPos2 is null.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
    }
}
