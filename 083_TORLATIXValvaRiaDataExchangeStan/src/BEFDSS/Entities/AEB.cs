/*
 * Observation type that passes three code characters to ObservationCode, reports
 * ItemChoiceType.AEB as its choice type and adds one string value, AEB_Q1_1.
 */
#region << USING >>

using System;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEB : ObservationCode
    {
        public override ItemChoiceType ChoiceType => ItemChoiceType.AEB;

        public AEB()
        { }

        public AEB(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        { }

        public String AEB_Q1_1 { get; set; }
    }
}
