/*
 * Maps an observation code with two alternative code layouts, plus a percentage and a clock
 * position. While the fourth character is anything but "Y", BDE_C1_1 and BDE_C2_1 carry the fourth
 * and fifth characters. When it is "Y", only BDE_C1_2 is written. All three ShouldSerialize
 * methods hinge on that one test, so the two layouts never appear together.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDE : ObservationCode
    {
        #region Constructors

        public BDE()
            : base()
        {

        }
        public BDE(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #endregion


        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDE;
            }
        }

        public string BDE_C1_1
        {
            get
            {
                return OpCodeChar4;
            }
            set
            {
                // Values other than "A" or "B" are dropped, leaving the fourth character as it
                // was.
                if (value == "A" || value == "B")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public string BDE_C2_1
        {
            get
            {
                return OpCodeChar5;
            }
            set
            {
                // Same filter as BDE_C1_1, applied to the fifth character, with the fourth and
                // sixth characters kept.
                if (value == "A" || value == "B")
                {
                    SetOpCodeChars(OpCodeChar4, value, OpCodeChar6);
                }
            }
        }

        public string BDE_C1_2
        {
            get
            {
                return OpCodeChar4;
            }
            set
            {
                // Only "Y" is accepted. It forces the fifth character to "Y" as well and keeps the
                // sixth.
                if (value == "Y")
                {
                    SetOpCodeChars(value, "Y", OpCodeChar6);
                }
            }
        }

        public Boolean ShouldSerializeBDE_C1_1()
        {
            return OpCodeChar4 != "Y";
        }

        public Boolean ShouldSerializeBDE_C2_1()
        {
            return ShouldSerializeBDE_C1_1();
        }

        /// <summary>
        /// Defined as the negation of the C1_1 test, so exactly one layout is chosen for any fourth
        /// character, null included.
        /// </summary>
        public Boolean ShouldSerializeBDE_C1_2()
        {
            return !ShouldSerializeBDE_C1_1();
        }

        /// <summary>
        /// The flag lets an assigned value, even null, replace the percentage derived from
        /// Quantification1.
        /// </summary>
        private Base_ValuePercentage m_BDE_Q1_1;
        private Boolean m_IsSet_BDE_Q1_1 = false;
        public Base_ValuePercentage BDE_Q1_1
        {
            get
            {
                if (!m_IsSet_BDE_Q1_1)
                {
                    return Base_ValuePercentage.Create(this.Quantification1);
                }
                else
                {
                    return this.m_BDE_Q1_1;
                }
            }
            set
            {
                this.m_BDE_Q1_1 = value;
                m_IsSet_BDE_Q1_1 = true;
            }
        }

        /// <summary>
        /// A missing ClockPos1 reads as 0; any write stores a value.
        /// </summary>
        public int CL1
        {
            get { return this.ClockPos1 ?? default(int); }
            set { this.ClockPos1 = value; }
        }
        #endregion

    }
}
