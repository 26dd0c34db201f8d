/*
 * Item and AcfItemsElementName are independent auto-properties. A C4_TABLE value is written as
 * ACF_CODE1_1 and an ACFACF_CODE1_2 value as ACF_CODE1_2, so the caller sets the identifier to
 * match.
 */
#region <<  USING >>

using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACF
    {
        [XmlChoiceIdentifier("AcfItemsElementName")]
        [XmlElement("ACF_CODE1_1", typeof(C4_TABLE))]
        [XmlElement("ACF_CODE1_2", typeof(ACFACF_CODE1_2))]
        public object Item { get; set; }

        [XmlIgnore()]
        public ACFItemsChoiceType AcfItemsElementName { get; set; }
    }
}
