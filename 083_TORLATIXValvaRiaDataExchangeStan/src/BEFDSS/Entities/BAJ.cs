/*
 * Offers three alternative XML slots for the BAJ observation's fourth code character: "A", "B" or
 * "C". Each slot comes with its own typed view of the shared base Quantification1: millimetres for
 * A and B, degrees for C. Each getter returns null unless its letter is stored, and each setter
 * ignores any other letter. The ShouldSerialize pairs therefore write just one code with its
 * quantification, and CL1 appears only for "B" or "C".
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAJ : ObservationCode
    {
        public BAJ()
        {
        }

        public BAJ(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAJ;

        public string? BAJ_C1_1
        {
            get
            {
                // Returns null for any other letter, so this slot reads empty unless the code is
                // "A".
                if (this.OpCodeChar4 == "A")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                // Only "A" is accepted. The fifth and sixth characters are passed through
                // unchanged.
                if (value == "A")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }

        Base_ValueMM m_BAJ_Q1_1;
        /// <summary>
        /// Until it is set, each read builds a new Base_ValueMM from Quantification1. After a set,
        /// the stored value is returned.
        /// </summary>
        public Base_ValueMM BAJ_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAJ_Q1_1) { return Base_ValueMM.Create(this.Quantification1); }
                return this.m_BAJ_Q1_1; }
            set
            {
                this.m_BAJ_Q1_1 = value;
                this.m_IsSet_BAJ_Q1_1 = true;
            }
        }

        bool m_IsSet_BAJ_Q1_1;

        /// <summary>
        /// For example, "A" writes BAJ_C1_1 and BAJ_Q1_1 but no CL1.
        /// </summary>
        public bool ShouldSerializeBAJ_C1_1() { return this.OpCodeChar4 == "A"; }
        public bool ShouldSerializeBAJ_Q1_1() { return this.ShouldSerializeBAJ_C1_1(); }

        public string? BAJ_C1_2
        {
            get
            {
                if (this.OpCodeChar4 == "B")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                if (value == "B")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }

        Base_ValueMM m_BAJ_Q1_2;
        /// <summary>
        /// Uses the same Quantification1 as BAJ_Q1_1 until either is set. The two views are stored
        /// separately once assigned.
        /// </summary>
        public Base_ValueMM BAJ_Q1_2
        {
            get
            {
                if (!this.m_IsSet_BAJ_Q1_2) { return Base_ValueMM.Create(this.Quantification1); }
                return this.m_BAJ_Q1_2; }
            set
            {
                this.m_BAJ_Q1_2 = value;
                this.m_IsSet_BAJ_Q1_2 = true;
            }
        }

        bool m_IsSet_BAJ_Q1_2;

        /// <summary>
        /// With "B", BAJ_C1_2, BAJ_Q1_2 and CL1 are written.
        /// </summary>
        public bool ShouldSerializeBAJ_C1_2() { return this.OpCodeChar4 == "B"; }
        public bool ShouldSerializeBAJ_Q1_2() { return this.ShouldSerializeBAJ_C1_2(); }

        public string? BAJ_C1_3
        {
            get
            {
                if (this.OpCodeChar4 == "C")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                if (value == "C")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }

        Base_ValueDegrees m_BAJ_Q1_3;
        /// <summary>
        /// Interprets Quantification1 as a Base_ValueDegrees value until a value is assigned.
        /// </summary>
        public Base_ValueDegrees BAJ_Q1_3
        {
            get
            {
                if (!this.m_IsSet_BAJ_Q1_3) { return Base_ValueDegrees.Create(this.Quantification1); }
                return this.m_BAJ_Q1_3; }
            set
            {
                this.m_BAJ_Q1_3 = value;
                this.m_IsSet_BAJ_Q1_3 = true;
            }
        }

        bool m_IsSet_BAJ_Q1_3;

        public bool ShouldSerializeBAJ_C1_3() { return this.OpCodeChar4 == "C"; }
        public bool ShouldSerializeBAJ_Q1_3() { return this.ShouldSerializeBAJ_C1_3(); }

        /// <summary>
        /// A null ClockPos1 reads as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        /// <summary>
        /// For example, code "C" writes CL1 while code "A" omits it. Any other letter writes none
        /// of the code slots.
        /// </summary>
        public bool ShouldSerializeCL1() { return this.ShouldSerializeBAJ_C1_2() || this.ShouldSerializeBAJ_C1_3(); }
    }
}
