/*
 * Item and ABTCodeElementName are independent auto-properties, and the identifier names the
 * element. An ABTABT_CODE1_1 value goes with ABT_CODE1_1, and a general-remark wrapper goes with
 * ABT_CODE1_2.
 */
#region <<  USING >>

using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABT
    {
        [XmlChoiceIdentifier("ABTCodeElementName")]
        [XmlElement("ABT_CODE1_1", typeof(ABTABT_CODE1_1))]
        [XmlElement("ABT_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item { get; set; }

        [XmlIgnore()]
        public ABTCodeChoiceType ABTCodeElementName { get; set; }
    }
}
