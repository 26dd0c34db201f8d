using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->	
    //	<xsd:complexType name="CEG">
    //		<xsd:annotation>
    //			<xsd:documentation xml:lang="en">combined code as 'AS', 'FX' and so on (only codes with two characters) and observation coding (e.g. 'ASZ1' = 'Other' for single character observation codes or 'ASZZ' = 'Other' for codes with additional characters ('AJB','BGZ',...) which may not be from the standard ('AJ','PX','QZ', ...).</xsd:documentation>
    //		</xsd:annotation>
    //		<xsd:sequence>
    //			<xsd:choice>
    //				<xsd:element name="CEG_C1_1" type="Base_CodeWithComment">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">Variation when code = value "ZZ", i.e. when the used character is 'ZZ', occurrence level: '1..1'</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //				<xsd:element name="CEG_C2_1">
    //					<xsd:simpleType>
    //						<xsd:restriction base="xsd:string">
    //							<xsd:length value="2" fixed="false"/>
    //						</xsd:restriction>
    //					</xsd:simpleType>
    //				</xsd:element>
    //			</xsd:choice>
    //			<xsd:choice minOccurs="0">
    //				<xsd:element name="CEGU" type="CEGU_Content">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">intended for future extensions</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //				<xsd:element name="CEGX">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">additional specification of a section, occurrence level: '0..unbounded'</xsd:documentation>
    //					</xsd:annotation>
    //					<xsd:complexType>
    //						<xsd:simpleContent>
    //							<xsd:extension base="xsd:string">
    //								<xsd:attribute name="QualValue" type="ReducedInteger" use="optional"/>
    //							</xsd:extension>
    //						</xsd:simpleContent>
    //					</xsd:complexType>
    //				</xsd:element>
    //			</xsd:choice>
    //		</xsd:sequence>
    //	</xsd:complexType>

    public class CEG : ObservationCode  // Observation
    {
        public CEG() { }
        public CEG(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        /// <summary>
        /// Used by the owning collection to pick the XML element for this observation.
        /// </summary>
        public override ItemChoiceType ChoiceType { get { return ItemChoiceType.CEG; } }

        /// <summary>
        /// Written as is; not linked to the inherited observation characters.
        /// </summary>
        public CEGCEG_C1_1 CEG_C1_1 { get; set; }
    }
}
