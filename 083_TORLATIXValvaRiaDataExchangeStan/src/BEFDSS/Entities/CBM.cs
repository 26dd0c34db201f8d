using System;
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Canal Block -->
    //	<xsd:complexType name="CBM">
    //		<xsd:choice>
    //			<xsd:element name="CBM_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Kodierung = Kanalblockadebruch, Vorkommensebene: vorhanden. Wertebereich: CODE1 A oder B;</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CBM_CODE1_2" type="Base_CODE1WithGeneralRemarkPipe_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Kodierung = Andere Wird hier festgelegt, Vorkommensebene: vorhanden. Wertebereich: CODE1 Z; weitere Bemerkung in Attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CBM
    {
        /// <summary>
        /// Private, so the code and remark only reach XML through Item and ItemsElementName.
        /// </summary>
        private string Code { get; set; }
        private string Remarks { get; set; }

        [XmlElement("CBM_CODE1_1", typeof(String))]
        [XmlElement("CBM_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object Item
        {
            get
            {
                // Only "Z" produces the remark element; every other code, valid or not, is written
                // as-is, and null becomes an empty string.
                if (Code == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else
                    return Code ?? "";
            }
            set
            {
                // Values that are neither a remark object nor a string leave Code and Remarks
                // unchanged.
                if (value is Base_CodeWithGeneralRemarkManhole baseRem)
                {
                    Code = "Z";
                    Remarks = baseRem.ADE;
                    ItemsElementName = CBMChoiceIdentifier.CBM_CODE1_2;
                }
                else if (value is string val && val != null)
                {
                    Code = val;
                    ItemsElementName = CBMChoiceIdentifier.CBM_CODE1_1;
                }
            }
        }

        private const string DEFAULT_CODE = "A";
        /// <summary>
        /// A new CBM starts as "A" with an empty remark, so Item never writes null.
        /// </summary>
        public CBM() : this(DEFAULT_CODE) { }
        public CBM(string code, string remarks = "")
        {
            Code = code;
            Remarks = remarks;
        }

        [XmlIgnore]
        public CBMChoiceIdentifier ItemsElementName
        {
            get
            {
                if (Code == "Z")
                    return CBMChoiceIdentifier.CBM_CODE1_2;
                else
                    return CBMChoiceIdentifier.CBM_CODE1_1;
            }
            // Any identifier other than CBM_CODE1_2 clears only a "Z" code, so a code already
            // set is kept.
            set
            {
                if (value == CBMChoiceIdentifier.CBM_CODE1_2)
                    Code = "Z";
                else if (Code == "Z")
                    Code = string.Empty;
            }
        }
    }
}
