/*
 * Marks a DDB observation code by returning ItemChoiceType.DDB, and adds no members beyond its two
 * constructors and ChoiceType.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DDB : ObservationCode
    {
        public DDB() : base() { }
        public DDB(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DDB;
            }
        }
    }
}
