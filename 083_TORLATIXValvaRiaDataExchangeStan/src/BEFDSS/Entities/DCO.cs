/*
 * Exposes the fourth character of a DCO observation code as three alternative elements ("A" or
 * "B", "X", "Z") and two overridable quantifications. The ShouldSerialize methods repeat each
 * setter's value set, so only the matching variant is written. The quantifications have no such
 * method.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DCO : ObservationCode
    {
        public DCO() : base() { }

        /// <summary>
        /// This constructor assigns both quantification overrides, so its objects ignore
        /// Quantification1 and Quantification2. The parameterless constructor, which XmlSerializer
        /// uses when reading, keeps the fallback until the elements are assigned.
        /// </summary>
        public DCO(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        {
            DCO_Q1_1 = Base_ValueMM.Create(1);
            DCO_Q2_1 = Base_ValueMM.Create(1);
        }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DCO;
            }
        }

        public string DCO_C1_1 { get { return this.OpCodeChar4; } set { if (value == "A" || value == "B") OpCodeChar4 = value; } }
        public string DCO_C1_2 { get { return this.OpCodeChar4; } set { if (value == "X") OpCodeChar4 = value; } }
        public string DCO_C1_3 { get { return this.OpCodeChar4; } set { if (value == "Z") OpCodeChar4 = value; } }

        private Base_ValueMM m_DCO_Q1_1;
        private bool m_IsSet_DCO_Q1_1;
        /// <summary>
        /// Before the first assignment, the getter builds a new value from Quantification1 or
        /// Quantification2. After it, the stored value is returned, even null.
        /// </summary>
        public Base_ValueMM DCO_Q1_1 { get { if (!m_IsSet_DCO_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DCO_Q1_1; } set { m_DCO_Q1_1 = value; m_IsSet_DCO_Q1_1 = true; } }

        private Base_ValueMM m_DCO_Q2_1;
        private bool m_IsSet_DCO_Q2_1;
        public Base_ValueMM DCO_Q2_1 { get { if (!m_IsSet_DCO_Q2_1) return Base_ValueMM.Create(this.Quantification2); else return m_DCO_Q2_1; } set { m_DCO_Q2_1 = value; m_IsSet_DCO_Q2_1 = true; } }
        public bool ShouldSerializeDCO_C1_1()
        {
            return OpCodeChar4 == "A" || OpCodeChar4 == "B";
        }
        public bool ShouldSerializeDCO_C1_2()
        {
            return OpCodeChar4 == "X";
        }
        public bool ShouldSerializeDCO_C1_3()
        {
            return OpCodeChar4 == "Z";
        }
    }
}
