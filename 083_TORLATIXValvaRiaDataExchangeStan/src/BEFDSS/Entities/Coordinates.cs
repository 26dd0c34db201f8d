/*
 * Carries an X/Y position as doubles and serializes each one as a string with exactly two decimals
 * in invariant culture, so the output does not depend on the machine locale. Reading parses the
 * text back into the double.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //<!-- Coordinates -->	
    //<xsd:complexType name="Coordinates">
    //	<xsd:annotation>
    //		<xsd:documentation xml:lang="en">POSX</xsd:documentation>
    //	</xsd:annotation>
    //	<xsd:sequence>
    //		<xsd:annotation>
    //			<xsd:documentation xml:lang="en">POSX, POSY</xsd:documentation>
    //		</xsd:annotation>
    //		<xsd:element name="X_POSITION" type="xsd:decimal" minOccurs="0" maxOccurs="1">
    //			<xsd:annotation>
    //				<xsd:documentation xml:lang="en">POSX</xsd:documentation>
    //			</xsd:annotation>
    //		</xsd:element>
    //		<xsd:element name="Y_POSITION" type="xsd:decimal" minOccurs="0" maxOccurs="1">
    //			<xsd:annotation>
    //				<xsd:documentation xml:lang="en">POSY</xsd:documentation>
    //			</xsd:annotation>
    //		</xsd:element>
    //	</xsd:sequence>
    //</xsd:complexType>

    public class Coordinates
    {
        [XmlElement("X_POSITION")]
        public string Xml_XPosition
        {
            // Rounds to two places with a dot separator: 2.5 gives "2.50" and 7 gives "7.00". An
            // unset position writes "0.00".
            get => XPosition.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            set
            {
                // NumberStyles.Any also accepts signs, thousands separators and exponents, so
                // "1,234.5" gives 1234.5. Text that fails to parse leaves the previous value.
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double val))
                    XPosition = val;
            }
        }

        /// <summary>
        /// Holds the actual value; it is written only through Xml_XPosition.
        /// </summary>
        [XmlIgnore]
        public double XPosition { get; set; }

        [XmlElement("Y_POSITION")]
        public string Xml_YPosition
        {
            get => YPosition.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            set
            {
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double val))
                    YPosition = val;
            }
        }

        [XmlIgnore]
        public double YPosition { get; set; }
    }
}
