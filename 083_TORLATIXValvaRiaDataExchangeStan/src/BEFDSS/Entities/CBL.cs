using System;
using System.Xml.Serialization;

using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //<!-- Canal Block -->	
    //<xsd:complexType name="CBL">
    //	<xsd:choice>
    //		<xsd:element name="CBL_CODE1_1" type="Base_CODE3_GroupUnion" maxOccurs="unbounded">
    //			<xsd:annotation>
    //				<xsd:documentation xml:lang="en">Code = Canal Block, occurrence level: Exist. Value range for: CODE1 A B</xsd:documentation>
    //			</xsd:annotation>
    //		</xsd:element>
    //		<xsd:element name="CBL_CODE1_2" type="Base_CodeWithComment" maxOccurs="unbounded">
    //			<xsd:annotation>
    //				<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 B; additional remark (string up to 50 characters) in attribute: COMMENT</xsd:documentation>
    //			</xsd:annotation>
    //		</xsd:element>
    //		<xsd:element name="CBL_CODE1_3" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //			<xsd:annotation>
    //				<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //			</xsd:annotation>
    //		</xsd:element>
    //	</xsd:choice>
    //</xsd:complexType>

    public class CBL
    {
        /// <summary>
        /// Stored code for this block; "B" and "Z" select the remark-carrying elements, any other
        /// value outside A, B, Z is written as the default "A".
        /// </summary>
        [XmlIgnore]
        public string PhotoMedia { get; set; }
        /// <summary>
        /// Remark text carried in COMMENT when the code is "B", or in ADE when it is "Z"; ignored
        /// for other codes.
        /// </summary>
        [XmlIgnore]
        public string Remarks { get; set; }
        /// <summary>
        /// The element written is chosen by CBLElementName, so Item and CBLElementName must stay in
        /// step: both read only PhotoMedia.
        /// </summary>
        [XmlElement("CBL_CODE1_1", typeof(String))]
        [XmlElement("CBL_CODE1_2", typeof(Base_CodeWithComment))]
        [XmlElement("CBL_CODE1_3", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CBLElementName")]
        public object Item
        {
            get
            {
                // "Z" is tested before the valid-code list because "Z" is also in that list and
                // would otherwise be written as a plain string.
                if (PhotoMedia == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (PhotoMedia == "B")
                    return Base_CodeWithComment.Create(Remarks);
                else if (_ValidCodes.Contains(PhotoMedia))
                    return PhotoMedia;
                else
                    return _DEFAULT_CODE;
            }
            set
            {
                // A plain string value falls through to the default, so a read CBL_CODE1_1 always
                // ends up as "A" whatever text it held.
                if (value is Base_CodeWithComment)
                {
                    PhotoMedia = "B";
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                }
                else if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    PhotoMedia = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                    PhotoMedia = _DEFAULT_CODE;
            }
        }
        /// <summary>
        /// Used when the stored code is null, empty or not in _ValidCodes.
        /// </summary>
        private const string _DEFAULT_CODE = "A";
        public CBL() { }
        /// <summary>
        /// Any code other than "A" or "B" is stored as "Z", so an unknown code is kept as the
        /// "other" variant rather than dropped.
        /// </summary>
        public CBL(string photoMedia)
        {
            PhotoMedia = photoMedia;
            if (PhotoMedia == "A")
                CBLElementName = CBLItemsChoiceType.CBL_CODE1_1;
            else if (PhotoMedia == "B")
                CBLElementName = CBLItemsChoiceType.CBL_CODE1_2;
            else
            {
                CBLElementName = CBLItemsChoiceType.CBL_CODE1_3;
                PhotoMedia = "Z";
            }
        }

        /// <summary>
        /// Choice identifier for Item; derived from PhotoMedia, so setting it overwrites the stored
        /// code.
        /// </summary>
        [XmlIgnore]
        public CBLItemsChoiceType CBLElementName
        {
            get
            {
                if (PhotoMedia == "B")
                    return CBLItemsChoiceType.CBL_CODE1_2;
                else if (PhotoMedia == "Z")
                    return CBLItemsChoiceType.CBL_CODE1_3;
                else
                    return CBLItemsChoiceType.CBL_CODE1_1;
            }
            // During reading this runs before Item is set; CBL_CODE1_1 clears the code to empty so
            // the Item setter decides the final value.
            set
            {
                if (value == CBLItemsChoiceType.CBL_CODE1_3)
                    PhotoMedia = "Z";
                else if (value == CBLItemsChoiceType.CBL_CODE1_2)
                    PhotoMedia = "B";
                else
                    PhotoMedia = string.Empty;
            }
        }

        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "Z" });
    }
}
