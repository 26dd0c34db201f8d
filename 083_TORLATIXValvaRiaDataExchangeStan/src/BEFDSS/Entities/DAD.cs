/*
 * Maps the fourth and fifth code characters, the first quantification and the clock positions of a
 * DAD observation code onto XML elements. The three C1 properties share OpCodeChar4, and each
 * setter ignores values outside its own set. XmlSerializer calls the matching ShouldSerialize
 * method to decide whether to emit each element, so only the variant that fits the stored
 * character is written.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DAD : ObservationCode
	{
        public DAD() : base() { }
        public DAD(string codeChar4, string codeChar5, string codeChar6) :base(codeChar4,codeChar5,codeChar6){}

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DAD;
            }
        }
        /// <summary>
        /// Whichever C1 element is read last sets OpCodeChar4. A value outside a property's set,
        /// such as "B" sent to DAD_C1_1, is dropped without an error.
        /// </summary>
        public string DAD_C1_1 { get { return OpCodeChar4; } set { if (value == "A" || value == "C") OpCodeChar4 = value; } }
        public string DAD_C1_2 { get { return OpCodeChar4; } set { if (value == "B") OpCodeChar4 = value; } }
        public string DAD_C1_3 { get { return OpCodeChar4; } set { if (value == "C") OpCodeChar4 = value; } }
        public string DAD_C2_1 { get { return OpCodeChar5; } set { if (value == "A" || value == "B") OpCodeChar5 = value; } }

        /// <summary>
        /// m_DAD_Q1_1 and its flag override Quantification1. Until the property is assigned, the
        /// getter builds a new value from Quantification1 on every read. After any assignment, even
        /// of null, the stored value is returned and Quantification1 is left unchanged.
        /// </summary>
        private Base_ValueMM m_DAD_Q1_1;
        private bool m_IsSet_DAD_Q1_1;
        public Base_ValueMM DAD_Q1_1 { get { if (!m_IsSet_DAD_Q1_1) return Base_ValueMM.Create(this.Quantification1); else return m_DAD_Q1_1; } set { m_DAD_Q1_1 = value; m_IsSet_DAD_Q1_1 = true; } }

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

        public int CL2
        {
            get
            {
                return ClockPos2.GetValueOrDefault();
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// CL2 is written only while ClockPos2 has a value, and assigning 0 counts as a value. CL1
        /// has no such check, so an empty ClockPos1 is written as 0.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2.HasValue;
        }

        public bool ShouldSerializeDAD_C1_1()
        {
            return OpCodeChar4 == "A" || OpCodeChar4 == "C";
        }

        public bool ShouldSerializeDAD_C1_2()
        {
            return OpCodeChar4 == "B";
        }

        /// <summary>
        /// DAD_C1_3 is never written, though its setter still stores "C" when the element is read.
        /// </summary>
        public bool ShouldSerializeDAD_C1_3()
        {
            return false;
        }

        /// <summary>
        /// The fifth character is written only when OpCodeChar4 is "B".
        /// </summary>
        public bool ShouldSerializeDAD_C2_1()
        {
            return ShouldSerializeDAD_C1_2();
        }

        /// <summary>
        /// Assigning null to DAD_Q1_1 suppresses the element, because the flag then stays set and
        /// the getter keeps returning null.
        /// </summary>
        public bool ShouldSerializeDAD_Q1_1()
        {
            return DAD_Q1_1 != null;
        }
    }
}
