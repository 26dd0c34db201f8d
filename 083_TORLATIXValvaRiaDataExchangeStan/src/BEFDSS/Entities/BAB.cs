/*
 * Exposes the BAB observation's fourth and fifth code characters, a decimal quantification and two
 * clock positions as XML elements over the ObservationCode fields. BAB_Q1_1 follows
 * Quantification1 until it is assigned directly.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAB : ObservationCode
    {
        public BAB()
        {
        }

        public BAB(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAB;

        Base_ValueMMDecimal m_BAB_Q1_1;
        /// <summary>
        /// Before any set, each read creates a new Base_ValueMMDecimal from Quantification1. After
        /// a set, the stored value is returned, even if it is null.
        /// </summary>
        public Base_ValueMMDecimal BAB_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAB_Q1_1) { return Base_ValueMMDecimal.Create(this.Quantification1); }
                return this.m_BAB_Q1_1; }
            set
            {
                this.m_BAB_Q1_1 = value;
                this.m_IsSet_BAB_Q1_1 = true;
            }
        }

        bool m_IsSet_BAB_Q1_1;

        /// <summary>
        /// CL1 and CL2 read 0 when the base clock position is null.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// Writes CL2 only when ClockPos2 has a value.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }

        /// <summary>
        /// XmlSerializer writes instance members only, so this static name never appears in the
        /// output.
        /// </summary>
        [XmlIgnore]
        public static string ElementName = "BAB"; 
        /// <summary>
        /// Reads and writes OpCodeChar4 without checking the value. BAB_C2_1 does the same for
        /// OpCodeChar5.
        /// </summary>
        public string BAB_C1_1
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
        public string BAB_C2_1
        {
            get
            {
                return this.OpCodeChar5;
            }
            set
            {
                this.OpCodeChar5 = value;
            }
        }

    }
}
