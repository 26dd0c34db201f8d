using System;
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Canal Block -->
    //	<xsd:complexType name="CBP">
    //		<xsd:choice>
    //			<xsd:element name="CBP_CODE1_1" minOccurs="0">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Kodierung = Kanalblockadebruch für detaillierte Kombinationen, Vorkommensebene: vorhanden</xsd:documentation>
    //				</xsd:annotation>
    //				<xsd:complexType>
    //					<xsd:attribute name="BCN" type="ReducedUnsignedInteger" use="optional">
    //						<xsd:annotation>
    //							<xsd:documentation xml:lang="en">detail levels of block combinations</xsd:documentation>
    //						</xsd:annotation>
    //					</xsd:attribute>
    //					<xsd:attribute name="BCK" type="ReducedUnsignedInteger" use="optional">
    //						<xsd:annotation>
    //							<xsd:documentation xml:lang="en">block clockpos</xsd:documentation>
    //						</xsd:annotation>
    //					</xsd:attribute>
    //					<xsd:attribute name="ALABCKL" type="CodeTwoFields" use="optional">
    //						<xsd:annotation>
    //							<xsd:documentation xml:lang="en">value for codes</xsd:documentation>
    //						</xsd:annotation>
    //					</xsd:attribute>
    //				</xsd:complexType>
    //			</xsd:element>
    //			<xsd:element name="CBP_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Kodierung = Anderes Wird hier festgelegt, Vorkommensebene: vorhanden. Wertebereich: CODE1 Z; weitere Bemerkung in Attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CBP
    {
        /// <summary>
        /// Plain pass-through: Item and CBPElementName are independent, so callers must set both to
        /// matching values or the serializer rejects the pair.
        /// </summary>
        [XmlElement("CBP_CODE1_1", typeof(CBPCBP_CODE1_1))]
        [XmlElement("CBP_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CBPElementName")]
        public object Item { get; set; }


        /// <summary>
        /// Must name the element that matches the runtime type of Item.
        /// </summary>
        [XmlIgnore]
        public CBPChoiceType CBPElementName { get; set; }
    }
}
