using System;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.DataExchange.Standards;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="CED">
    //		<xsd:annotation>
    //			<xsd:documentation xml:lang="en">combined code as 'A', 'C' and so on (only codes with a single character) and observation coding (e.g. 'Z1' = 'Other' for single character observation codes or 'Z' = 'Other' for codes with additional characters ('AB','BG',...) which may not be from the standard ('AJ','PX','QZ', ...).</xsd:documentation>
    //		</xsd:annotation>
    //		<xsd:sequence>
    //			<xsd:choice>
    //				<xsd:element name="CED_C1_1" minOccurs="0">
    //					<xsd:simpleType>
    //						<xsd:restriction base="xsd:string">
    //							<xsd:length value="1" fixed="false"/>
    //						</xsd:restriction>
    //					</xsd:simpleType>
    //				</xsd:element>
    //				<xsd:element name="CED_C1_2" type="Base_CodeWithComment">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">Variation when code = value "Z", i.e. when the used character is 'Z', occurrence level: '1..1'</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //			</xsd:choice>
    //			<xsd:choice minOccurs="0">
    //				<xsd:element name="CEDU" type="CEDU_Content" minOccurs="0">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">intended for future extensions, occurrence level: none</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //				<xsd:element name="CEDX">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">Code = additional specification of a section, occurrence level: '0..unbounded'</xsd:documentation>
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

    public class CED : ObservationCode  // Observation
    {
        public CED() { }
        /// <summary>
        /// Passes the three observation characters to ObservationCode; only the first two are
        /// written by Item.
        /// </summary>
        public CED(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }         

        public override ItemChoiceType ChoiceType { get { return ItemChoiceType.CED; } }

        /// <summary>
        /// ItemsElementName is a stored property set by the Item setter, not derived, so a CED
        /// built in code must set it to match Item before writing.
        /// </summary>
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("CED_C1_1", typeof(String))]
        [XmlElement("CED_C1_2", typeof(Base_CodeWithComment))]
        public object Item
        {
            get
            {
                // "Z" writes the remark element; otherwise the first two characters are joined,
                // e.g. "A" and "B" give "AB", and nulls give an empty string.
                if (OpCodeChar4 == "Z")
                    return Base_CodeWithComment.Create(Remarks);
                else
                    return OpCodeChar4 + OpCodeChar5;
            }
            set
            {
                // The remark variant clears the fifth and sixth characters.
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    ItemsElementName = CEDChoiceIdentifier.CED_C1_2;
                }
                else if (value is string val && val != null)
                {
                    string v = (string)value;
                    // Only the first two characters are kept, e.g. "ABC" stores "A" and "B"; an
                    // empty string leaves the stored characters unchanged but still selects
                    // CED_C1_1.
                    if (v.Length > 1)
                    {
                        SetOpCodeChars(v.Substring(0, 1), v.Substring(1, 1), "");
                    }
                    else if (v.Length == 1)
                    {
                        SetOpCodeChars(v.Substring(0, 1), "", "");
                    }
                    ItemsElementName = CEDChoiceIdentifier.CED_C1_1;
                }

            }
        }

        /// <summary>
        /// Serialized choice identifier; not reset by the constructors.
        /// </summary>
        [XmlIgnore]
        public CEDChoiceIdentifier ItemsElementName { get; set; }
    }
}
