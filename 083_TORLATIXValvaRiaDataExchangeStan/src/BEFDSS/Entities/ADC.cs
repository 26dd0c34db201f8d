/*
 * Item and AdcItemsElementName are independent auto-properties. An ADCADC_CODE1_1 value goes with
 * ADC_CODE1_1 and a general-remark wrapper with ADC_CODE1_2, so the caller keeps them matched.
 */
#region <<  USING >>

using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ADC
    {
        [XmlChoiceIdentifier("AdcItemsElementName")]
        [XmlElement("ADC_CODE1_1", typeof(ADCADC_CODE1_1))]
        [XmlElement("ADC_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item { get; set; }

        [XmlIgnore()]
        public ADCItemsChoiceType AdcItemsElementName { get; set; }
    }
}
