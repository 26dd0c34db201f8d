/*
 * Item and ABRCodeElementName are independent auto-properties, and the identifier names the
 * element. An ABRABR_CODE1_1 value goes with ABR_CODE1_1, and a general-remark wrapper goes with
 * ABR_CODE1_2.
 */
#region <<  USING >>

using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABR
    {
        [XmlChoiceIdentifier("ABRCodeElementName")]
        [XmlElement("ABR_CODE1_1", typeof(ABRABR_CODE1_1))]
        [XmlElement("ABR_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item { get; set; }

        [XmlIgnore()]
        public ABRCodeChoiceType ABRCodeElementName { get; set; }
    }
}
