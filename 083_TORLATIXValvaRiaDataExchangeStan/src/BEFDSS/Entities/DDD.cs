/*
 * Marks a DDD observation code by returning ItemChoiceType.DDD, and adds no members beyond its two
 * constructors and ChoiceType.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DDD : ObservationCode
    {
        public DDD() : base() { }

        public DDD(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DDD;
            }
        }
    }
}
