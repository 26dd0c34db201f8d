/*
 * Defines the AEF observation code with one Base_ValueMM element, AEF_Q1_1, kept in its own
 * auto-property and not derived from the base quantification fields.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEF : ObservationCode
    {

        public AEF()
        {
        }
        public AEF(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.AEF;

        public Base_ValueMM AEF_Q1_1 { get; set; }
    }
}
