/*
 * Observation type that passes three code characters to ObservationCode, reports
 * ItemChoiceType.AEA as its choice type and adds one string value, AEA_Q1_1.
 */
#region << USING >>


#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEA : ObservationCode
    {
        public override ItemChoiceType ChoiceType => ItemChoiceType.AEA;

        public AEA()
        { }

        public AEA(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        { }

        public string AEA_Q1_1 { get; set; }
    }
}
