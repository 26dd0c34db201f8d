/*
 * An observation code that reports itself as BCA, with a single clock position shown as an int
 * that reads 0 when unset.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class BCA_V2_S : BEFDSS.Entities.ObservationCode
    {
        public BCA_V2_S() : base() { }

        public BCA_V2_S(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override Entities.ItemChoiceType ChoiceType => Entities.ItemChoiceType.BCA;

        public int CL1
        {
            get
            {
                return ClockPos1 ?? 0;
            }
            set
            {
                this.ClockPos1 = value;
            }
        }

        /// <summary>
        /// Text is another name for the base Remarks value and is read and written under the
        /// element name Remarks.
        /// </summary>
        [XmlElement("Remarks")]
        public string Text
        {
            get
            {
                return Remarks;
            }
            set
            {
                Remarks = value;
            }
        }
    }
}
