using System;
using System.Xml.Serialization;

using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->
    //	<xsd:complexType name="TALVAVAN">
    //		<xsd:choice>
    //			<xsd:element name="TALVAVAN_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Section Shape, occurrence level: Exist. Value range for: CODE1 A, B, C, D, E, F; </xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="TALVAVAN_CODE1_2" type="Base_CodeWithPrefix" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Section Shape, occurrence level: Exist. Value range for: CODE1 X; Additional Code (1 character) in attribute: SUBCODE_X</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="TALVAVAN_CODE1_3" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class TALVAVAN
    {

        /// <summary>
        /// "X" and "Z" are listed so a shape set to them directly is accepted; both are written
        /// through their own elements.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "F", "X", "Z" });

        [XmlIgnore]
        public string Shape { get; set; }

        /// <summary>
        /// Only used when Shape is "X"; written as SUBCODE_X.
        /// </summary>
        [XmlIgnore]
        public string SubCode { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("TALVAVAN_CODE1_1", typeof(String))]
        [XmlElement("TALVAVAN_CODE1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("TALVAVAN_CODE1_3", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("TALVAVANElementName")]
        public object Item
        {
            get
            {
                // "Z" and "X" are tested before the list so they get their extended elements
                // instead of a bare string.
                if (Shape == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (Shape == "X")
                    return Base_CodeWithPrefix.Create(SubCode);
                else if (_ValidCodes.Contains(Shape))
                    return Shape;
                else
                    return "A";
            }
            set
            {
                // Each branch fixes Shape to the code its element stands for, so TALVAVANElementName
                // follows from Item alone.
                if (value is Base_CodeWithPrefix)
                {
                    Shape = "X";
                    SubCode = ((Base_CodeWithPrefix)value).SUBCODE_X;
                }
                else if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    Shape = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Null converts to an empty string and fails the list check, so a missing
                    // value becomes "A"; a string "X" or "Z" also stays as-is here.
                    Shape = Convert.ToString(value);
                    if (!_ValidCodes.Contains(Shape))
                        Shape = "A";
                    // Clearing the subcode keeps a stale SUBCODE_X from being written if the shape
                    // later changes back to "X".
                    SubCode = null;
                }
            }
        }

        [XmlIgnore]
        public TALVAVANItemsChoiceType TALVAVANElementName
        {
            get
            {
                if (Shape == "Z")
                    return TALVAVANItemsChoiceType.TALVAVAN_CODE1_3;
                else if (Shape == "X")
                    return TALVAVANItemsChoiceType.TALVAVAN_CODE1_2;
                else
                    return TALVAVANItemsChoiceType.TALVAVAN_CODE1_1;
            }
            // TALVAVAN_CODE1_1 clears only a "Z" or "X" shape, so a plain shape already set is
            // kept.
            set
            {
                if (value == TALVAVANItemsChoiceType.TALVAVAN_CODE1_3)
                    Shape = "Z";
                else if (value == TALVAVANItemsChoiceType.TALVAVAN_CODE1_2)
                    Shape = "X";
                else if (Shape == "Z" || Shape == "X")
                    Shape = string.Empty;
            }
        }

        public TALVAVAN() { }
        /// <summary>
        /// The identifier set here only re-derives Shape from itself, so an unknown shape stays
        /// stored and is written as "A".
        /// </summary>
        public TALVAVAN(string shape)
        {
            Shape = shape;
            if (Shape == "Z")
                TALVAVANElementName = TALVAVANItemsChoiceType.TALVAVAN_CODE1_3;
            else if (Shape == "X")
                TALVAVANElementName = TALVAVANItemsChoiceType.TALVAVAN_CODE1_2;
            else
                TALVAVANElementName = TALVAVANItemsChoiceType.TALVAVAN_CODE1_1;
        }
    }
}
