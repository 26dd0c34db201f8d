/*
 * Exposes the BAA observation's fourth code character, a percentage-type quantification and up to
 * two clock positions as XML elements. All of them are backed by ObservationCode fields, except
 * when BAA_Q1_1 has been set directly.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAA : ObservationCode
    {
        public BAA()
        {
        }

        public BAA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAA;


        public string? BAA_C1_1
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

        Base_ValuePercentage m_BAA_Q1_1;
        /// <summary>
        /// Until the setter runs, each read builds a new value from Quantification1. After any set,
        /// even a null one, the stored value is returned and Quantification1 no longer affects it.
        /// </summary>
        public Base_ValuePercentage BAA_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAA_Q1_1) 
                { return Base_ValuePercentage.Create(this.Quantification1); }
                return this.m_BAA_Q1_1; }
            set
            {
                this.m_BAA_Q1_1 = value;
                this.m_IsSet_BAA_Q1_1 = true;
            }
        }

        bool m_IsSet_BAA_Q1_1;

        /// <summary>
        /// A null ClockPos1 reads as 0, while assigning CL1 always stores a value.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// XmlSerializer calls this to leave out CL2 when no second clock position exists, so an
        /// unset position is not written as 0.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
    }
}
