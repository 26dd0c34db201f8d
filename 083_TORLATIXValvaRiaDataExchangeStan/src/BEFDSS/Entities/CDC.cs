using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="CDC">
    //		<xsd:choice>
    //			<xsd:element name="CDC_CODE1_1" type="Base_CODE1_FormatValue" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">
    //					</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CDC_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CDC
    {
        /// <summary>
        /// Plain pass-through: Item and CDCItemsElementName are set separately, so they must be
        /// kept matching.
        /// </summary>
        [XmlElement("CDC_CODE1_1", typeof(CDCCDC_CODE1_1))]
        [XmlElement("CDC_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CDCItemsElementName")]
        public object Item { get; set; }


        /// <summary>
        /// Must name the element that matches the runtime type of Item.
        /// </summary>
        [XmlIgnore]
        public CDCItemsChoiceType CDCItemsElementName { get; set; }
    }
}
