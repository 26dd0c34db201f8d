/*
 * Exposes one XML choice: Item is written as ABP_CODE1_1 or ABP_CODE1_2 according to
 * AbpElementName. Both are plain auto-properties and nothing here ties them, so a caller sets the
 * two together.
 */
#region <<  USING >>


using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABP
    {
        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("AbpElementName")]
        [XmlElement("ABP_CODE1_1", typeof(ABPABP_CODE1_1))]
        [XmlElement("ABP_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item { get; set; }

        [XmlIgnore()]
        public ABPChoiceType AbpElementName { get; set; }

        #endregion
    }
}
