/*
 * Exposes the fourth character of a DCG observation code as three alternative elements: a regular
 * code, "X" or "Z". It also exposes the fifth character, two overridable quantifications and a
 * clock position. All three C1 properties share OpCodeChar4, and each ShouldSerialize method
 * accepts only its own values, so XmlSerializer writes a single variant.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DCG : ObservationCode
    {
        public DCG() : base() { }

        public DCG(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DCG;
            }
        }

        /// <summary>
        /// The setter rejects only "X" and "Z", so any other value, null included, is stored. The
        /// element is written only for "A" to "F", so a stored "G" would produce none of the three
        /// C1 elements.
        /// </summary>
        public string DCG_C1_1 { get { return this.OpCodeChar4; } set { if (value != "X" && value != "Z") OpCodeChar4 = value; } }

        public bool ShouldSerializeDCG_C1_1()
        {
            return this.OpCodeChar4 == "A" || this.OpCodeChar4 == "B" || this.OpCodeChar4 == "C" || this.OpCodeChar4 == "D" || this.OpCodeChar4 == "E" || this.OpCodeChar4 == "F";
        }
        public string DCG_C1_2 { get { return this.OpCodeChar4; } set { if (value == "X") OpCodeChar4 = value; } }
        public bool ShouldSerializeDCG_C1_2()
        {
            return this.OpCodeChar4 == "X";
        }
        public string DCG_C1_3 { get { return this.OpCodeChar4; } set { if (value == "Z") OpCodeChar4 = value; } }
        public bool ShouldSerializeDCG_C1_3()
        {
            return this.OpCodeChar4 == "Z";
        }
        /// <summary>
        /// DCG_C2_1 has no ShouldSerialize method. It is written whenever OpCodeChar5 is non-null,
        /// whatever it holds.
        /// </summary>
        public string DCG_C2_1 { get { return this.OpCodeChar5; } set { if (value == "A" || value == "B" || value == "C") OpCodeChar5 = value; } }

        private Base_ValueMM m_DCG_Q1_1;
        private bool m_IsSet_DCG_Q1_1;
        /// <summary>
        /// Both quantifications build a value from Quantification1 or Quantification2 until they
        /// are assigned. After that, they return the stored value, even null.
        /// </summary>
        public Base_ValueMM DCG_Q1_1 { get { if (!m_IsSet_DCG_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DCG_Q1_1; } set { m_DCG_Q1_1 = value; m_IsSet_DCG_Q1_1 = true; } }

        private Base_ValueMM m_DCG_Q2_1;
        private bool m_IsSet_DCG_Q2_1;
        public Base_ValueMM DCG_Q2_1 { get { if (!m_IsSet_DCG_Q2_1) return Base_ValueMM.Create(this.Quantification2); else return m_DCG_Q2_1; } set { m_DCG_Q2_1 = value; m_IsSet_DCG_Q2_1 = true; } }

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
