using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- CDB: Air Dam Environmental Tests -->
    //	<xsd:complexType name="CDB">
    //		<xsd:choice>
    //			<xsd:element name="CDB_CODE1_1" type="Base_CODE1_FormatCelcius" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">
    //						kodi:cod
    //					</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:element name="VALUE_TEMPERATURE_CELCIUS" type="Value_TemperatureCelsius" maxOccurs="unbounded">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">
    //						AMBDTH
    //					</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //		</xsd:choice>
    //	</xsd:complexType>

    public class CDB
    {
        /// <summary>
        /// Must match Item: CDB_CODE1_1 for a CDBCDB_CODE1_1 value, VALUE_TEMPERATURE_CELCIUS for a
        /// decimal.
        /// </summary>
        [XmlIgnore]
        public CDBItemsChoiceType CDBItemsElementName { get; set; }

        /// <summary>
        /// Defaults to code A, but CDBItemsElementName keeps its own default; changing either means
        /// changing both.
        /// </summary>
        [XmlElement("CDB_CODE1_1", typeof(CDBCDB_CODE1_1))]
        [XmlElement("VALUE_TEMPERATURE_CELCIUS", typeof(decimal))]
        [XmlChoiceIdentifier("CDBItemsElementName")]
        public object Item { get; set; } = CDBCDB_CODE1_1.A;
    }
}
