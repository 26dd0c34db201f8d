/*
 * Maps an observation code that has a single code character and a percentage quantity to XML.
 * BDD_C1_1 is the fourth code character, and writing it blanks the fifth and sixth. BDD_Q1_1 falls
 * back to a percentage built from Quantification1 until one is assigned. After that, the stored
 * object is returned even if it is null.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDD : ObservationCode
    {
        #region Constructors

        public BDD()
            : base()
        {

        }
        public BDD(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDD;
            }
        }

        public string BDD_C1_1
        {
            get
            {
                return OpCodeChar4;
            }
            set
            {
                // Any value is accepted, null included, and the other two code characters are
                // always cleared.
                SetOpCodeChars(value, "", "");
            }
        }

        /// <summary>
        /// The flag separates "never assigned", which derives the value from Quantification1, from
        /// "assigned", which returns the stored object even when it is null.
        /// </summary>
        private Base_ValuePercentage m_BDD_Q1_1;
        private Boolean m_IsSet_BDD_Q1_1 = false;
        public Base_ValuePercentage BDD_Q1_1
        {
            get
            {
                if (!m_IsSet_BDD_Q1_1)
                {
                    return Base_ValuePercentage.Create(this.Quantification1);
                }
                else
                {
                    return this.m_BDD_Q1_1;
                }
            }
            set
            {
                this.m_BDD_Q1_1 = value;
                m_IsSet_BDD_Q1_1 = true;
            }
        }
        #endregion

    }
}
