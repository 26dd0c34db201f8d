using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="CCK">
    //		<xsd:choice>
    //			<xsd:element name="CCK_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Section Type, occurrence level: Exist. Value range for: CODE1 A, B, C, D or E</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CCK_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CCK
    {

        /// <summary>
        /// Valid range A to E plus "Z" for the remark element.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "Z" });

        [XmlIgnore]
        public string SectionUsage { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        /// <summary>
        /// CCKItemsElementName is derived from SectionUsage, so Item and the identifier cannot
        /// disagree.
        /// </summary>
        [XmlElement("CCK_CODE1_1", typeof(String))]
        [XmlElement("CCK_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CCKItemsElementName")]
        public object Item
        {
            get
            {
                // "Z" goes first because it is also in _ValidCodes; unknown or null codes are
                // written as "A".
                if (SectionUsage == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (_ValidCodes.Contains(SectionUsage))
                    return SectionUsage;
                else
                    return "A";
            }
            set
            {
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    SectionUsage = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Null converts to an empty string, fails the check and becomes "A".
                    SectionUsage = Convert.ToString(value);
                    if (!_ValidCodes.Contains(SectionUsage))
                        SectionUsage = "A";
                }
            }
        }

        [XmlIgnore]
        public CCKItemsChoiceType CCKItemsElementName
        {
            get
            {
                if (SectionUsage == "Z")
                    return CCKItemsChoiceType.CCK_CODE1_2;
                else
                    return CCKItemsChoiceType.CCK_CODE1_1;
            }
            // Unlike the sibling classes, only CCK_CODE1_2 changes the stored code; other
            // identifiers leave SectionUsage as it was until Item is set.
            set
            {
                if (value == CCKItemsChoiceType.CCK_CODE1_2)
                    SectionUsage = "Z";
            }
        }

        private const string _DEFAULT_CODE = "A";
        public CCK() { }
        /// <summary>
        /// Setting the identifier here has no effect for non-"Z" codes, so an unlisted code is kept
        /// and later written as "A".
        /// </summary>
        public CCK(string sectionUsage)
        {
            SectionUsage = sectionUsage;
            if (SectionUsage == "Z")
                CCKItemsElementName = CCKItemsChoiceType.CCK_CODE1_2;
            else
                CCKItemsElementName = CCKItemsChoiceType.CCK_CODE1_1;
        }
    }
}
