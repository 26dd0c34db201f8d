/*
 * Defines the BAE observation code with one Base_ValueMM quantification and two clock positions.
 * The quantification follows the base Quantification1 field until it is set explicitly.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAE : ObservationCode
    {
        public BAE()
        {
        }

        public BAE(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAE;

        Base_ValueMM m_BAE_Q1_1;
        /// <summary>
        /// Until it is assigned, each read creates a new value from Quantification1. After a set,
        /// that value is returned, even if it is null.
        /// </summary>
        public Base_ValueMM BAE_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAE_Q1_1) { return Base_ValueMM.Create(this.Quantification1); }
                return this.m_BAE_Q1_1; }
            set
            {
                this.m_BAE_Q1_1 = value;
                this.m_IsSet_BAE_Q1_1 = true;
            }
        }

        bool m_IsSet_BAE_Q1_1;

        /// <summary>
        /// Both clock properties read 0 when the base value is null.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// CL2 is left out of the XML when ClockPos2 is null.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
    }
}
