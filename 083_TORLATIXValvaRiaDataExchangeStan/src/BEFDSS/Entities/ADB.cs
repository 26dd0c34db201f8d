/*
 * Pairs Item with AdbItemsElementName: an ADBADB_CODE1_1 value is written as ADB_CODE1_1, and a
 * decimal as VALUE_TEMPERATURE_CELCIUS. Item starts as ADBADB_CODE1_1.A.
 */
#region <<  USING >>

using System;
using System.Xml.Serialization;

#endregion


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ADB
    {
        [XmlIgnore()]
        public ADBItemsChoiceType AdbItemsElementName { get; set; }

        [XmlChoiceIdentifier("AdbItemsElementName")]
        [XmlElement("ADB_CODE1_1", typeof(ADBADB_CODE1_1))]
        [XmlElement("VALUE_TEMPERATURE_CELCIUS", typeof(Decimal))]
        public object Item { get; set; } = ADBADB_CODE1_1.A;
    }
}
