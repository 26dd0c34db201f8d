/*
 * Exposes the fourth character of a DCI observation code as two alternative elements and the fifth
 * character as one, together with two overridable quantifications. Setters drop values outside
 * each element's set, and the ShouldSerialize methods repeat those sets so that XmlSerializer
 * writes only the matching variant. Both quantifications are tied to DCI_C1_1, so when the fourth
 * character is "C", neither is written, whatever it holds.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DCI : ObservationCode
    {
        public DCI() : base() { }

        public DCI(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DCI;
            }
        }

        public string DCI_C1_1 { get { return this.OpCodeChar4; } set { if (value == "A" || value == "B") OpCodeChar4 = value; } }
        public string DCI_C1_2 { get { return this.OpCodeChar4; } set { if (value == "C") OpCodeChar4 = value; } }
        public string DCI_C2_1 { get { return this.OpCodeChar5; } set { if (value == "A" || value == "B" || value == "C" || value == "D") OpCodeChar5 = value; } }

        private Base_ValueMM m_DCI_Q1_1;
        private bool m_IsSet_DCI_Q1_1;
        /// <summary>
        /// Until assigned, each quantification is rebuilt from Quantification1 or Quantification2
        /// on every read. Any assignment, null included, replaces that fallback for good.
        /// </summary>
        public Base_ValueMM DCI_Q1_1 { get { if (!m_IsSet_DCI_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DCI_Q1_1; } set { m_DCI_Q1_1 = value; m_IsSet_DCI_Q1_1 = true; } }

        private Base_ValueMM m_DCI_Q2_1;
        private bool m_IsSet_DCI_Q2_1;
        public Base_ValueMM DCI_Q2_1 { get { if (!m_IsSet_DCI_Q2_1) return Base_ValueMM.Create(this.Quantification2); else return m_DCI_Q2_1; } set { m_DCI_Q2_1 = value; m_IsSet_DCI_Q2_1 = true; } }
        public bool ShouldSerializeDCI_C1_1()
        {
            return OpCodeChar4 == "A" || OpCodeChar4 == "B";
        }
        public bool ShouldSerializeDCI_C1_2()
        {
            return OpCodeChar4 == "C";
        }
        public bool ShouldSerializeDCI_C2_1()
        {
            return OpCodeChar5 == "A" || OpCodeChar5 == "B" || OpCodeChar5 == "C" || OpCodeChar5 == "D";
        }
        /// <summary>
        /// Example: with OpCodeChar4 "C", DCI_C1_2 is written but both quantifications are omitted.
        /// </summary>
        public bool ShouldSerializeDCI_Q1_1()
        {
            return ShouldSerializeDCI_C1_1();
        }
        public bool ShouldSerializeDCI_Q2_1()
        {
            return ShouldSerializeDCI_C1_1();
        }
    }
}
