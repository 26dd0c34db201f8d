/*
 * Observation code with no data of its own: Value always reads true, so the element text is always
 * "true", and any value read from XML is discarded.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAO : ObservationCode
    {
        public BAO() { }

        public BAO(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAO;

        [XmlText]
        public bool Value
        {
            get { return true; }
            set { }
        }
    }
}
