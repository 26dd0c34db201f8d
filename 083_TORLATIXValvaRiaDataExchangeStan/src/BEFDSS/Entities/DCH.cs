/*
 * Exposes a DCH observation code's fourth character unchanged, with no value check and no
 * ShouldSerialize method, so it is written whenever OpCodeChar4 is non-null.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DCH : ObservationCode
    {
        public DCH() : base() { }
        public DCH(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DCH;
            }
        }

        public string DCH_C1_1 { get { return this.OpCodeChar4; } set { this.OpCodeChar4 = value; } }

    }
}
