/*
 * Defines the BAG observation code with one percentage quantification and one clock position. Both
 * are read from and written to the ObservationCode fields without any private copy.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{

    public class BAG : ObservationCode
    {
        public BAG()
        {
        }

        public BAG(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAG;


        public Base_ValuePercentage? BAG_Q1_1
        {
            get
            {
                // Builds a new Base_ValuePercentage from Quantification1 on every read.
                return Base_ValuePercentage.Create(this.Quantification1);
            }
            // Stores the percentage back as text in Quantification1, so later reads parse it
            // again.
            set { this.Quantification1 = System.Convert.ToString(value?.VALUE_PERCENTAGE); }
        }

        /// <summary>
        /// A null ClockPos1 reads as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }

    }
}
