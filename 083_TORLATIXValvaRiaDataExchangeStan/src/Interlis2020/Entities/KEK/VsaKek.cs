/*
 * Maps the KEK basket, identified by its BID attribute, as five arrays of InspectionData,
 * ObservationData, ManholeData, MediumData and FileData records that start out empty.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VsaKek
    {
        [XmlAttribute(AttributeName = "BID")]
        public string Bid { get; set; }

        public bool HasData()
        {
            // True when any of the five arrays has an element; a null array counts as empty
            // because a null Length compares as false.
            return InspectionDataModel?.Length > 0 || ObservationDataModel?.Length > 0 || ManholeDataModel?.Length > 0
                || MediumDataModel?.Length > 0 || FileDataModel?.Length > 0;
        }

        [XmlElement("VSA_KEK_2020_LV95.KEK.Untersuchung", typeof(InspectionData))]
        public InspectionData[] InspectionDataModel { get; set; } = new InspectionData[0];

        [XmlElement("VSA_KEK_2020_LV95.KEK.Kanalschaden", typeof(ObservationData))]
        public ObservationData[] ObservationDataModel { get; set; } = new ObservationData[0];

        [XmlElement("VSA_KEK_2020_LV95.KEK.Normschachtschaden",
            typeof(ManholeData))]
        public ManholeData[] ManholeDataModel { get; set; } = new ManholeData[0];

        /// <summary>
        /// IsNullable makes a null array element serialize as an xsi:nil element instead of being
        /// left out.
        /// </summary>
        [XmlElement("VSA_KEK_2020_LV95.KEK.Datentraeger", typeof(MediumData),
            IsNullable = true)]
        public MediumData[] MediumDataModel { get; set; } = new MediumData[0];

        [XmlElement("VSA_KEK_2020_LV95.KEK.Datei", typeof(FileData))]
        public FileData[] FileDataModel { get; set; } = new FileData[0];
    }
}
