using System;
using System.Xml.Serialization;

using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- Condition coding -->	
    //	<xsd:complexType name="CDD">
    //		<xsd:choice>
    //			<xsd:element name="CDD_CODE1_1" type="Base_CODE1_GroupUnion" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Atmosphere, occurrence level: Exist. Value range for: CODE1 A, B, C, D or E</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="CDD_CODE1_2" type="Base_CodeWithGeneralRemarkPipe" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">Code = Other Here to be specified occurrence level: Exist. Value range for: CODE1 Z; additional remark (string up to 50 characters) in attribute: ADE</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CDD // Atmospheric Conditions
    {

        private static List<string> _ValidCodes = new List<string>(new string[] { "A", "B", "C", "D", "E", "Z" });

        [XmlIgnore]
        public string Atmosphere { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CDD_CODE1_1", typeof(String))]
        [XmlElement("CDD_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        [XmlChoiceIdentifier("CDDElementName")]
        public object Item
        {
            get
            {
                if (Atmosphere == "Z")
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                else if (_ValidCodes.Contains(Atmosphere))
                    return Atmosphere;
                else
                    return "A";
            }
            set
            {
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    Atmosphere = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    Atmosphere = value as string;
                }
            }
        }

        [XmlIgnore]
        public CDDItemsChoiceType CDDElementName
        {
            get
            {
                if (Atmosphere == "Z")
                    return CDDItemsChoiceType.CDD_CODE1_2;
                else
                    return CDDItemsChoiceType.CDD_CODE1_1;
            }
            set
            {
                if (value == CDDItemsChoiceType.CDD_CODE1_2)
                    Atmosphere = "Z";
                else if (Atmosphere == "Z")
                    Atmosphere = string.Empty;
            }
        }

        private const string _DEFAULT_CODE = "A";
        public CDD() { }
        public CDD(string atmosphere)
        {
            Atmosphere = atmosphere;
            if (Atmosphere != "Z")
                CDDElementName = CDDItemsChoiceType.CDD_CODE1_1;
            else
            {
                CDDElementName = CDDItemsChoiceType.CDD_CODE1_2;
                Atmosphere = "Z";
            }
        }
    }
}
