/*
 * Holds CAA as a never-null string, where null becomes empty, and CAB as a Coordinates_V2 object.
 * The constructor creates CAB so the element is written even if it is never assigned.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System.Xml.Serialization;

    public class FullPositioningFindingManhole
    {
        private string m_CAA = string.Empty;

        [XmlElement("CAA")]
        public string CAA
        {
            get
            {
                return this.m_CAA;
            }
            set
            {
                this.m_CAA = value == null ? string.Empty : value;
            }
        }

        public FullPositioningFindingManhole()
        {
            this.CAB = new BEFDSS.EntitiesV2.Coordinates_V2();
        }

        [XmlElement("CAB")]
        public BEFDSS.EntitiesV2.Coordinates_V2 CAB { get; set; }
    }
}
