/*
 * Defines the AEG observation code with one AEGAEG_C1_1 element, stored in a plain auto-property
 * unrelated to the base code characters.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEG : ObservationCode
    {
        public AEG()
        {
        }
        public AEG(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.AEG;

        public AEGAEG_C1_1 AEG_C1_1 { get; set; }
    }
}
