using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="CCO">
    //		<xsd:choice>
    //			<xsd:element name="CCO_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Channel Profile, occurrence level: Exist. Value range for:  CODE1 A, B, C, D, E or F</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CCO_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CCO // Channel Profile
    {

        /// <summary>
        /// Valid range A to F plus "Z" for the remark element.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "F", "Z" });

        [XmlIgnore]
        public string Shape { get; set; }

        /// <summary>
        /// Only cleared by this class; no element here writes it.
        /// </summary>
        [XmlIgnore]
        public string SubCode { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CCO_CODE1_1", typeof(String))]
        [XmlElement("CCO_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CCOElementName")]
        public object Item
        {
            get
            {
                // "Z" goes first because it is also in _ValidCodes; unknown or null shapes are
                // written as "A".
                if (Shape == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (_ValidCodes.Contains(Shape))
                    return Shape;
                else
                    return "A";
            }
            set
            {
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    Shape = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Null converts to an empty string and becomes "A"; a plain string "Z" is kept
                    // and later written as the remark element.
                    Shape = Convert.ToString(value);
                    if (!_ValidCodes.Contains(Shape))
                        Shape = "A";
                    SubCode = null;
                }
            }
        }

        [XmlIgnore]
        public CCOItemsChoiceType CCOElementName
        {
            get
            {
                if (Shape == "Z")
                    return CCOItemsChoiceType.CCO_CODE1_2;
                else
                    return CCOItemsChoiceType.CCO_CODE1_1;
            }
            // CCO_CODE1_1 clears only a "Z" shape, so a shape already set is kept.
            set
            {
                if (value == CCOItemsChoiceType.CCO_CODE1_2)
                    Shape = "Z";
                else if (Shape == "Z")
                    Shape = string.Empty;
            }
        }

        public CCO() { }
        /// <summary>
        /// Unknown shapes are stored unchanged and only replaced by "A" when written.
        /// </summary>
        public CCO(string shape)
        {
            Shape = shape;
            if (Shape == "Z")
                CCOElementName = CCOItemsChoiceType.CCO_CODE1_2;
            else
                CCOElementName = CCOItemsChoiceType.CCO_CODE1_1;
        }
    }
}
