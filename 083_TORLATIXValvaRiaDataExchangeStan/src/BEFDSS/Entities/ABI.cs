/*
 * Holds two string values that are written as XML elements under their property names, plus a
 * boolean flag that XmlIgnore keeps out of the XML.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABI
    {
        public string INSPECTORS_JOB_REFERENCE { get; set; }

        public string EQUIPMENT_SERIAL_NUMBERS { get; set; }
        [XmlIgnore]
        public bool ExuipmentSerialNumbersSpecified { get; set; }
    }
}
