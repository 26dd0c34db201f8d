using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="CCT">
    //		<xsd:choice>
    //			<xsd:element name="CCT_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Material of steps, occurrence level: Exist. Value range for: CODE1 A, B, C, D, E or F</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CCT_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CCT
    {

        /// <summary>
        /// Valid range A to F plus "Z" for the remark element.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "F", "Z" });

        [XmlIgnore]
        public string MaterialOfSteps { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CCT_CODE1_1", typeof(String))]
        [XmlElement("CCT_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CCTElementName")]
        public object Item
        {
            get
            {
                // "Z" goes first because it is also in _ValidCodes; unknown or null codes are
                // written as "A".
                if (MaterialOfSteps == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (_ValidCodes.Contains(MaterialOfSteps))
                    return MaterialOfSteps;
                else
                    return "A";
            }
            set
            {
                // Any non-remark value is stored as its code text, so a read CCT_CODE1_1 of
                // "D" is stored as "D".
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    MaterialOfSteps = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    MaterialOfSteps = value as string;
                }
            }
        }

        [XmlIgnore]
        public CCTItemsChoiceType CCTElementName
        {
            get
            {
                if (MaterialOfSteps == "Z")
                    return CCTItemsChoiceType.CCT_CODE1_2;
                else
                    return CCTItemsChoiceType.CCT_CODE1_1;
            }
            // CCT_CODE1_1 clears only a "Z" material code, so a code already set is kept.
            set
            {
                if (value == CCTItemsChoiceType.CCT_CODE1_2)
                    MaterialOfSteps = "Z";
                else if (MaterialOfSteps == "Z")
                    MaterialOfSteps = string.Empty;
            }
        }

        private const string _DEFAULT_CODE = "A";
        public CCT() { }
        /// <summary>
        /// Every code other than "Z" is stored as given; the identifier only re-derives from it.
        /// </summary>
        public CCT(string materialOfSteps)
        {
            MaterialOfSteps = materialOfSteps;

            if (MaterialOfSteps != "Z")
                CCTElementName = CCTItemsChoiceType.CCT_CODE1_1;
            else
            {
                CCTElementName = CCTItemsChoiceType.CCT_CODE1_2;
                MaterialOfSteps = "Z";
            }
        }
    }
}
