/*
 * Pairs Item with AceElementName as plain auto-properties. The identifier picks the XML element
 * name, so an ACEACE_CODE1_1 value goes with ACE_CODE1_1 and an ACEACE_CODE1_2 value with
 * ACE_CODE1_2.
 */
#region <<  USING >>

using System.Xml.Serialization;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACE
    {
        [XmlChoiceIdentifier("AceElementName")]
        [XmlElement("ACE_CODE1_1", typeof(ACEACE_CODE1_1))]
        [XmlElement("ACE_CODE1_2", typeof(ACEACE_CODE1_2))]
        public object Item { get; set; }

        [XmlIgnore()]
        public AceItemsChoiceType AceElementName { get; set; }
    }
}
