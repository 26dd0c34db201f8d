/*
 * Describes the plant by Leistung, Einwohnerwerte and Flockungsmittel. Leistung is written only
 * while LeistungSpecified is true. NodeBuildingPk is a fresh Guid per instance, which the
 * serializer never writes or reads.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class EmulsionsspaltanlageType
    {
        public EmulsionsspaltanlageType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Leistung { get; set; }
        [XmlIgnore]
        public bool LeistungSpecified { get; set; }

        [XmlElement(DataType = "integer")]
        public string Einwohnerwerte { get; set; }

        public string Flockungsmittel { get; set; }

    }
}
