/*
 * Routes the BAD observation's fourth code character into one of three XML slots by its letter:
 * "A" or "D" go to BAD_C1_1, "B" goes to BAD_C1_2 together with the fifth character in BAD_C2_1,
 * and "C" goes to BAD_C1_3 together with BAD_Q1_1. All three getters return the same character, so
 * the ShouldSerialize methods decide which one slot is written. Each setter ignores letters that
 * belong to the other slots.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAD : ObservationCode
    {
        public BAD()
        {
        }

        public BAD(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAD;

        public string? BAD_C1_1
        {
            get
            {
                return this.OpCodeChar4;
            }
            set
            {
                // Any value other than "A" or "D", including null, leaves OpCodeChar4 unchanged.
                if (value == "A" || value == "D")
                {
                    this.OpCodeChar4 = value;
                }
            }
        }
        public string? BAD_C1_2
        {
            get
            {
                return this.OpCodeChar4;
            }
            set
            {
                // Only "B" is accepted here. The fifth character then describes it through
                // BAD_C2_1.
                if (value == "B")
                {
                    this.OpCodeChar4 = value;
                }
            }
        }
        public string? BAD_C1_3
        {
            get
            {
                return this.OpCodeChar4;
            }
            set
            {
                if (value == "C")
                {
                    this.OpCodeChar4 = value;
                }
            }
        }

        public string? BAD_C2_1
        {
            get
            {
                return this.OpCodeChar5;
            }
            set
            {
                // Accepts only "A" or "B". The value is written only when the fourth character is
                // "B".
                if (value == "A" || value == "B")
                {
                    this.OpCodeChar5 = value;
                }
            }
        }

        Base_ValueMM m_BAD_Q1_1;
        /// <summary>
        /// Reads build a new Base_ValueMM from Quantification1 until a value is assigned. After
        /// that, the stored value is returned.
        /// </summary>
        public Base_ValueMM BAD_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAD_Q1_1) { return Base_ValueMM.Create(this.Quantification1); }
                return this.m_BAD_Q1_1; }
            set
            {
                this.m_BAD_Q1_1 = value;
                this.m_IsSet_BAD_Q1_1 = true;
            }
        }

        bool m_IsSet_BAD_Q1_1;

        /// <summary>
        /// Null clock positions read as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// CL2 is written only when ClockPos2 exists.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
        /// <summary>
        /// For the letters A to D, exactly one of these three returns true. For any other letter,
        /// no code slot is written.
        /// </summary>
        public bool ShouldSerializeBAD_C1_1() { return this.OpCodeChar4 == "A" || this.OpCodeChar4 == "D"; }
        public bool ShouldSerializeBAD_C1_2() { return this.OpCodeChar4 == "B"; }
        public bool ShouldSerializeBAD_C1_3() { return this.OpCodeChar4 == "C"; }
        /// <summary>
        /// For example, fourth character "B" writes BAD_C1_2 and BAD_C2_1 but not BAD_Q1_1, while
        /// "C" writes BAD_C1_3 and BAD_Q1_1.
        /// </summary>
        public bool ShouldSerializeBAD_C2_1() { return this.ShouldSerializeBAD_C1_2(); }
        public bool ShouldSerializeBAD_Q1_1() { return this.ShouldSerializeBAD_C1_3(); }
    }
}
