/*
 * Describes a throttle by integer-coded outflow kind and nominal capacity, the capacity written
 * only while NennleistungSpecified is true, plus a parent structure reference. NodeBuildingPk is a
 * fresh, unserialized Guid per instance.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DrosselType
    {
        public DrosselType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [XmlElement(DataType = "integer")]
        public string Ablaufart { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Nennleistung { get; set; }
        [XmlIgnore]
        public bool NennleistungSpecified { get; set; }

        public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
    }
}
