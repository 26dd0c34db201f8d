using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->	
    //	<xsd:complexType name="CCS">
    //		<xsd:choice>
    //			<xsd:element name="CCS_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Camera Position, occurrence level: Exist. Value range for: CODE1 A, B, C, D or E</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CCS_CODE1_3" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE  </xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CCS // Camera Position
    {

        /// <summary>
        /// Valid range A to E plus "Z" for the remark element.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "Z" });

        [XmlIgnore]
        public string PhotoMedia { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CCS_CODE1_1", typeof(String))]
        [XmlElement("CCS_CODE1_3", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CCSElementName")]
        public object Item
        {
            get
            {
                // "Z" goes first because it is also in _ValidCodes; unknown or null codes are
                // written as "A".
                if (PhotoMedia == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (_ValidCodes.Contains(PhotoMedia))
                    return PhotoMedia;
                else
                    return "A";
            }
            set
            {
                // Any non-remark value is stored as its code text, so a read CCS_CODE1_1 of
                // "C" is stored as "C".
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    PhotoMedia = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    PhotoMedia = value as string ?? "A";
                }
            }
        }

        [XmlIgnore]
        public CCSItemsChoiceType CCSElementName
        {
            get
            {
                if (PhotoMedia == "Z")
                    return CCSItemsChoiceType.CCS_CODE1_3;
                else
                    return CCSItemsChoiceType.CCS_CODE1_1;
            }
            // CCS_CODE1_1 clears only a "Z" code, so a code already set is kept.
            set
            {
                if (value == CCSItemsChoiceType.CCS_CODE1_3)
                    PhotoMedia = "Z";
                else if (PhotoMedia == "Z")
                    PhotoMedia = string.Empty;
            }
        }

        private const string _DEFAULT_CODE = "A";
        public CCS() { }
        /// <summary>
        /// Every code other than "Z" is stored as given; the identifier only re-derives from it.
        /// </summary>
        public CCS(string photoMedia)
        {
            PhotoMedia = photoMedia;
            if (PhotoMedia != "Z")
                CCSElementName = CCSItemsChoiceType.CCS_CODE1_1;
            else
            {
                CCSElementName = CCSItemsChoiceType.CCS_CODE1_3;
                PhotoMedia = "Z";
            }
        }
    }
}
